namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// Tells whether a screen's state still equals the one last saved or loaded.
    /// </summary>
    public interface IStateComparer
    {
        bool IsSameState();
    }
}
