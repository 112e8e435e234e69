/*
 * Hosts the export history screen: the constructor binds the supplied view model and hands it
 * back-references to this view as both View and OwnerView. The Model property reads the data
 * context. The three settings command properties always read as null, whatever their setters pass
 * on to the base class.
 */
using System.Windows;
using VeltaLor.FoxX.HistoryExportationModule.ViewModel;
using System.Windows.Controls;
using VeltaLor.Infrastructure.PrismExtensions;
using System.Windows.Input;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
	/// <summary>
	/// Interaction logic for ExportHistoryView.xaml
	/// </summary>
	public partial class ExportHistoryView : FoxViewBase
	{

        private ExportHistoryViewModel _viewModel;
        public const string FunctionCode = "FOXX10305";

        public ExportHistoryView(ExportHistoryViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
        }

        public override ViewModelBase Model
        {
            // Yields null if DataContext holds another type; the setter writes to the base
            // property, not to DataContext.
            get { return DataContext as ExportHistoryViewModel; }
            set { base.Model = value; }
        }

        public override ICommand SaveSettingsAsDefaultCommand
        {
            get
            {
                // Whatever the setter stores, reading this always gives null; the same holds for
                // the two commands below.
                return null;
            }

            set
            {
                base.SaveSettingsAsDefaultCommand = value;
            }
        }

        public override ICommand RestoreDefaultSettingsCommand
        {
            get
            {
                return null;
            }

            set
            {
                base.RestoreDefaultSettingsCommand = value;
            }
        }

        public override ICommand ResetSettingsCommand
        {
            get
            {
                return null;
            }

            set
            {
                base.ResetSettingsCommand = value;
            }
        }
    }
}
