namespace VeltaLor.Infrastructure.Controls.Dialog
{
    /// <summary>
    /// Kind of message a CustomMessageBox shows, which picks its style.
    /// </summary>
    public enum CustomMessageType
    {
        Message,
        Warning,
        Error,
        Confirmation,
        Information
    }
}
