using System;
using System.Collections.Generic;

namespace VeltaLor.Infrastructure.ContextMenu
{
    /// <summary>
    /// A screen that supplies the parameters a context-menu command needs.
    /// </summary>
    public interface IContextMenuViewer
    {
        object GetContextParameterValue(Type commandType);

        Dictionary<string, object> FillParameters(string functionCode, string commandMode);
    }
}
