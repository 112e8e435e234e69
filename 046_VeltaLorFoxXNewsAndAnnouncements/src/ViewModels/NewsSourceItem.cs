namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels
{
    /// <summary>
    /// One news source in the news screen's filter: its name, its code and whether it is chosen.
    /// </summary>
    public class NewsSourceItem
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public bool IsSelected { get; set; }
    }
}
