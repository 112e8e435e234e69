/*
 * Code-behind for the order transaction details view. The constructor binds the view to its
 * injected view model in both directions and builds the filter command, which toggles the
 * transactions grid's group-by header. It also publishes the function code used by the global
 * command, and an online-only flag.
 */
using System.Windows.Input;
using VeltaLor.FoxX.OrderTransactionDetailsModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using System.Windows.Media.Animation;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Microsoft.Practices.Prism.Commands;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule.Views
{
    /// <summary>
    /// Interaction logic for OrderTransactionDetailsView.xaml
    /// </summary>
    public partial class OrderTransactionDetailsView
    {

        public OrderTransactionDetailsView(OrderTransactionDetailsViewModel viewModel)
        {
            this.InitializeComponent();
            

            _viewModel = viewModel;

            DataContext = _viewModel;
            // The view model needs this reference for the busy indicator, the grid columns and the
            // grid state, so it must be set before OrderNumber is assigned.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
           
        }

        public const bool IsOnlineOnly = true;

        private readonly OrderTransactionDetailsViewModel _viewModel;

        public const string FunctionCode = "FOXX060206";

        DelegateCommand<object> _filterCommand;
        /// <summary>
        /// Hands out the command built in the constructor; the empty setter ignores every
        /// assignment.
        /// </summary>
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            //for de-ambiguousness when databinding
            set { } 
        }

        #region Execute Methods

        protected void ExecuteFilterCommand(object args)
        {
            transactionsGrid.ToggleGroupByHeader();
        }


        #endregion

    }
}
