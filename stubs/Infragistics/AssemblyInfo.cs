// Stand-in for the Infragistics WPF assembly InfragisticsWPF4.v12.1, written for this project from its callers.
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://infragistics.com/Ribbon", "Infragistics.Windows.Ribbon")]
[assembly: XmlnsDefinition("http://infragistics.com/Chart", "Infragistics.Windows.Chart")]
