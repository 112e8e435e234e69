/*
 * Code-behind for the news grid view. It binds itself to the injected view model. When it is
 * opened with a symbol that has an ID, it narrows the filters to product news for that symbol and
 * expands the filter panel. The filter and settings commands exposed to the shell toggle
 * expanders, and the filter command also toggles the grid's group-by header. Grid double-clicks,
 * hyperlinks, font changes and source check boxes are passed on to the view model, to the default
 * browser or to the grid's row sizing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Xceed.Wpf.DataGrid;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Views
{
    /// <summary>
    /// Interaction logic for NewsAndAnnouncementsView.xaml
    /// </summary>
	public partial class NewsAndAnnouncementsView : FoxViewBase
    {
        public const string FunctionCode = "FOXX10110";

        private readonly DelegateCommand<Object> _filterCommand;
        private DelegateCommand<Object> _settingsCommand;
        private readonly NewsAndAnnouncementsViewModel _viewModel;

        public NewsAndAnnouncementsView(NewsAndAnnouncementsViewModel viewModel, Symbol si)
        {

            InitializeComponent();
            _viewModel = viewModel;

            _viewModel.View = this;
            DataContext = viewModel;
            _viewModel.OwnerView = this;

            // A null symbol or an empty ID leaves the view model's filters as they are. Otherwise
            // sources are cleared and only product news is kept. The symbol is matched by price
            // feed ID, and it is null when nothing matches.
            if (si != null && !String.IsNullOrEmpty(si.ID))
            {
                _viewModel.ClearSelectedSources();
                _viewModel.IsProductNews = true;
                _viewModel.IsMarketNews = false;
                _viewModel.IsBrokerNews = false;
                _viewModel.SelectedSymbol = _viewModel.Symbols.FirstOrDefault(s => s.PriceFeedModel.ID == si.ID);

                filter_expander.IsExpanded = true;
            }

            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
        }
        public override ViewModelBase Model
        {
            get { return _viewModel; }
            // The setter changes only DataContext. The getter keeps returning the view model
            // passed to the constructor.
            set { DataContext = value; }
        }

        /// <summary>
        /// The setter discards its value, so the command created in the constructor cannot be
        /// replaced.
        /// </summary>
        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            // ReSharper disable ValueParameterNotUsed
            set { }
            // ReSharper restore ValueParameterNotUsed
        }

        public override FrameworkElement FirstFocusControl
        {
            get { return Grid_NewsAndAnnouncements; }
        }
        protected void ExecuteSettingsCommand(Object args)
        {
            settings_expander.ToggleExpansion();
        }


        protected void ExecuteFilterCommand(Object args)
        {
            // Both are toggled together, so they stay in step as long as they start in the same
            // state.
            Grid_NewsAndAnnouncements.ToggleGroupByHeader();
            filter_expander.ToggleExpansion();
        }

        #region FilterCommand
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            set
            {
            }
        }

        #endregion

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Only absolute http or https links are opened, through the system's default handler.
            // Other schemes are ignored. Handled is set in every case, so the event goes no
            // further.
            if (e.Uri != null && e.Uri.IsAbsoluteUri && (e.Uri.Scheme == Uri.UriSchemeHttp || e.Uri.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                }
                catch (Exception excpt)
                {
                    InfrastructureFacade.Instance.HandleException(excpt);
                }
            }
            e.Handled = true;
        }

        private void Grid_NewsAndAnnouncements_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to its enclosing DataCell, so clicks on headers or
            // empty space are ignored. A row whose data is not a NewsFeedModel sets the selection
            // to null before the pop-up is requested.
            var cell = HelperMethods.FindAnchestor<DataCell>(e.OriginalSource as DependencyObject);
            if (cell != null)
            {
                _viewModel.CurrentSelectedItem = cell.DataContext as NewsFeedModel;
                _viewModel.ShowNewsPopUp();
            }
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Rows are re-measured after a font or size change so their content fits the new text
            // size.
            Grid_NewsAndAnnouncements.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid_NewsAndAnnouncements.RowAutoFit();
        }

        private void ChkSourceChecked(object sender, RoutedEventArgs e)
        {
            var control = sender as CheckBox;

            // The Tag's text names the source passed to SetSourceValue, and senders without a Tag
            // are ignored. An indeterminate check box counts as unchecked.
            if (control == null || control.Tag == null)
            {
                return;
            }
            _viewModel.SetSourceValue(control.Tag.ToString(), control.IsChecked.GetValueOrDefault());
        }
    }
}
