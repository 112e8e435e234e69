using Ionic.Zip;
using System.Collections.Generic;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IWidgetManager
    {
        void WidgetsStartupLoading(User user);

        /// <summary>
        /// Save the widget file into widget folder.
        /// </summary>
        /// <param name="zip">Widget Zip Content</param>
        /// <param name="serviceId">Widget ServiceId</param>
        /// <param name="releaseDate">Widget Release Date</param>
        /// <param name="load">if Wiget Load immediate after saving</param>
        void Save(ZipFile zip, string serviceId, string releaseDate, bool load);
        /// <summary>
        /// Delete the Widget File From Widgets Folder
        /// </summary>
        /// <param name="serviceId">Widget Service Id</param>
        void Delete(string serviceId);
        /// <summary>
        /// Check if the widget has pending updates
        /// </summary>
        /// <param name="serviceId">Widget Service Id</param>
        /// <returns>True if widget has pending updates</returns>
        bool HasPendingUpdate(string serviceId);
        /// <summary>
        /// Get the saved widgets as key value list
        /// </summary>
        /// <returns>Key value list , key is widget id andvalue is widget version</returns>
        Dictionary<string, string> GetSavedWidgets();
        /// <summary>
        /// Laod registered widgets
        /// </summary>
        void LoadRegisteredWidgets();
    }
}
