using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// Trading settings: which order entry screen (by function code) the buy and sell shortcuts open.
    /// The module reads the choice back with CacheManager under ("TradingSettingsViewModel", "FunctionCode", login ID).
    /// </summary>
    public class TradingSettingsViewModel : ViewModelBase, ISettingsWindow
    {
        private const string SettingsIdentifier = "TradingSettingsViewModel";
        private const string SettingsContext = "FunctionCode";

        private readonly ILogInStateManagerService _logInStateManagerService;
        private string _functionCode;

        public TradingSettingsViewModel(ILogInStateManagerService logInStateManagerService)
        {
            _logInStateManagerService = logInStateManagerService;
        }

        public TradingSettingsView View { get; set; }

        public string FunctionCode
        {
            get { return _functionCode; }
            set
            {
                _functionCode = value;
                OnPropertyChanged("FunctionCode");
            }
        }

        private string LoginID
        {
            get { return _logInStateManagerService.CurrentUser == null ? null : _logInStateManagerService.CurrentUser.LoginID; }
        }

        public void SaveSettings()
        {
            CacheManager<string>.SaveByContext(SettingsIdentifier, SettingsContext, FunctionCode, false, LoginID);
        }

        public void LoadSettings()
        {
            FunctionCode = CacheManager<string>.LoadByContext(SettingsIdentifier, SettingsContext, LoginID);
        }

        public void ApplySettings()
        {
            SaveSettings();
        }

        public bool ValidateSettingsInputs()
        {
            return true;
        }
    }
}
