using System.Windows.Controls;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Views
{
    /// <summary>
    /// One news item in full; its data context is the news feed model.
    /// </summary>
    public partial class NewsDetailsView : UserControl
    {
        public const string FunctionCode = NewsAndAnnouncementsView.FunctionCode;

        public NewsDetailsView()
        {
            InitializeComponent();
        }
    }
}
