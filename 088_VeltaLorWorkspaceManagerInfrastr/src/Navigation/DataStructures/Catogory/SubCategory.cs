namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory
{
    /// <summary>
    /// A navigation sub category (a ribbon group) that belongs to one Category.
    /// </summary>
    public class SubCategory : CatInfo
    {
        public SubCategory(string key, string arabicName, string englishName, int order, Category category)
            : base(key, arabicName, englishName, order)
        {
            Category = category;
        }

        public Category Category { get; set; }
    }
}
