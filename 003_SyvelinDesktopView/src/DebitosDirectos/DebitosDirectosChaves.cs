using System;

namespace Syvelin.Desktop.View.DebitosDirectos
{
    /// <summary>
    /// Page navigation keys. The string values are the keys themselves, so changing one changes the
    /// key every lookup must use. "Banco" is the only key without the "DD" prefix.
    /// </summary>
    public class DebitosDirectosChaves
    {
        /// <summary>
        ///     Chave para navegar para a página de edição do Mandato
        /// </summary>
        /// <remarks></remarks>
        public const String MandatoEdicao = "DDMandato";

        /// <summary>
        ///     Chave para navegar para a página de Lista de Mandatos
        /// </summary>
        /// <remarks></remarks>
        public const String ListaMandatos = "DDListaMandatos";

        /// <summary>
        ///     Chave para navegar para a página do Banco
        /// </summary>
        /// <remarks></remarks>
        public const String Banco = "Banco";

        /// <summary>
        ///     Chave para navegar para a página de edição da EntidadeCredora
        /// </summary>
        /// <remarks></remarks>
        public const String EntidadeCredoraEdicao = "DDEntidadeCredora";

        /// <summary>
        ///     Chave para navegar para a página de edição do Ficheiro
        /// </summary>
        /// <remarks></remarks>
        public const String FicheiroEdicao = "DDFicheiro";

        /// <summary>
        ///     Chave para navegar para a página de edição do Lote
        /// </summary>
        /// <remarks></remarks>
        public const String LoteEdicao = "DDLote";
    }
}
