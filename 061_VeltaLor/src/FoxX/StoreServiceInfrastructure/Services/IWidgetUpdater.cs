using System.Collections.Generic;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IWidgetUpdater
    {
        /// <summary>
        /// Update the widget
        /// </summary>
        /// <param name="storeItem">Store item of the widget to update</param>
        bool UpdateWidget(StoreItemModel storeItem);

        /// <summary>
        /// Check if widgets is valid
        /// </summary>
        void CheckValidWidgets();
        /// <summary>
        /// Check if the wagies needs update
        /// </summary>
        /// <returns>List of widgets names requires updates</returns>
        List<StoreItemModel> WidgetsNeedUpdate();
        /// <summary>
        /// Notify the need to update widgets
        /// </summary>
        void NotifyWidgetsNeedUpdates();
        /// <summary>
        /// Notify the Expired widgets
        /// </summary>
        void NotifyExpiredWidgets();
    }
}
