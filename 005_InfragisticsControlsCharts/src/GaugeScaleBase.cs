using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Serves as the base class for all Chart Gauge Scale controls.
    /// </summary>
    [DesignTimeVisible(false)]
    public abstract class GaugeScaleBase : FrameworkElement
    {


        #region Members

        #region Private Members

        double _scaleStart;
        double _scaleEnd;
        bool _addingToParent;

        Grid _rootElement;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GaugeScaleBase"/> class.
        /// </summary>
        protected GaugeScaleBase()
        {
            this.RootElement = new Grid();
        }

        #endregion //Constructor

        #region Dependency properties

        #region Orientation

        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.  
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
                    "Orientation",
                    typeof(System.Windows.Controls.Orientation),
                    typeof(GaugeScaleBase),
                    new PropertyMetadata(Orientation.Horizontal, OnOrientationChanged));

        private static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GaugeScaleBase)d).OnOrientationChanged((Orientation)e.OldValue, (Orientation)e.NewValue);
        }

        /// <summary>
        /// Called when the orientation changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnOrientationChanged(Orientation oldValue, Orientation newValue)
        {
        }


        #endregion //Orientation

        #region IsReversed

        /// <summary>
        /// Identifies the <see cref="IsReversed"/> dependency property.  
        /// </summary>
        public static readonly DependencyProperty IsReversedProperty = DependencyProperty.Register(
            "IsReversed",
                    typeof(bool),
                    typeof(GaugeScaleBase),
                    new PropertyMetadata(false, OnIsReversedChanged));

        private static void OnIsReversedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GaugeScaleBase)d).OnIsReversedChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="IsReversed"/> property has changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnIsReversedChanged(bool oldValue, bool newValue)
        {
        }

        #endregion //IsReversed

        #region Interval

        /// <summary>
        /// Identifies the <see cref="Interval"/> dependency property.  
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register(
            "Interval",
                    typeof(double),
                    typeof(GaugeScaleBase),
                    new PropertyMetadata(0.0, OnIntervalChanged));

        private static void OnIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GaugeScaleBase)d).OnIntervalChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="Interval"/> property has changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param> 
        protected virtual void OnIntervalChanged(double oldValue, double newValue)
        {

        }

        #endregion //Interval

        #endregion

        #region Virtual Dependency Properties

        #region Orientation

        /// <summary>
        /// Gets or sets a value indicating whether the scale is horizontal or vertical.
        /// </summary>
        /// <value>A value from the <see cref="Orientation"/> enumerator.</value>
        /// <remarks>
        /// This remains a dependency property as it is settable from both the XamLinearGauge
        /// as well as individual bullet graphs.</remarks>
        public Orientation Orientation
        {
            get
            {
                return (Orientation)this.GetValue(OrientationProperty);
            }
            set
            {
                this.SetValue(OrientationProperty, value);
            }
        }
        #endregion //Orientation

        #region IsReversed

        /// <summary>
        /// Gets or sets a boolean value that determines whether the scale is reversed.
        /// </summary>
        /// <remarks>
        /// This remains a dependency property as it is settable from both the XamLinearGauge
        /// as well as individual bullet graphs.</remarks>
        public bool IsReversed
        {
            get
            {
                return (bool)this.GetValue(IsReversedProperty);
            }
            set
            {
                this.SetValue(IsReversedProperty, value);
            }
        }
        #endregion //IsReversed

        #region Interval

        /// <summary>
        /// Gets or sets the interval at which labels will be placed.
        /// </summary>
        /// <remarks>
        /// This remains a dependency property as it is settable from both the XamLinearGauge
        /// as well as individual bullet graphs.</remarks>
        public double Interval
        {
            get
            {
                return (double)this.GetValue(IntervalProperty);
            }
            set
            {
                this.SetValue(IntervalProperty, value);
            }
        }

        /// <summary>
        /// Gets the actual value used as the interval.
        /// </summary>
        /// <value>This may be different from the <see cref="Interval"/> as some inheritors may provide a default value.</value>
        public virtual double ActualInterval
        {
            get
            {
                return Interval;
            }
        }
        #endregion //Interval

        #endregion

        #region Internal Properties

        internal double ScaleStart
        {
            get { return this._scaleStart; }
            set { this._scaleStart = value; }
        }

        internal double ScaleEnd
        {
            get { return this._scaleEnd; }
            set { this._scaleEnd = value; }
        }

        internal double Length { get; set; }
        internal double Breadth { get; set; }

        internal bool AddingToParent
        {
            get { return _addingToParent; }
            set { _addingToParent = value; }
        }

        /// <summary>
        /// Gets the main <see cref="Grid"/> used for rendering all visuals of the scale.  This property can
        /// not be set on any inheriting classes. This Grid is positioned inside the <see cref="ScalesContainer"/>
        /// </summary>
        public virtual Grid RootElement
        {
            get
            {
                return _rootElement;
            }
            protected set
            {
                _rootElement = value;
            }
        }
        #endregion //Internal Properties

        #region Public Methods

        /// <summary>
        /// Adds this scale to the specified container.
        /// </summary>
        /// <param name="scalesContainer">The scales container.</param>
        public virtual void Draw(Grid scalesContainer)
        {
            if (this.RootElement.Parent is Grid)
            {
                ((Grid)this.RootElement.Parent).Children.Remove(this.RootElement);
            }
            scalesContainer.Children.Add(this.RootElement);
            this.PopulateRootElement();
        }
        internal bool IsInRange(double value)
        {
            return value >= ScaleStart && value <= ScaleEnd;
        }

        internal virtual void PopulateRootElement()
        {
            
        }

        #region Protected Methods

        /// <summary>
        /// Reevaluates the templates of the scale elements.
        /// </summary>
        protected virtual void InvalidateElements()
        {
        }

        #endregion //Protected Methods

        #region Map

        /// <summary>
        /// Performs custom translation into a position relative to the current scale.
        /// </summary>
        /// <value>The distance along the axis representing the specified display value.</value>
        public virtual double Map(double value)
        {
            if (double.IsNaN(value))
            {
                return 0;
            }

            if (value > this.ScaleEnd)
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    if (!this.IsReversed)
                    {
                        return this.Length;
                    }
                    return 0;
                }
                else
                {
                    if (!this.IsReversed)
                    {
                        return 0;
                    }
                    return this.Length;
                }
            }

            if (value < this.ScaleStart)
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    if (!this.IsReversed)
                    {
                        return 0;
                    }
                    return this.Length;
                }
                else
                {
                    if (!this.IsReversed)
                    {
                        return this.Length;
                    }
                    return 0;
                }
            }

            double range = this.ScaleEnd - this.ScaleStart;

            // If user set the scales equal..
            if (range == 0)
            {
                // Just draw it to the middle
                return this.Length / 2;
            }

            double loc = (this.Length) * (value - this.ScaleStart) / range;

            if (loc < 0)
            {
                return 0;
            }

            if (this.Orientation == Orientation.Horizontal)
            {
                if (this.IsReversed) 
                {
                    return this.Length - loc;
                }
                return loc;
            }
            else
            {
                if (this.IsReversed)
                {
                    return loc;
                }
                return this.Length - loc;
            }
        }

        #endregion // Map

        #region MapInverse

        /// <summary>
        /// Performs the inverse numerical translation that Map performs.
        /// </summary>
        /// <param name="point">A value located in pixel coordinates.</param>
        /// <returns>A viewable value (in units of the axis) corresponding to even spacing.</returns>
        public virtual double MapInverse(Point point)
        {
            if (this.Orientation == Orientation.Horizontal)
            {
                return this.MapInverse(point.X);
            }
            return this.MapInverse(point.Y);
        }

        public virtual double MapInverse(double loc)
        {
            double range = this.ScaleEnd - this.ScaleStart;

            if (this.IsReversed)
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    loc = (this.Length) - loc;
                }
            }
            else if (this.Orientation == Orientation.Vertical)
            {
                loc = (this.Length) - loc;
            }

            return this.ScaleStart + (loc * range / (this.Length));
        }

        #endregion // MapInverse

        #endregion //Public Methods

        #region Private Methods

        #region Utility methods

        internal static void ScaleLoop(double interval, double postInitial, double preTerminal, double scaleStart, double scaleEnd, double actualInterval, Action<double> action)
        {
            decimal dInterval;

            if (!double.IsNaN(interval) && interval != 0)
            {
                dInterval = Convert.ToDecimal(interval);
            }
            else
            {
                //remember that actualInterval may be different from Interval, as some gauges
                //may provide a default value for the Interval.
                dInterval = Convert.ToDecimal(actualInterval);
            }

            var loopStart = Convert.ToDecimal(scaleStart + postInitial);
            var loopEnd = Convert.ToDecimal(scaleEnd - preTerminal);

            bool isForward = (loopStart <= loopEnd);

            if ((isForward && dInterval <= 0) || (!isForward && dInterval >= 0))
            {
                return;
            }

            decimal mark = loopStart;
            while(isForward ? mark <= loopEnd : mark >= loopEnd)
            {
                action.Invoke(Convert.ToDouble(mark));
                mark = mark + dInterval;
            }

        }

        internal void ScaleLoop(double interval, double postInitial, double preTerminal, Action<double> action)
        {
            ScaleLoop(interval, postInitial, preTerminal, this.ScaleStart, this.ScaleEnd, this.ActualInterval, action);
        }

        #endregion //Utility methods

        #endregion //Private Methods

        internal bool IsValidScale
        {
            get { return this.ScaleEnd > this.ScaleStart; }
        }
    }
}
