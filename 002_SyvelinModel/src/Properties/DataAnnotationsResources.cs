/*
 * Holds fixed Portuguese message templates for the validation rules, one read-only property per
 * rule; each getter returns the same literal on every read, so nothing here varies with the UI
 * culture.
 */
namespace Syvelin.Model.Properties
{
    /// <summary>
    /// Default messages of the validation attributes, used when no translated message is named.
    /// </summary>
    public static class DataAnnotationsResources
    {
        public static string NIFAttribute_ValidationError { get { return "O campo {0} não contém um NIF válido."; } }
        public static string LocalizedRequired_ValidationError { get { return "O campo {0} é obrigatório."; } }
        /// <summary>
        /// Besides the field name in {0}, this template has two more slots, {1} and {2}, which the
        /// text reads as the lower and upper bound.
        /// </summary>
        public static string LocalizedRange_ValidationError { get { return "O campo {0} tem de estar entre {1} e {2}."; } }
        public static string LocalizedRegularExpression_ValidationError { get { return "O campo {0} tem um formato inválido."; } }
        public static string TextoValido_ValidationError { get { return "O campo {0} contém caracteres inválidos."; } }
        public static string SemEspacoInicio_ValidationError { get { return "O campo {0} não pode começar por um espaço."; } }
        public static string EspacoRedundante_ValidationError { get { return "O campo {0} não pode conter espaços repetidos nem terminar com um espaço."; } }
        public static string Iso7064Mod9710_ValidationError { get { return "O campo {0} tem dígitos de controlo inválidos."; } }
    }
}
