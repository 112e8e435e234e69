/*
 * These are the modes the ticket entry view model is set to; ApproveReject is used for approval
 * requests.
 */
namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    public enum ScreenMode
    {
        UNKNOW = 0,
        CREATE = 1,
        MODIFY = 2,
        VIEW = 3,
        ApproveReject = 4
    }
}
