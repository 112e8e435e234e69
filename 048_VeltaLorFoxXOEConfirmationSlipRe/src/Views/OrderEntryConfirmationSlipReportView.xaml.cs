/*
 * Borderless WPF window that hosts the report viewer. The constructor links the view model in both
 * directions and sets the DataContext. The Model setter lets navigation swap in another view
 * model. Close runs the view model's teardown first.
 */
using System.Windows;
using System.Windows.Input;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.ViewModels;

namespace VeltaLor.FoxX.OEConfirmationSlipReportModule.Views
{
    /// <summary>
    /// Interaction logic for OrderEntryConfirmationSlipReportView.xaml
    /// </summary>
    public partial class OrderEntryConfirmationSlipReportView
    {
        #region Static properties

        /// <summary>
        /// Passed as the FunctionCode of the global command that opens this view.
        /// </summary>
        public const string FunctionCode = "FOXX40140";

        #endregion

        #region Dependancy Properties

        private OrderEntryConfirmationSlipReportViewModel _viewModel;

        #endregion


        #region Constructor

        public OrderEntryConfirmationSlipReportView(OrderEntryConfirmationSlipReportViewModel viewModel)
        {
            viewModel.View = this;
            _viewModel = viewModel;
            DataContext = _viewModel;
            // DataContext is set before InitializeComponent, so XAML bindings resolve against the
            // view model at once.
            InitializeComponent();
            WindowStyle = WindowStyle.None;
            Width = 800;
            Height = 700;
            // The fixed size set just above is overridden to take the window's size from its
            // content.
            SizeToContent = SizeToContent.WidthAndHeight;
            BorderThickness = new Thickness(1, 0, 1, 0);
        }

        #endregion


        public ViewModelBase Model
        {
            get { return _viewModel; }
            // The cast throws InvalidCastException for any other ViewModelBase type.
            set { _viewModel = (OrderEntryConfirmationSlipReportViewModel)value; DataContext = value; }
        }



        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle.None there is no title bar, so dragging is done by hand; DragMove
            // throws unless the left mouse button is down.
            DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public override void Close()
        {
            // ViewClosing runs before base.Close, so the viewer and its host are disposed while
            // the window still exists.
            Model.ViewClosing();
            base.Close();
        }
    }
}
