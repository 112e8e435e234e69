using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.ViewModels
{
    /// <summary>
    /// Widget ViewModels should inherit this interface
    /// to be initilized by the VeltaLorExplorerModule
    /// on initlization
    /// </summary>
    public interface IWidgetViewModel
    {
        bool IsUserLoggedIn();
        VeltaLor.FoxX.StoreServiceInfrastructure.Enums.SubscriptionStatus GetServiceSubcription(string providerId);
    }
}
