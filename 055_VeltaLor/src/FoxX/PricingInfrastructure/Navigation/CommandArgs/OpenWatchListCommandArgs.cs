/*
 * Carries the watch list item that a navigation command should open.
 */
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;

namespace VeltaLor.FoxX.PricingInfrastructure.Navigation.CommandArgs
{
    public class OpenWatchListCommandArgs
    {
        public WatchListItem WatchListObject { get; set; }
    }
}
