/*
 * Extends a navigation command descriptor with display data and change notification: an order,
 * Arabic and English names, a read-only Name and an image.
 */
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces
{
    public interface IVisibleNavigationCommandDescryptor : INavigationCommandDescryptor, INotifyPropertyChanged
    {
        int Order { get; set; }
        /// <summary>
        /// Key redeclares the base Key, so a single public Key property in an implementation
        /// satisfies both interfaces.
        /// </summary>
        string Key { get; set; }
        string ArName { get; set; }
        string EnName { get; set; }
        string Name { get; }
        BitmapImage Image { get; set; }
        void OnPropertyChanged(string propertyName);
        void NotifyAll();
    }
}
