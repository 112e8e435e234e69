using System.Windows;

// The default styles of this assembly's controls (NotificationWindowBase) are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
