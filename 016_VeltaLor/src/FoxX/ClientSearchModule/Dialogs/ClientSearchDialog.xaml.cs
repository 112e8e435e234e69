/*
 * Hosts a client search view in a popup dialog and reports the user's choice. On load it resolves
 * the view from the shared container, hands it the Window page and makes it the first child of
 * DialogContent, which is where OK later reads its view model. OK copies the selected client's ID
 * into Confirmed and Cancel clears it. Both then raise DialogResultCreated and close the enclosing
 * FoxXPopup. The layout direction is set on load and again on every localization change.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.FoxX.ClientSearchModule.ViewModels;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.ClientSearchModule.Dialogs
{
    public partial class ClientSearchDialog:DialogContentBase, INotifyPropertyChanged
    {
        private LocalizationService _localizationService;
        /// <summary>
        /// After OK this holds the selected client's ID; after Cancel it holds null.
        /// </summary>
        public string Confirmed { get; set; }
        public event EventHandler DialogResultCreated;
        /// <summary>
        /// Passed to the hosted view on load, so it must be set before Loaded fires.
        /// </summary>
        public Page Window { get; set; }

        public ClientSearchDialog()
        {
            this.InitializeComponent();
            this.Width = 426;
            this.Height = 580;
            _localizationService = InfrastructureFacade.Instance.Localization;
            // The view is built on Loaded rather than here, so that a Window assigned after
            // construction still reaches it.
            this.Loaded += ClientSearchDialogLoaded;
            this.Unloaded += (s, args) => _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
        }

        private void ClientSearchDialogLoaded(object sender, RoutedEventArgs e)
        {
            var view = InfrastructureFacade.Instance.Container.Resolve<ClientSearchView>();
            view.Window = this.Window;
            this.DialogContent.Children.Add(view);
            _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
            _localizationService.PropertyChanged += _localizationService_PropertyChanged;
            // Only the English UI culture gets left-to-right; any other code, such as "ar" or
            // "de", gets right-to-left.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && this.confirmationDialog != null)
            {
                this.confirmationDialog.FlowDirection =
                    System.Windows.FlowDirection.LeftToRight;
            }
            else
            {
                this.confirmationDialog.FlowDirection =
                    System.Windows.FlowDirection.RightToLeft;
            }
        }

        /// <summary>
        /// Runs on any property change of the service and reads whichever UI culture is current at
        /// that moment.
        /// </summary>
        private void _localizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && this.confirmationDialog != null)
            {
                this.confirmationDialog.FlowDirection =
                    System.Windows.FlowDirection.LeftToRight;
            }
            else
            {
                this.confirmationDialog.FlowDirection =
                    System.Windows.FlowDirection.RightToLeft;
            }
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // The view added on load is the only child, so it sits at index 0.
            var result = (this.DialogContent.Children[0] as ClientSearchView).Model as ClientSearchViewModel;
            if (result != null && result.SelectedClient != null)
            {
                Confirmed = result.SelectedClient.ID;
            }
            // Raised before closing, so subscribers can read Confirmed from the sender, because
            // the event arguments are null.
            if (DialogResultCreated != null)
            {
                DialogResultCreated(this, null);
            }
            CloseDialog();
        }

        private void CloseDialog()
        {
            // Climbs the logical tree and closes the first FoxXPopup it finds; if there is
            // none, the loop stops at the root.
            DependencyObject parent = this;
            while (parent != null)
            {
                if (parent is FoxXPopup)
                {
                    (parent as FoxXPopup).Close();
                    break;
                }
                else
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }
            }
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = null;
            if (DialogResultCreated != null)
            {
                DialogResultCreated(this, null);
            }
            CloseDialog();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
