using System;
using System.Security;

namespace VeltaLor.Infrastructure.Controls.PopupWindow
{
    /// <summary>
    /// A confirmation dialog as its callers read it once it has produced a result.
    /// </summary>
    public interface IConfirmationDialog
    {
        bool Confirmed { get; }

        SecureString Password { get; }

        event EventHandler DialogResultCreated;
    }
}
