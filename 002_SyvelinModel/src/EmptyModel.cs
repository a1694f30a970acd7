namespace Syvelin.Model
{
    /// <summary>
    /// Model that exposes no fields, for data models whose values live elsewhere.
    /// </summary>
    public class EmptyModel : AbstractModel
    {
    }
}
