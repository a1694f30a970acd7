using System;
using System.Windows.Markup;

namespace Syvelin.Desktop.View.Comum
{
    /// <summary>
    /// XAML text from a translation key, e.g. Text="{comum:Traducao View_Botao_Gravar}"; read when
    /// the page loads.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class TraducaoExtension : MarkupExtension
    {
        public TraducaoExtension()
        {
        }

        public TraducaoExtension(string chave)
        {
            Chave = chave;
        }

        [ConstructorArgument("chave")]
        public string Chave { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return TranslationManager.Instance.Translate(Chave);
        }
    }
}
