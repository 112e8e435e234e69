/*
 * Wraps the column settings control in popup dialog content, giving it the supplied view model as
 * both its ViewModel and its data context, and applies the application's text direction.
 */
using System.Windows;
using VeltaLor.FoxX.HistoryExportationModule.ViewModel;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
    /// <summary>
    /// Interaction logic for CustomizeExportColumnsDialog.xaml
    /// </summary>
    public partial class CustomizeExportColumnsDialog : DialogContentBase
    {
        public CustomizeExportColumnsSettings View
        {
            get { return CustomizeExportColumnsSettingsControl; }
        }

        public CustomizeExportColumnsDialog(CustomizeExportColumnsSettingsViewModel viewModel)
        {
            // Must run first, because the named control is created here and is null until then.
            InitializeComponent();
            CustomizeExportColumnsSettingsControl.ViewModel = viewModel;
            CustomizeExportColumnsSettingsControl.DataContext = viewModel;
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
        }
    }
}
