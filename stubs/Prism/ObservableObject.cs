// Stand-in for Prism 4 (Microsoft.Practices.Prism), written for this project from its callers.
namespace Microsoft.Practices.Prism
{
    /// <summary>Holds a value attached to an element, such as the region a control hosts.</summary>
    public class ObservableObject<T>
    {
        public T Value { get; set; }
    }
}
