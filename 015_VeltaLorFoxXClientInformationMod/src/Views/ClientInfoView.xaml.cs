using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ClientInformationModule.ViewModels;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.ClientInformationModule.Views
{
    /// <summary>
    /// The client information view: client details, accounts and documents of the client handed in.
    /// </summary>
    public partial class ClientInfoView
    {
        public const string FunctionCode = "FOXX30110";

        private readonly ClientInfoViewModel _viewModel;
        private readonly DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;

        public ClientInfoView(ClientInfoViewModel viewModel, Client Client)
        {
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.View = this;

            InitializeComponent();

            _filterCommand = new DelegateCommand<object>(args => filteringexpander.ToggleExpansion());
            _settingsCommand = new DelegateCommand<object>(args => settings_expander.ToggleExpansion());

            if (Client != null && !string.IsNullOrEmpty(Client.ID))
                _viewModel.SelectedClient = Client;
        }

        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { }
        }

        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }

        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set { }
        }

        public override FrameworkElement FirstFocusControl
        {
            get { return grid; }
        }
    }
}
