namespace VeltaLor.FoxX.StoreServiceInfrastructure.Enums
{
    public enum LoginScreenMode
    {
        Login
    }
}
