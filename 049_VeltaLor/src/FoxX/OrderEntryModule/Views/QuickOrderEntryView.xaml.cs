/*
 * Binds the quick order entry view to its injected view model, handing the view model a reference
 * to this view before using it as the data context.
 */
using System.Windows.Controls;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    public partial class QuickOrderEntryView
    {
        public QuickOrderEntryView(QuickOrderEntryViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.OwnerView = this;
            DataContext = viewModel;
        }

        /// <summary>
        /// Public const fields; their values are copied into any assembly that reads them.
        /// </summary>
        public const string FunctionCode = "FOXX20128";
        public const bool IsOnlineOnly = true;

        // ReSharper disable once NotAccessedField.Local
        private readonly QuickOrderEntryViewModel _viewModel;
    }
}
