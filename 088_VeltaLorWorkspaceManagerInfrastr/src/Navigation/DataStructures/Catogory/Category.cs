namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory
{
    /// <summary>
    /// A top-level navigation category (a ribbon tab).
    /// </summary>
    public class Category : CatInfo
    {
        public Category(string key, string arabicName, string englishName, int order)
            : base(key, arabicName, englishName, order)
        {
        }
    }
}
