// Stand-in for the Infragistics WPF control Infragistics.Controls.Interactions.XamDialogWindow, written for this project from its callers.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Interactions")]

namespace Infragistics.Controls.Interactions
{
    /// <summary>
    /// A dialog shown inside the element that holds it: its Header above its Content, in a box
    /// centred over a shaded rectangle that covers the rest. Close hides it.
    /// </summary>
    public class XamDialogWindow : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(XamDialogWindow));

        static XamDialogWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamDialogWindow), new FrameworkPropertyMetadata(typeof(XamDialogWindow)));
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public void Close()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
