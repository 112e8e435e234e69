// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), written for this project from its callers.
using System;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>Event arguments carrying one value.</summary>
    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData value)
        {
            Value = value;
        }

        public TData Value { get; private set; }
    }
}
