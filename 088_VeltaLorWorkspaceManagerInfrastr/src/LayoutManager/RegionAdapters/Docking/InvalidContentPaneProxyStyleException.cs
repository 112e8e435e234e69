/*
 * Exception whose message is fixed to its own type name; only this assembly can construct it.
 */
using System;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking
{
    public class InvalidContentPaneProxyStyleException : Exception
    {
        internal InvalidContentPaneProxyStyleException()
            : base("InvalidContentPaneProxyStyleException")
        {
        }
    }
}
