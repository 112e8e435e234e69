using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// View model of the quick order entry screen; the view hands itself over as OwnerView.
    /// </summary>
    public class QuickOrderEntryViewModel : ViewModelBase
    {
    }
}
