using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    internal class LabelPanel : Panel
    {
        #region Constants

        const int offset = 2;

        #endregion Constants

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LabelPanel"/> class.
        /// </summary>
        public LabelPanel()
        {
        }

        #endregion Constructor

        #region Internal Properties

        #region  Scale

        /// <summary>
        /// Gets or sets the underlying QuantitativeScale.
        /// </summary>
        /// <value>The scale.</value>
        internal QuantitativeScale Scale
        {
            get;
            set;
        }

        #endregion  //Scale

        private double MaxBreadth
        {
            get;
            set;
        }
        #endregion Internal Properties

        #region Overrides

        /// <summary>
        /// Override of <see cref="FrameworkElement.MeasureOverride"/> method.
        /// </summary>
        /// <param name="availableSize">Size of the available.</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.Scale == null)
            {
                return base.MeasureOverride(availableSize);
            }

            this.MaxBreadth = 0.0;

            foreach (Label label in this.Children)
            {
                label.Measure(availableSize);

                if (this.Scale.Orientation == Orientation.Horizontal)
                {
                    if (MaxBreadth < label.DesiredSize.Height)
                    {
                        MaxBreadth = label.DesiredSize.Height;
                    }
                }
                else
                {
                    if (MaxBreadth < label.DesiredSize.Width)
                    {
                        MaxBreadth = label.DesiredSize.Width;
                    }
                }
            }

            if (this.Scale.Orientation == Orientation.Horizontal)
            {
                availableSize.Height = MaxBreadth;

                if (double.IsInfinity(availableSize.Width))
                {
                    availableSize.Width = 0;
                }
            }
            else
            {
                MaxBreadth += offset;
                availableSize.Width = MaxBreadth;

                if (double.IsInfinity(availableSize.Height))
                {
                    availableSize.Height = 0;
                }
            }

            base.MeasureOverride(availableSize);

            return availableSize;
        }

        /// <summary>
        /// Override of <see cref="FrameworkElement.ArrangeOverride"/> method.
        /// </summary>
        /// <param name="finalSize">Size of the final.</param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.Scale == null)
            {
                return base.ArrangeOverride(finalSize);
            }

            foreach (Label label in this.Children)
            {
                var desiredSize = label.DesiredSize;

                if (this.Scale.Orientation == Orientation.Horizontal)
                {
                    //Position of the label is relative to the scale
                    double left = this.Scale.Map(label.Value) - desiredSize.Width / 2;
                    //Calculate rect using label's location and size
                    Rect rect = new Rect(new Point(left, 0), desiredSize);

                    label.Arrange(rect);
                }
                else
                {
                    //Position of the label is relative to the scale
                    double top = this.Scale.Map(label.Value) - desiredSize.Height / 2;
                    //Label is rendered inside the LabelPanel with the tick mark, and we need to change that location
                    double left = MaxBreadth - desiredSize.Width - offset;
                    //Calculate rect using the label's location and size

                    Rect rect = new Rect(new Point(left, top), desiredSize);

                    label.Arrange(rect);
                }
            }

            //Update the finalSize after the arrange
            if (this.Scale.Orientation == Orientation.Horizontal)
            {
                finalSize.Height = MaxBreadth;
            }
            else
            {
                finalSize.Width = MaxBreadth;
            }

            base.ArrangeOverride(finalSize);

            return finalSize;
        }

        #endregion Overrides
    }
}
