// Stand-in for the Infragistics WPF assembly InfragisticsWPF4.Editors.v12.1, written for this project from its callers.
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

// The callers import this namespace but use no type of it; a namespace exists only through a
// type, so it holds one internal marker.
namespace Infragistics.Windows.Editors.Events { internal static class NamespaceMarker { } }
