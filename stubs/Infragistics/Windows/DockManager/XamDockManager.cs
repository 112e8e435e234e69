// Stand-in for the Infragistics WPF control Infragistics.Windows.DockManager.XamDockManager, written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// Docks the split panes of Panes along its edges, each where its InitialLocation says, and
    /// shows Content in the space left; a DockableFloating pane gets a window of its own. The
    /// layout (where each named pane stands) is saved to and loaded from XML.
    /// </summary>
    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager),
            new FrameworkPropertyMetadata(InitialPaneLocation.DockedLeft, OnInitialLocationChanged));

        private readonly ObservableCollection<SplitPane> panes = new ObservableCollection<SplitPane>();
        private readonly Dictionary<SplitPane, PaneToolWindow> toolWindows = new Dictionary<SplitPane, PaneToolWindow>();
        private DockedPaneLayoutMode layoutMode;
        private readonly ContentPresenter contentPresenter = new ContentPresenter();
        private DockPanel host;

        static XamDockManager()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamDockManager), new FrameworkPropertyMetadata(typeof(XamDockManager)));
        }

        public XamDockManager()
        {
            panes.CollectionChanged += (sender, e) =>
            {
                if (e.OldItems != null)
                    foreach (SplitPane pane in e.OldItems)
                        pane.Manager = null;
                foreach (var pane in panes)
                    pane.Manager = this;
                ArrangePanes();
            };
        }

        public static InitialPaneLocation GetInitialLocation(DependencyObject element)
        {
            return (InitialPaneLocation)element.GetValue(InitialLocationProperty);
        }

        public static void SetInitialLocation(DependencyObject element, InitialPaneLocation value)
        {
            element.SetValue(InitialLocationProperty, value);
        }

        public ObservableCollection<SplitPane> Panes
        {
            get { return panes; }
        }

        public DockedPaneLayoutMode LayoutMode
        {
            get { return layoutMode; }
            set { layoutMode = value; ArrangePanes(); }
        }

        public FloatingWindowDragMode FloatingWindowDragMode { get; set; }

        public string Theme { get; set; }

        /// <summary>
        /// Raised when the window of a floating pane has loaded.
        /// </summary>
        public event EventHandler<PaneToolWindowEventArgs> ToolWindowLoaded;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            host = GetTemplateChild("PART_PanesHost") as DockPanel;
            contentPresenter.SetBinding(ContentPresenter.ContentProperty, new Binding("Content") { Source = this });
            ArrangePanes();
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            ArrangePanes();
        }

        private static void OnInitialLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pane = d as SplitPane;
            if (pane != null && pane.Manager != null)
                pane.Manager.ArrangePanes();
        }

        private void ArrangePanes()
        {
            foreach (var floating in toolWindows.Keys.ToList())
                if (!panes.Contains(floating) || GetInitialLocation(floating) != InitialPaneLocation.DockableFloating)
                    CloseToolWindow(floating);

            if (host == null)
                return;

            host.Children.Clear();
            foreach (var pane in panes)
            {
                var location = GetInitialLocation(pane);
                if (location == InitialPaneLocation.DockableFloating)
                {
                    Float(pane);
                    continue;
                }
                DockPanel.SetDock(pane, location == InitialPaneLocation.DockedTop ? Dock.Top
                    : location == InitialPaneLocation.DockedRight ? Dock.Right
                    : location == InitialPaneLocation.DockedBottom ? Dock.Bottom : Dock.Left);
                host.Children.Add(pane);
            }

            if (Content != null)
                host.Children.Add(contentPresenter);
            host.LastChildFill = Content != null || layoutMode == DockedPaneLayoutMode.FillContainer;
        }

        private void Float(SplitPane pane)
        {
            if (toolWindows.ContainsKey(pane))
                return;

            var toolWindow = new PaneToolWindow { Content = pane, Theme = Theme };
            toolWindows.Add(pane, toolWindow);
            RoutedEventHandler loaded = null;
            loaded = (sender, e) =>
            {
                toolWindow.Loaded -= loaded;
                if (ToolWindowLoaded != null)
                    ToolWindowLoaded(this, new PaneToolWindowEventArgs(toolWindow));
            };
            toolWindow.Loaded += loaded;

            var window = new Window
            {
                Content = toolWindow,
                Title = pane.Name,
                ShowInTaskbar = false,
                SizeToContent = SizeToContent.WidthAndHeight,
                DataContext = DataContext
            };
            if (IsLoaded)
                window.Owner = Window.GetWindow(this);
            // Closing the window closes the pane.
            window.Closed += (sender, e) =>
            {
                if (toolWindows.Remove(pane))
                {
                    toolWindow.Content = null;
                    panes.Remove(pane);
                }
            };
            window.Show();
        }

        private void CloseToolWindow(SplitPane pane)
        {
            var toolWindow = toolWindows[pane];
            toolWindows.Remove(pane);
            toolWindow.Content = null;
            var window = Window.GetWindow(toolWindow);
            if (window != null)
                window.Close();
        }

        #region Layout

        /// <summary>
        /// The layout as XML: the names of all content panes under contentPanes, and under panes
        /// each split pane with its location, size and the panes it holds.
        /// </summary>
        public string SaveLayout()
        {
            var contentPanes = new XElement("contentPanes");
            var splitPanes = new XElement("panes");
            foreach (var pane in panes)
            {
                var element = SavePane(pane, contentPanes);
                element.SetAttributeValue("location", GetInitialLocation(pane));
                splitPanes.Add(element);
            }
            return new XElement("xamDockManager", contentPanes, splitPanes).ToString();
        }

        private static XElement SavePane(FrameworkElement pane, XElement contentPanes)
        {
            XElement element;
            if (pane is SplitPane)
            {
                element = new XElement("splitPane", ((SplitPane)pane).Panes.Select(p => SavePane(p, contentPanes)));
            }
            else if (pane is TabGroupPane)
            {
                element = new XElement("tabGroup", ((TabGroupPane)pane).Items.OfType<FrameworkElement>().Select(p => SavePane(p, contentPanes)));
            }
            else
            {
                element = new XElement("contentPane");
                contentPanes.Add(new XElement("contentPane", new XAttribute("name", pane.Name)));
            }
            element.SetAttributeValue("name", pane.Name);
            if (!double.IsNaN(pane.Width))
                element.SetAttributeValue("width", pane.Width);
            if (!double.IsNaN(pane.Height))
                element.SetAttributeValue("height", pane.Height);
            return element;
        }

        /// <summary>
        /// Rebuilds Panes from a layout made by SaveLayout. Split panes and content panes are matched
        /// by name: a split pane of the layout that does not exist yet is created, and a content pane
        /// is moved where the layout puts it. Content panes the layout does not name go to the last
        /// split pane.
        /// </summary>
        public void LoadLayout(string layout)
        {
            var root = XElement.Parse(layout);
            var contentPanes = new Dictionary<string, ContentPane>();
            var splitPanes = new Dictionary<string, SplitPane>();
            foreach (var pane in panes)
                Detach(pane, contentPanes, splitPanes);

            var loaded = new List<SplitPane>();
            var panesElement = root.Element("panes");
            if (panesElement != null)
            {
                foreach (var element in panesElement.Elements("splitPane"))
                {
                    var pane = (SplitPane)LoadPane(element, contentPanes, splitPanes);
                    var location = (string)element.Attribute("location");
                    if (location != null)
                        pane.SetValue(InitialLocationProperty, Enum.Parse(typeof(InitialPaneLocation), location));
                    loaded.Add(pane);
                }
            }

            if (loaded.Count == 0)
                loaded.Add(new SplitPane());
            foreach (var rest in contentPanes.Values)
                loaded[loaded.Count - 1].Panes.Add(rest);

            panes.Clear();
            foreach (var pane in loaded)
                panes.Add(pane);
        }

        private static void Detach(FrameworkElement pane, Dictionary<string, ContentPane> contentPanes, Dictionary<string, SplitPane> splitPanes)
        {
            if (pane is SplitPane)
            {
                var split = (SplitPane)pane;
                if (!string.IsNullOrEmpty(split.Name))
                    splitPanes[split.Name] = split;
                foreach (var child in split.Panes.ToList())
                    Detach(child, contentPanes, splitPanes);
                split.Panes.Clear();
            }
            else if (pane is TabGroupPane)
            {
                var group = (TabGroupPane)pane;
                foreach (var child in group.Items.OfType<FrameworkElement>().ToList())
                    Detach(child, contentPanes, splitPanes);
                group.Items.Clear();
            }
            else if (pane is ContentPane)
            {
                contentPanes[pane.Name] = (ContentPane)pane;
            }
        }

        private static FrameworkElement LoadPane(XElement element, Dictionary<string, ContentPane> contentPanes, Dictionary<string, SplitPane> splitPanes)
        {
            var name = (string)element.Attribute("name") ?? string.Empty;
            FrameworkElement pane;
            switch (element.Name.LocalName)
            {
                case "splitPane":
                    SplitPane split;
                    if (!splitPanes.TryGetValue(name, out split))
                        split = new SplitPane { Name = name };
                    splitPanes.Remove(name);
                    foreach (var child in element.Elements().Select(e => LoadPane(e, contentPanes, splitPanes)).Where(p => p != null))
                        split.Panes.Add(child);
                    pane = split;
                    break;
                case "tabGroup":
                    var group = new TabGroupPane { Name = name };
                    foreach (var child in element.Elements().Select(e => LoadPane(e, contentPanes, splitPanes)).Where(p => p != null))
                        group.Items.Add(child);
                    pane = group;
                    break;
                default:
                    ContentPane content;
                    if (!contentPanes.TryGetValue(name, out content))
                        return null;
                    contentPanes.Remove(name);
                    pane = content;
                    break;
            }

            var width = (double?)element.Attribute("width");
            var height = (double?)element.Attribute("height");
            if (width.HasValue)
                pane.Width = width.Value;
            if (height.HasValue)
                pane.Height = height.Value;
            return pane;
        }

        #endregion
    }
}
