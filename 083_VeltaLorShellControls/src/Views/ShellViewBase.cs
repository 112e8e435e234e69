/*
 * Defines a Page base whose three virtual accessors return null unless a subclass overrides them,
 * so callers must handle null. The four window settings are only stored here and are never read by
 * this class.
 */
using Infragistics.Windows.Ribbon;
using VeltaLor.ShellControls.ViewModels;

using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.ShellControls.Views
{
    /// <summary>
    /// Classe de base des éléments "Shells"
    /// </summary>
    public class ShellViewBase : Page
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ShellViewBase()
        {
        }

        /// <summary>
        /// Zone de navigation
        /// </summary>
        public virtual XamRibbon NavigationArea
        {
            // Pages without an override have no ribbon.
            get { return null; }
        }

        /// <summary>
        /// Le modèle des vues de Shell
        /// </summary>
        public virtual ShellViewModelBase ViewModel
        {
            get { return null; }
        }

        /// <summary>
        /// Zone de notification
        /// </summary>
        public virtual UIElementCollection NotificationArea
        {
            // This is null, not an empty collection, so adding items without an override throws.
            get { return null; }
        }

        /// <summary>
        /// Without a set value, these properties keep their enum defaults: Normal, NoResize and
        /// Manual.
        /// </summary>
        public WindowState WindowState { get; set; }
        public ResizeMode ResizeMode { get; set; }
        public WindowStartupLocation WindowStartupLocation { get; set; }
        public bool AllowsTransparency { get; set; }
    }
}
