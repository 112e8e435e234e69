/*
 * Declares nine shared routed commands, each with TNTile as its owner type. An element invokes one
 * of them, and the first CommandBinding for that command found while the event routes from the
 * target through its ancestors handles it.
 */
using System.Windows.Input;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Tile;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls
{
    public static class HeaderCommands
    {
        /// <summary>
        /// The first argument becomes the command's Name and the second its OwnerType. Bindings
        /// match the command instance, not its name, so handlers must reference these fields.
        /// </summary>
        public static RoutedCommand OprationsCommand = new RoutedCommand("OprationsCommand", typeof(TNTile));
        public static RoutedCommand FilteringCommand = new RoutedCommand("FilteringCommand", typeof(TNTile));
        public static RoutedCommand SettingsCommand = new RoutedCommand("SettingsCommand", typeof(TNTile));
        public static RoutedCommand LinkingCommand = new RoutedCommand("LinkingCommand", typeof(TNTile));
        public static RoutedCommand PrintCommand = new RoutedCommand("PrintCommand", typeof(TNTile));
        public static RoutedCommand SaveSettingsAsDefaultCommand = new RoutedCommand("SaveSettingsAsDefaultCommand", typeof(TNTile));
        public static RoutedCommand RestoreDefaultSettingsCommand = new RoutedCommand("RestoreDefaultSettingsCommand", typeof(TNTile));
        public static RoutedCommand ResetSettingsCommand = new RoutedCommand("ResetSettingsCommand", typeof(TNTile));
        public static RoutedCommand RefreshCommand = new RoutedCommand("RefreshCommand", typeof(TNTile));
    }
}
