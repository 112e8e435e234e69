// Stand-in for the Infragistics WPF assembly InfragisticsWPF4.v12.1, written for this project from its callers.
// The callers import these namespaces but use no type of them; a namespace exists only through a
// type, so each holds one internal marker.
namespace Infragistics.Windows.Controls { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.DataPresenter { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.DataPresenter.Events { internal static class NamespaceMarker { } }
namespace Infragistics.Calculations { internal static class NamespaceMarker { } }
namespace Infragistics.Calculations.Engine { internal static class NamespaceMarker { } }
namespace Infragistics.Controls.Grids { internal static class NamespaceMarker { } }
