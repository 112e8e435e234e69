/*
 * Code-behind for the feed controller grid, which turns a row checkbox toggle into starting or
 * stopping that row's feed. It walks up the visual tree from the clicked element to the enclosing
 * Xceed DataRow and takes the row's SourceInfo from its DataContext. The view model's start or end
 * call is made only when the checkbox state differs from the source's Activated flag. FunctionCode
 * is the key the status icon uses to open this view through the context menu service.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WindowsManagerServiceFacade;
using Xceed.Wpf.DataGrid;
using VeltaLor.FoxX.FeedModule.ViewModels;
using VeltaLor.FoxX.FeedInfrastructure.Models;

namespace VeltaLor.FoxX.FeedModule.Views
{
    public partial class FeedControllerView : FoxViewBase
    {
        public const string FunctionCode = "FOXX60110";
        public const bool IsOnlineOnly = false;

        #region Private members
        private readonly FeedControllerViewModel _viewModel;
        #endregion Private members

        public FeedControllerView(FeedControllerViewModel viewModel)
            : base()
        {
            InitializeComponent();
            // The same instance becomes both the binding context and the field the checkbox
            // handler calls, and the back-reference links the view model to this view.
            DataContext = viewModel;
            _viewModel = viewModel;
            _viewModel.View = this;           
        }

      

        #region View model Event handler
        private void CheckBoxCheckedUnchecked(object sender, RoutedEventArgs e)
        {
            if ((e.OriginalSource) is DependencyObject)
            {
                // The walk starts at the element that raised the event and climbs parents until it
                // finds a DataRow or reaches the root. If no DataRow is found, nothing happens.
                for (DependencyObject paren = VisualTreeHelper.GetParent((e.OriginalSource as DependencyObject)); paren != null; paren = VisualTreeHelper.GetParent(paren))
                {
                    if (paren is DataRow)
                    {
                        var sourceInfo = (SourceInfo)(paren as DataRow).DataContext;

                        if (sourceInfo == null) return;

                        // A null (indeterminate) checkbox state is treated as unchecked.
                        var activated = (sender as CheckBox).IsChecked ?? false;

                        if (activated)
                        {
                            // Activated is compared first, so a repeated Checked event for a
                            // source that is already active does not start its feed a second time.
                            // The flag is set before the start call.
                            if (!sourceInfo.Activated)
                            {
                                sourceInfo.Activated = true;
                                _viewModel.StartFeed(sourceInfo);
                            }
                        }
                        else
                        {
                            if (sourceInfo.Activated)
                            {
                                sourceInfo.Activated = false;                                    
                                _viewModel.EndFeed(sourceInfo);                               
                            }
                        }
                        // Only the nearest DataRow is handled, and the walk stops there.
                        return;
                    }
                }
            }
        }
        #endregion #region View model Event handler
     
    }


}
