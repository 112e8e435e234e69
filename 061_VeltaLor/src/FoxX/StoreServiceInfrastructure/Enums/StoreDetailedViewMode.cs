namespace VeltaLor.FoxX.StoreServiceInfrastructure.Enums
{
    public enum StoreDetailedViewMode
    {
    }
}
