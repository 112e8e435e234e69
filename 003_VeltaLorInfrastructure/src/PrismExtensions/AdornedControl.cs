using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// Content control that can lay AdornerContent over its content, in the adorner layer,
    /// while IsAdornerVisible is true.
    /// </summary>
    public class AdornedControl : ContentControl
    {
        public static readonly DependencyProperty IsAdornerVisibleProperty =
            DependencyProperty.Register("IsAdornerVisible", typeof(bool), typeof(AdornedControl),
                new FrameworkPropertyMetadata(false, (d, e) => ((AdornedControl)d).UpdateAdorner()));

        public static readonly DependencyProperty AdornerContentProperty =
            DependencyProperty.Register("AdornerContent", typeof(FrameworkElement), typeof(AdornedControl),
                new FrameworkPropertyMetadata(null, (d, e) => ((AdornedControl)d).ResetAdorner()));

        private ElementAdorner _adorner;

        public AdornedControl()
        {
            Loaded += (s, e) => UpdateAdorner();
            Unloaded += (s, e) => RemoveAdorner();
        }

        public bool IsAdornerVisible
        {
            get { return (bool)GetValue(IsAdornerVisibleProperty); }
            set { SetValue(IsAdornerVisibleProperty, value); }
        }

        public FrameworkElement AdornerContent
        {
            get { return (FrameworkElement)GetValue(AdornerContentProperty); }
            set { SetValue(AdornerContentProperty, value); }
        }

        public void ShowAdorner()
        {
            IsAdornerVisible = true;
        }

        public void HideAdorner()
        {
            IsAdornerVisible = false;
        }

        private void ResetAdorner()
        {
            RemoveAdorner();
            UpdateAdorner();
        }

        private void UpdateAdorner()
        {
            if (!IsAdornerVisible || AdornerContent == null)
            {
                RemoveAdorner();
                return;
            }
            if (_adorner != null)
                return;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer == null)
                return;
            _adorner = new ElementAdorner(this, AdornerContent);
            layer.Add(_adorner);
        }

        private void RemoveAdorner()
        {
            if (_adorner == null)
                return;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
                layer.Remove(_adorner);
            _adorner.Detach();
            _adorner = null;
        }

        /// <summary>
        /// Adorner that shows one element sized to the adorned control.
        /// </summary>
        private class ElementAdorner : Adorner
        {
            private FrameworkElement _child;

            public ElementAdorner(UIElement adornedElement, FrameworkElement child)
                : base(adornedElement)
            {
                _child = child;
                AddLogicalChild(child);
                AddVisualChild(child);
            }

            public void Detach()
            {
                RemoveVisualChild(_child);
                RemoveLogicalChild(_child);
                _child = null;
            }

            protected override int VisualChildrenCount
            {
                get { return _child == null ? 0 : 1; }
            }

            protected override Visual GetVisualChild(int index)
            {
                return _child;
            }

            protected override Size MeasureOverride(Size constraint)
            {
                _child.Measure(AdornedElement.RenderSize);
                return AdornedElement.RenderSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _child.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
