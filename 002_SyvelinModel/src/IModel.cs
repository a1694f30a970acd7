namespace Syvelin.Model
{
    /// <summary>
    /// Marks the classes of the model; it has no members.
    /// </summary>
    public interface IModel
    {
    }
}
