namespace VeltaLor.Infrastructure.Linking.Interfaces
{
    /// <summary>
    /// Marks a screen that only sends linking objects.
    /// </summary>
    public interface ILinkableSource
    {
    }
}
