/*
 * Wraps the symbol search settings control in popup dialog content. The control's ViewModel setter
 * also links the view model back to the control, and the dialog takes the application's text
 * direction.
 */
using System.Windows;
using VeltaLor.FoxX.HistoryExportationModule.ViewModel;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
    /// <summary>
    /// Interaction logic for SymbolSearchDialog.xaml
    /// </summary>
    public partial class SymbolSearchDialog : DialogContentBase
    {
        public SymbolSearchSettings View
        {
            get { return SymbolSearchSettingsControl; }
        }

        public SymbolSearchDialog(SymbolSearchSettingsViewModel viewModel)
        {
            // Creates SymbolSearchSettingsControl, which the next lines and the View property use.
            InitializeComponent();
            SymbolSearchSettingsControl.ViewModel = viewModel;
            SymbolSearchSettingsControl.DataContext = viewModel;
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
        }
    }
}
