/*
 * Exception carrying its type name as message, constructible only inside this assembly.
 */
using System;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking
{
    public class InvalidSplitPaneProxyStyleException : Exception
    {
        internal InvalidSplitPaneProxyStyleException()
            : base("InvalidSplitPaneProxyStyleException")
        {
        }
    }
}
