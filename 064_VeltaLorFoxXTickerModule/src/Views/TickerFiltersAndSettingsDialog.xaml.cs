/*
 * Code-behind for a dialog that edits ticker filters and settings, forwarding its button clicks to
 * the TickerViewModel in DataContext. The save, load and reset buttons call the view model's state
 * methods, and the close button raises the dialog-closing event with true. The client search
 * button opens a client search dialog in a centred popup. When that dialog reports a result, a
 * non-empty confirmed name is passed to the view model to look up the client id. Source check
 * boxes report their Tag and checked state to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.TickerModule.ViewModels;

namespace VeltaLor.FoxX.TickerModule.Views
{
    /// <summary>
    /// Interaction logic for TickerFiltersAndSettingsDialog.xaml
    /// </summary>
    public partial class TickerFiltersAndSettingsDialog : DialogContentBase
    {
        public TickerFiltersAndSettingsDialog()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Passes true to the closing event from the dialog base.
            this.FireDialogClosing(true);

        }
        private void SaveDefaults_Click(object sender, RoutedEventArgs e)
        {
            ((TickerViewModel)this.DataContext).SaveuniqueState();
        }
        private void LoadDefaults_Click(object sender, RoutedEventArgs e)
        {
            ((TickerViewModel)this.DataContext).LoadUniqueState();
        }
        /// <summary>
        /// Loads the raw state, unlike LoadDefaults, which loads the saved unique state.
        /// </summary>
        private void ResetToFactory_Click(object sender, RoutedEventArgs e)
        {
            ((TickerViewModel)this.DataContext).LoadRawState();
        }

        /// <summary>
        /// Exposes the TickerModes panel declared in XAML to code outside this view.
        /// </summary>
        public StackPanel TickerModesPanel
        {
            get {
                return TickerModes;
            }
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // The search dialog reuses the ticker view's window, and the result handler is
            // attached before the popup is shown.
            ClientSearchDialog clientSearchDialog = new ClientSearchDialog() { Window = ViewModel.View.Window };
            clientSearchDialog.DialogResultCreated += this.dialog_DialogResultCreated;

            // The Arabic and English popup titles both come from the same "clientsearch" resource
            // key.
            var popup = new FoxXPopup(VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TickerModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null),
                                      VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TickerModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null),
                                      new Size(clientSearchDialog.Width, clientSearchDialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                PlacementTarget = ViewModel.View,
                FoxXPopupContent = clientSearchDialog
            };

            popup.ShowDialog();
        }


        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            // Results from any other sender are ignored, and a null or empty confirmed name starts
            // no lookup.
            if (sender is ClientSearchDialog)
            {
                var clientName = ((ClientSearchDialog)sender).Confirmed;
                if (!string.IsNullOrEmpty(clientName))
                {
                    ((TickerViewModel)this.DataContext).GetClientIdAsync(clientName);
                }
            }
        }

        /// <summary>
        /// Uses "as", so it yields null instead of throwing when DataContext holds another type.
        /// </summary>
        private TickerViewModel ViewModel
        {
            get { return this.DataContext as TickerViewModel; }
        }

        private void ChkSourceChecked(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk == null || chk.Tag == null)
                return;

            // An indeterminate check box (IsChecked null) is reported as unchecked, and the Tag
            // text names the source.
            ViewModel.SetSourceValue(chk.Tag.ToString(), chk.IsChecked ?? false);
        }
    }
}
