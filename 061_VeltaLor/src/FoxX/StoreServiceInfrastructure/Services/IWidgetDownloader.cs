using System;
using System.Collections.Generic;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    /// <summary>
    /// Widget Download Service
    /// </summary>
    public interface IWidgetDownloader
    {
        /// <summary>
        /// Download Widget Package
        /// </summary>
        /// <param name="serviceId">Widget Service Code</param>
        /// <param name="release">Widget Relase Date</param>
        /// <param name="arabicName">Widget Arabic Name</param>
        /// <param name="englishName">Widget English Name</param>
        bool Download(string serviceId,DateTime release, string arabicName,string englishName);
        List<ProgressNavigationCommandDescryptor> DownloadingItemsCommandDescryptors { get; }
    }
}
