using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.CommandArgs
{
    public class OpenStoreLoginCommandArgs
    {
        public LoginScreenMode LoginScreenMode { get; set; }
    }
}
