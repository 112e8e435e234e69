/*
 * Bundles a page, a news view and a news feed message into one object so they can be passed
 * together.
 */
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    public class NewsFeedEventModel
    {
        public System.Windows.Controls.Page Window { get; set; }

        public FoxViewBase NewsView { get; set; }

        public NewsFeedModel Feed { get; set; }
    }
}
