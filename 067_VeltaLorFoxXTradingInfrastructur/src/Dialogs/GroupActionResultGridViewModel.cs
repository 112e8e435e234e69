/*
 * View model for a dialog that lists the result of a group action for each order. It places the
 * dialog in the bottom window dialog region at 650 by 350. It raises property change notifications
 * when its result list or view is replaced, so bindings refresh.
 */
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using System.Collections.Generic;

namespace VeltaLor.FoxX.TradingInfrastructure.Dialogs
{
    public class GroupActionResultGridViewModel : ViewModelBase
    {
        public GroupActionResultGridViewModel()
        {
            LogicalRegion = LogicalRegion.BottomWindowDialog;
            PreferdWidth = 650;
            PreferdHeight = 350;
        }

        private List<GroupActionsOperationResult> _groupActionsOperationResults;
        public List<GroupActionsOperationResult> GroupActionsOperationResults
        {
            get { return _groupActionsOperationResults; }
            set
            {
                // Only replacing the whole list notifies; adding items to the existing list raises
                // nothing here.
                _groupActionsOperationResults = value;
                OnPropertyChanged("GroupActionsOperationResults");
            }
        }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        private GroupActionsResultGrid _view;
        public GroupActionsResultGrid View
        {
            get { return _view; }
            set { _view = value; OnPropertyChanged("View"); }
        }
    }
}
