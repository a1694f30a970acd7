namespace Syvelin.Desktop.View.DebitosDirectos.Ajuda
{
    /// <summary>
    /// Interaction logic for ImportacaoRetorno.xaml
    /// </summary>
    public partial class ImportacaoRetorno
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportacaoRetorno"/> class.
        /// </summary>
        public ImportacaoRetorno()
        {
            // Help page; the content comes entirely from the XAML.
            InitializeComponent();
        }
        #endregion
    }
}
