/*
 * Writes an export to a file on a background thread and reports how it went. Inicializar must run
 * first: it copies the export function, its object and the optional finish callbacks from
 * ApplicationBag into fields. GravarCommand is enabled only when there is a file name and a
 * function and no write is running. Gravar checks the folder, takes copies of the inputs and
 * starts a BackgroundWorker. Its completion calls Terminar, which clears AGravar, sets Estado,
 * runs FimGravacao at most once and then shows a dialog and runs the success or error command.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Desktop.View.Helpers.Command;

namespace Syvelin.Desktop.View.Comum.Interfaces
{
    /// <summary>
    /// Writes an export to the chosen file through the function and object the calling page left
    /// in ApplicationBag (InterfaceComumChaves), then runs the bag's finish actions: FimGravacao
    /// (optional) with the outcome, and FinalizadoSucessoCommand or FinalizadoErroCommand.
    /// </summary>
    class GravarFicheiroViewModel : AbstractViewModel
    {
        private string nomeFicheiro;
        private bool aGravar;
        private string estado;
        private object exportarObjecto;
        private Action<TextWriter, object> exportarFuncao;
        private Action<bool> fimGravacao;
        private ICommand finalizadoSucessoCommand;
        private ICommand finalizadoErroCommand;
        /// <summary>
        /// Built with PodeGravar as its guard; the NomeFicheiro and AGravar setters raise
        /// CanExecuteChanged so the button follows both.
        /// </summary>
        private readonly DelegateCommand gravarCommand;

        public string NomeFicheiro
        {
            get { return nomeFicheiro; }
            set
            {
                if (nomeFicheiro == value) return;
                nomeFicheiro = value;
                OnPropertyChanged();
                gravarCommand.RaiseCanExecuteChanged();
            }
        }

        public bool AGravar
        {
            get { return aGravar; }
            private set
            {
                if (aGravar == value) return;
                aGravar = value;
                OnPropertyChanged();
                gravarCommand.RaiseCanExecuteChanged();
            }
        }

        public string Estado
        {
            get { return estado; }
            private set
            {
                if (estado == value) return;
                estado = value;
                OnPropertyChanged();
            }
        }

        public ICommand GravarCommand
        {
            get { return gravarCommand; }
        }

        public GravarFicheiroViewModel()
        {
            gravarCommand = new DelegateCommand(Gravar, PodeGravar);
        }

        /// <summary>
        /// Reads what the calling page left in the bag. FimGravacao is taken out of the bag, so a
        /// later export without one does not call an old one.
        /// </summary>
        public override void Inicializar()
        {
            var bag = ApplicationBag.Instance;
            exportarObjecto = bag.GetBag<object>(InterfaceComumChaves.ExportarObjeto);
            exportarFuncao = bag.GetBag<Action<TextWriter, object>>(InterfaceComumChaves.ExportarFuncao);
            bag.TryGetBag(InterfaceComumChaves.FimGravacao, out fimGravacao);
            bag.SetBag<Action<bool>>(InterfaceComumChaves.FimGravacao, null);
            bag.TryGetBag(InterfaceComumChaves.FinalizadoSucessoCommand, out finalizadoSucessoCommand);
            bag.TryGetBag(InterfaceComumChaves.FinalizadoErroCommand, out finalizadoErroCommand);
            // Clears the previous run's status so a page opened again starts blank.
            Estado = null;
            AGravar = false;
            base.Inicializar();
        }

        /// <summary>
        /// The page cannot be left while the file is being written.
        /// </summary>
        public bool PodeSair()
        {
            return !AGravar;
        }

        private bool PodeGravar()
        {
            return !AGravar && !string.IsNullOrEmpty(NomeFicheiro) && exportarFuncao != null;
        }

        private void Gravar()
        {
            // Example: "C:\Exports\mandatos.csv" gives "C:\Exports"; a bare "mandatos.csv" gives
            // an empty string and a root such as "C:\" gives null, and both are rejected below.
            string pasta = Path.GetDirectoryName(NomeFicheiro);
            if (string.IsNullOrEmpty(pasta) || !Directory.Exists(pasta))
            {
                Estado = Texto("View_Comum_GravarFicheiro_LocalizacaoInvalida");
                return;
            }

            // Set before the worker starts, which disables GravarCommand and makes PodeSair false
            // until Terminar resets it.
            AGravar = true;
            Estado = Texto("View_Comum_GravarFicheiro_Gerando");
            // The worker uses these copies, so changing NomeFicheiro or running Inicializar again
            // during the write does not change the file or the function in use.
            string ficheiro = NomeFicheiro;
            var funcao = exportarFuncao;
            var objecto = exportarObjecto;

            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                // Passing false for append overwrites an existing file. The writer is disposed
                // even when the export function throws, and that exception reaches Terminar
                // through e.Error.
                using (var writer = new StreamWriter(ficheiro, false))
                {
                    funcao(writer, objecto);
                }
            };
            // BackgroundWorker raises RunWorkerCompleted on the starting thread when that thread
            // has a synchronization context, as the WPF UI thread has, so Terminar can set bound
            // properties and show dialogs.
            worker.RunWorkerCompleted += (s, e) => Terminar(e.Error);
            worker.RunWorkerAsync();
        }

        private void Terminar(Exception erro)
        {
            AGravar = false;
            bool sucesso = erro == null;
            Estado = sucesso ? Texto("View_Comum_GravarFicheiro_FicheiroGeradoConteudo") : Texto("View_Comum_GravarFicheiro_ErroGravacaoTitulo");

            // The callback is taken and the field cleared before the call, so it runs at most once
            // for each Inicializar.
            var fim = fimGravacao;
            fimGravacao = null;
            if (fim != null)
                fim(sucesso);

            if (sucesso)
            {
                ModernDialog.ShowMessage(Texto("View_Comum_GravarFicheiro_FicheiroGeradoConteudo"), Texto("View_Comum_GravarFicheiro_FicheiroGeradoTitulo"), MessageBoxButton.OK);
                if (finalizadoSucessoCommand != null)
                    finalizadoSucessoCommand.Execute(null);
            }
            else
            {
                // An UnauthorizedAccessException, such as one from a read-only file or a protected
                // folder, gets its own text. Any other exception gets the generic text, and both
                // are followed by the exception message.
                string mensagem = erro is UnauthorizedAccessException
                    ? Texto("View_Comum_GravarFicheiro_FalhaAutorizacao")
                    : Texto("View_Comum_GravarFicheiro_ErroDesconhecido");
                ModernDialog.ShowMessage(mensagem + Environment.NewLine + Texto("View_Comum_GravarFicheiro_Detalhes") + ": " + erro.Message,
                    Texto("View_Comum_GravarFicheiro_ErroGravacaoTitulo"), MessageBoxButton.OK);
                if (finalizadoErroCommand != null)
                    finalizadoErroCommand.Execute(null);
            }
        }

        /// <summary>
        /// A key with no translation comes back from TranslationManager as the key itself.
        /// </summary>
        private static string Texto(string chave)
        {
            return TranslationManager.Instance.Translate(chave);
        }
    }
}
