/*
 * Code-behind for the order calculator view: it links the view model to the view as both owner and
 * view and makes it the data context. Focus in a price editor selects its whole text. The client
 * search button opens a search dialog in a centred popup. A confirmed, non-empty client is passed
 * to the view model for an id lookup. Loading focuses the user name box, and a double-click on the
 * amount box refreshes purchase power.
 */
using System;
using System.Windows;
using Infragistics.Windows.Editors;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.PrismExtensions;
using System.Globalization;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingInfrastructure;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
	/// <summary>
	/// Interaction logic for OrdercalculatorView.xaml
	/// </summary>
	public partial class OrderCalculatorView
	{
		private const string OrderEntryResx = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string ClientsearchKey = "clientsearch";
		public const bool IsOnlineOnly = true;
        public const string FunctionCode = "FOXX20225";
		private readonly OrderCalculatorViewModel _viewModel;

		public OrderCalculatorView(OrderCalculatorViewModel viewModel)
		{
			InitializeComponent();
			_viewModel = viewModel;
			_viewModel.OwnerView = this;
		    _viewModel.View = this;
			DataContext = _viewModel;
		}

		private void PriceTextBoxGotFocus(object sender, RoutedEventArgs e)
		{
			if (sender is XamMaskedEditor)
				(sender as XamMaskedEditor).SelectAll();
		}

		void AutoCompleteBoxUserSymbolNameSearchButtonClicked(object sender, EventArgs e)
		{
			var dialog = new ClientSearchDialog { Window = Window };
			// Each click builds a new dialog and subscribes the result handler to that instance
			// only.
			dialog.DialogResultCreated += DialogDialogResultCreated;
            // The popup title is read twice from the same resource key, once for the "ar" culture
            // and once for "en".
            new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, ClientsearchKey, new CultureInfo("ar"), null),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, ClientsearchKey, new CultureInfo("en"), null),
                     new Size(dialog.Width, dialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = _viewModel.View
            }
            .ShowDialog();
		}

		void DialogDialogResultCreated(object sender, EventArgs e)
		{
			// Only results from a ClientSearchDialog are handled; a null or empty Confirmed value
			// starts no lookup.
			if (sender is ClientSearchDialog)
			{
				var confirmedClient = ((ClientSearchDialog)sender).Confirmed;

                if (!string.IsNullOrEmpty(confirmedClient))
                    _viewModel.GetClientIdAsync(confirmedClient);
			}
		}

		private void FoxViewBaseLoaded(object sender, RoutedEventArgs e)
		{
			AutoCompleteBoxUserName.Focus();
		}

        private void AmountTextBox_TextBoxDoubleClick(object sender, RoutedEventArgs e)
        {
            _viewModel.RefreshPurchasePower();
        }
	}
}
