using System;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Helpers
{
    public class NewsDefaultOpener
    {
        public static void OpenNewsDetails(NewsFeedEventModel feed)
        {
            try
            {
                if (!InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().IsAuthorized(typeof(NewsDetailsView)))
                    return;
                var f = InfrastructureFacade.Instance.Container.Resolve<NewsDetailsView>();

                f.DataContext = feed.Feed;
                new FoxXPopup(string.Empty, string.Empty, new System.Windows.Size(f.Width, f.Height), PlacementMode.Center, false)
                {
                    FoxXPopupContent = f,
                    DisablePlacementTargetOnPopup = false
                }.ShowDialog();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }

}
