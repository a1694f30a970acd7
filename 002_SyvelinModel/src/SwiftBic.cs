namespace Syvelin.Model
{
    /// <summary>
    /// BIC of a bank code within a country, as the IAD import reads it.
    /// </summary>
    public class SwiftBic
    {
        public int PaisId { get; set; }

        public string CodigoBanco { get; set; }

        public string BIC { get; set; }
    }
}
