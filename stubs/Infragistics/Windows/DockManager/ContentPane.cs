// Stand-in for the Infragistics WPF control Infragistics.Windows.DockManager.ContentPane, written for this project from its callers.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// What closing a content pane does: hide it, or take it out of the pane that holds it and
    /// let go of its content.
    /// </summary>
    public enum PaneCloseAction
    {
        HidePane,
        RemovePane
    }

    /// <summary>
    /// A pane showing one view under its header, with a close button, placed in a SplitPane or a
    /// TabGroupPane.
    /// </summary>
    public class ContentPane : HeaderedContentControl
    {
        public static readonly DependencyProperty CloseActionProperty = DependencyProperty.Register(
            "CloseAction", typeof(PaneCloseAction), typeof(ContentPane), new PropertyMetadata(PaneCloseAction.HidePane));

        static ContentPane()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentPane), new FrameworkPropertyMetadata(typeof(ContentPane)));
        }

        public PaneCloseAction CloseAction
        {
            get { return (PaneCloseAction)GetValue(CloseActionProperty); }
            set { SetValue(CloseActionProperty, value); }
        }

        /// <summary>
        /// Raised once the pane is closed, hidden or removed as CloseAction says.
        /// </summary>
        public event EventHandler Closed;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var closeButton = GetTemplateChild("PART_CloseButton") as ButtonBase;
            if (closeButton != null)
                closeButton.Click += (sender, e) => Close();
        }

        private void Close()
        {
            if (CloseAction == PaneCloseAction.RemovePane)
            {
                // The nearest split pane or tab group holding this pane.
                for (DependencyObject parent = VisualTreeHelper.GetParent(this); parent != null; parent = VisualTreeHelper.GetParent(parent))
                {
                    var split = parent as SplitPane;
                    if (split != null && split.Panes.Remove(this))
                        break;
                    var group = parent as TabGroupPane;
                    if (group != null && group.Items.Contains(this))
                    {
                        group.Items.Remove(this);
                        break;
                    }
                }
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }

            if (Closed != null)
                Closed(this, EventArgs.Empty);
            if (CloseAction == PaneCloseAction.RemovePane)
                Content = null;
        }
    }
}
