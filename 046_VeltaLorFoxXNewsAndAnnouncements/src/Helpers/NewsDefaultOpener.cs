/*
 * Opens a news item's details as a centered popup, but only when the login-state service
 * authorizes the details view. The feed's Feed object becomes the view's data context. Any
 * exception goes to the shared infrastructure handler.
 */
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
                // When the user is not authorized, the method returns quietly, with no popup and
                // no error.
                if (!InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().IsAuthorized(typeof(NewsDetailsView)))
                    return;
                var detailsView = InfrastructureFacade.Instance.Container.Resolve<NewsDetailsView>();

                detailsView.DataContext = feed.Feed;
                // The popup takes its size from the resolved view's own Width and Height.
                new FoxXPopup(string.Empty, string.Empty, new System.Windows.Size(detailsView.Width, detailsView.Height), PlacementMode.Center, false)
                {
                    FoxXPopupContent = detailsView,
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
