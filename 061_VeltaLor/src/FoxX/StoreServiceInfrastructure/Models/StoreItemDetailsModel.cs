namespace VeltaLor.FoxX.StoreServiceInfrastructure.Models
{
    public class StoreItemDetailsModel
    {
    }
}
