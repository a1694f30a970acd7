/*
 * Public string constants that give names to keys, so callers refer to each key by constant
 * instead of repeating the literal text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Comum
{
    public class InterfaceComumChaves
    {
        public const string ExportarObjeto = "ExportarObjecto";
        public const string ExportarFuncao = "ExportarFuncao";
        public const string FimGravacao = "FimGravacao";
        public const string FinalizadoSucessoCommand = "FinalizadoSucessoCommand";
        public const string FinalizadoErroCommand = "FinalizadoErroCommand";
    }
}
