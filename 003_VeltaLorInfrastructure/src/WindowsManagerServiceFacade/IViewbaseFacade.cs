using System.Windows.Input;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.WindowsManagerServiceFacade
{
    /// <summary>
    /// The commands and operations a hosted view offers to the window that holds it.
    /// </summary>
    public interface IViewbaseFacade
    {
        ICommand SaveSettingsAsDefaultCommand { get; set; }

        ICommand RestoreDefaultSettingsCommand { get; set; }

        ICommand ResetSettingsCommand { get; set; }

        ICommand FilterCommand { get; set; }

        ICommand RefreshCommand { get; set; }

        ICommand LinkCommand { get; set; }

        ICommand SettingsCommand { get; set; }

        DataItemCollection ViewOperations { get; set; }

        bool IsSavable { get; }
    }
}
