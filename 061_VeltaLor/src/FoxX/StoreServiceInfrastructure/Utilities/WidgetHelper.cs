/*
 * Shows store-related popups with Arabic and English texts. ShowLoginToStoreDialog puts a
 * confirmation dialog in a popup centred over the feed's news view or window. When the user
 * confirms, DialogResultCreated runs a context-menu command with store login arguments, targeting
 * the page that was kept in the dialog's Tag. ShowServiceDenialDialog shows a bilingual OK message
 * box, and GetExpiredMessage returns one text in the current UI culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.StoreServiceInfrastructure.CommandArgs;
using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Utilities
{
    public class WidgetHelper
    {
        #region statics

        private const string ResourceKey = "VeltaLor.FoxX.StoreServiceInfrastructure.Properties.Resources";
        private const string TitleKey = "LoginToStoreTitle";
        private const string MessageKey = "LoginToStoreMessage";

        private const string ServiceDenialTitleKey = "ServiceDenialAccessTitle";
        private const string ServiceDenailMessageKey = "ServiceDenialAccessMessage";

        #endregion
       
        #region methods

        public static void ShowLoginToStoreDialog(NewsFeedEventModel feed)
        {
            // Popup titles are fetched separately for the ar and en cultures, and the message is
            // also fetched in the default culture for ConfirmationMessage.
            string arTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, TitleKey, new CultureInfo("ar"));
            string enTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, TitleKey, new CultureInfo("en"));

            string dafaultMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, MessageKey);
            string arMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, MessageKey, new CultureInfo("ar"));
            string enMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, MessageKey, new CultureInfo("en"));

            ConfirmationDialog dialog = new ConfirmationDialog();
            dialog.ConfirmationMessage = dafaultMsg;
            dialog.ConfirmationMessageAr = arMsg;
            dialog.ConfirmationMessageEn = enMsg;
            dialog.DialogResultCreated += DialogResultCreated;
            // The feed's window travels in Tag so that the static DialogResultCreated handler can
            // target it later.
            dialog.Tag = feed.Window;
            // The popup is placed over the news view when the feed has one, and otherwise over the
            // window.
            UIElement placement = feed.Window;

            if (feed.NewsView != null)
            {
                placement = feed.NewsView;
            }

            FoxXPopup popup = new FoxXPopup(arTitle, enTitle, new Size(dialog.Width, dialog.Height), PlacementMode.Center);
            popup.FoxXPopupContent = dialog;
            popup.PlacementTarget = placement;
            popup.DisablePlacementTargetOnPopup = false;
            popup.ShowDialog();
        }

        /// <summary>
        /// Shows an OK message box with the service-denial title and text, each in both languages.
        /// </summary>
        public static void ShowServiceDenialDialog()
        {
            string arTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, ServiceDenialTitleKey, new CultureInfo("ar"));
            string enTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, ServiceDenialTitleKey, new CultureInfo("en"));

            string arMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, ServiceDenailMessageKey, new CultureInfo("ar"));
            string enMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, ServiceDenailMessageKey, new CultureInfo("en"));

           CustomMessageBox.ShowMessage(arTitle, enTitle, arMsg, enMsg, MessageBoxButton.OK);
        }

        /// <summary>
        /// Unlike the dialogs, returns a single text in the current UI culture.
        /// </summary>
        public static string GetExpiredMessage()
        {
            return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceKey, "ServiceExpired", InfrastructureFacade.Instance.Localization.CurrentUICulture);
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Acts only when the sender is a ConfirmationDialog that was confirmed; any other result
        /// does nothing.
        /// </summary>
        private static void DialogResultCreated(object sender, EventArgs e)
        {
            ConfirmationDialog dialog = sender as ConfirmationDialog;

            if (dialog != null && dialog.Confirmed)
            {
                try
                {
                    IContextMenuService contextMenuService = InfrastructureFacade.Instance.Container.Resolve<IContextMenuService>();
                    OpenStoreLoginCommandArgs args = new OpenStoreLoginCommandArgs();
                    args.LoginScreenMode = LoginScreenMode.Login;
                    GlobalCommandEventArgs commandEventArgs = new GlobalCommandEventArgs();
                    // The window kept in Tag becomes the command's target; this is null if that
                    // window is not a Page.
                    commandEventArgs.Window = dialog.Tag as Page;
                    commandEventArgs.Data = new Dictionary<string, object> { { "StoreLoginArgs", args } };
                    // The login arguments go under the StoreLoginArgs key, and the context menu
                    // service runs the command by its identifier.
                    contextMenuService.Execute(commandEventArgs, "FOXX50220");
                    
                }
                catch (Exception ex)
                {
                    // A failure in resolving the service or running the command goes to the
                    // central exception handler instead of escaping the dialog's event.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        #endregion
    }
}
