/*
 * Draws the bullet graph's featured measure as either a bar or a thin marker. It sizes the element
 * and places it on a Canvas using values mapped through the graph's inner QuantitativeScale.
 * Invalidate, reached from Thickness changes, hands that inner scale to UpdatePosition.
 * UpdatePosition draws a bar from zero to Value when the scale range includes zero, and otherwise
 * a Thickness-wide marker centred on Value. When an Animation is set, a value change starts a
 * storyboard on the Value property, and IsAnimating sends later value changes straight to the base
 * handler until that animation completes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Infragistics.Controls.Charts.AutomationPeers;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.ComponentModel;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a featured measure
    /// </summary>
    public class FeaturedMeasure : GaugeBarMarkerBase
    {
        #region Members

        /// <summary>
        /// Set by StartAnimation and cleared by the Completed handler. While true, OnValueChanged
        /// passes value changes to the base handler instead of starting another storyboard.
        /// </summary>
        bool _isAnimating;
        /// <summary>
        /// Invalidate does nothing until this is assigned and the graph's InnerScale and
        /// RootElement both exist.
        /// </summary>
        XamBulletGraph _bulletGraph;

        #endregion Members

        #region Callbacks

        #region Thickness

        /// <summary>
        /// Identifies the <see cref="Thickness"/> property.
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty = DependencyProperty.Register("Thickness",
          typeof(double),
          typeof(FeaturedMeasure),
          new PropertyMetadata(10.0, OnThicknessChanged));

        /// <summary>
        /// Called when the value of the <see cref="Thickness"/> property has changed.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> on which the property changed value.</param>
        /// <param name="e">Event arguments for the DependencyPropertyChangedEvent </param>
        private static void OnThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FeaturedMeasure)d).OnThicknessChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="Thickness"/> property has changed.
        /// </summary>
        /// <param name="oldValue">The previous value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        private void OnThicknessChanged(double oldValue, double newValue)
        {
            // Repositions at once because Thickness sets the marker's width or height in
            // UpdatePositionSmallRect.
            this.Invalidate();
        }

        #endregion //Thickness

        #region Stroke

        /// <summary>
        /// Identifies the <see cref="Stroke"/> property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke",
          typeof(Brush),
          typeof(FeaturedMeasure),
          new PropertyMetadata((PropertyChangedCallback)null));

        #endregion //Stroke

        #region Animation

        /// <summary>
        /// Identifies the <see cref="Animation"/> property.
        /// </summary>
        public static readonly DependencyProperty AnimationProperty = DependencyProperty.Register("Animation",
          typeof(GaugeAnimation),
          typeof(FeaturedMeasure),
          new PropertyMetadata(null, OnAnimationChanged));

        private static void OnAnimationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FeaturedMeasure)d).OnAnimationChanged((GaugeAnimation)e.OldValue, (GaugeAnimation)e.NewValue);


        }

        /// <summary>
        /// Assigning an animation replays the fill from the scale's baseline (see
        /// AnimationFromValue) to the current Value. Assigning null, or assigning before the marker
        /// has a scale and a parent, starts nothing.
        /// </summary>
        private void OnAnimationChanged(GaugeAnimation oldValue, GaugeAnimation newValue)
        {
            if (Scale == null || this.Parent == null || newValue == null)
            {
                return;
            }
            var animation = this.GetDoubleAnimation();
            var storyboard = new Storyboard();
            this.StartAnimation(storyboard, animation);

            // Begins relative to this element and is not controllable. If StartAnimation skipped
            // an animation whose From equals To, the storyboard is empty.
            storyboard.Begin(this, null, false);
        }

        #endregion //Animation

        #endregion //Callbacks

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturedMeasure"/> class.
        /// </summary>
        public FeaturedMeasure()
        {
            this.DefaultStyleKey = typeof(FeaturedMeasure);
            // The marker covers 32% to 68% of the scale's range breadth, so a RangeBreadth of 50
            // gives a span from 16 to 34 across the scale.
            this.StartExtent = 0.32;
            this.EndExtent = 0.68;
        }

        #endregion //Constructor

        #region Public Properties

        #region Visual Properties

        #region Thickness

        /// <summary>
        /// Gets or sets the visible thickness of the featured measure.
        /// </summary>
        public double Thickness
        {
            get
            {
                return (double)this.GetValue(ThicknessProperty);
            }
            set
            {
                this.SetValue(ThicknessProperty, value);
            }
        }
        #endregion Thickness

        #region Stroke

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that paints the outlines of the marker
        /// </summary>
        public Brush Stroke
        {
            get
            {
                return (Brush)this.GetValue(StrokeProperty);
            }
            set
            {
                this.SetValue(StrokeProperty, value);
            }
        }
        #endregion //Stroke

        #endregion //Visual Properties


        #region Animation

        /// <summary>
        /// Gets or sets the <see cref="GaugeAnimation"/> used for animating the value of the marker when the value changes.
        /// </summary>
        /// <remarks>
        /// <para class="body">If this property is null, the value will not be animated.</para>
        /// </remarks>
        public GaugeAnimation Animation
        {
            get
            {
                return (GaugeAnimation)this.GetValue(AnimationProperty);
            }
            set
            {
                this.SetValue(AnimationProperty, value);
            }
        }
        #endregion //Animation

        #region Size Overrides

        /// <summary>
        /// Gets or sets the width of the marker.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new double Width
        {
            // Hidden from editor browsing because UpdatePositionBar and UpdatePositionSmallRect
            // assign the size themselves, replacing any value set here the next time the marker is
            // positioned.
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// Gets or sets the height of the marker.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new double Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        #endregion Size Overrides

        #endregion Public Properties

        #region Internal Properties

        internal bool IsAnimating
        {
            get { return this._isAnimating; }
            set { this._isAnimating = value; }
        }

        /// <summary>
        /// Returns the baseline the fill animates from, which is the scale value nearest zero. A
        /// range of -10..50 gives 0, 20..100 gives ScaleStart 20, and -50..-10 gives ScaleEnd -10.
        /// </summary>
        internal double AnimationFromValue
        {
            get
            {
                if (Scale.ScaleStart <= 0 && Scale.ScaleEnd >= 0)
                {
                    return 0;
                }
                else if (Scale.ScaleStart >= 0)
                {
                    return Scale.ScaleStart;
                }
                return Scale.ScaleEnd;
            }
        }

        #endregion //Internal Properties

        #region Overrides

        /// <summary>
        /// Called when the value of the <see cref="GaugeIndicatorBase.Value"/> property has changed.
        /// </summary>
        /// <param name="oldValue">The previous value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // Without a QuantitativeScale or a parent the change is ignored, and the base handler
            // is not called either.
            var scale = this.Scale as QuantitativeScale;

            if (scale == null || this.Parent == null)
            {
                return;
            }

            // While a storyboard is running, IsAnimating is already true, so further value changes
            // reposition through the base handler instead of starting nested animations.
            if (this.Animation == null || this.IsAnimating)
            {
                base.OnValueChanged(oldValue, newValue);
                return;
            }

            var animation = GetDoubleAnimation();

            var storyboard = new Storyboard();

            // Animates from the previous value to the new one, not from the baseline that
            // OnAnimationChanged uses.
            StartAnimation(storyboard, animation, oldValue, newValue);

            storyboard.Begin();
        }

        #endregion //Overrides

        #region Internal Methods

        internal void StartAnimation(Storyboard storyboard, DoubleAnimation doubleAnimation)
        {
            // Equal endpoints leave nothing to animate, so the storyboard stays empty and
            // IsAnimating stays false.
            if (doubleAnimation.From == doubleAnimation.To)
            {
                return;
            }

            storyboard.Children.Add(doubleAnimation);
            Storyboard.SetTarget(doubleAnimation, this);
            // Targets this marker's Value dependency property, so the animation changes the
            // marker's value itself rather than a visual transform.
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Value"));

            this.IsAnimating = true;
            // A handler is attached to each new animation. Completion clears IsAnimating so the
            // next value change can start a fresh storyboard.
            doubleAnimation.Completed += new EventHandler(DoubleAnimation_Completed);
        }

        void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            this.IsAnimating = false;
        }

        /// <summary>
        /// Overwrites the From and To that GetDoubleAnimation set, then defers to the two-argument
        /// overload for the equality check and wiring.
        /// </summary>
        internal void StartAnimation(Storyboard storyboard, DoubleAnimation doubleAnimation, double from, double to)
        {
            doubleAnimation.From = from;
            doubleAnimation.To = to;

            this.StartAnimation(storyboard, doubleAnimation);
        }

        /// <summary>
        /// Returns null when Animation is unset. Otherwise it returns a fresh animation from the
        /// GaugeAnimation, preset to run from AnimationFromValue to the current Value.
        /// </summary>
        internal DoubleAnimation GetDoubleAnimation()
        {
            var animation = this.Animation;

            if (animation == null)
            {
                return null;
            }

            var da = animation.CreateDoubleAnimation();

            da.From = this.AnimationFromValue;
            da.To = this.Value;

            return da;
        }

        #endregion Internal Methods

        #region Internal Properties

        internal XamBulletGraph BulletGraph
        {
            get
            {
                return this._bulletGraph;
            }
            set
            {
                this._bulletGraph = value;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called to invalidate the current template and possibly see any changed DependencyProperty values
        /// </summary>
        internal override void Invalidate()
        {
            // Positioning needs the bullet graph's inner scale and root element, so calls made
            // before they exist are dropped silently.
            if (this.BulletGraph == null ||
                this.BulletGraph.InnerScale == null ||
                this.BulletGraph.RootElement == null)
            {
                return;
            }

            this.UpdatePosition(BulletGraph.InnerScale);
        }

        /// <summary>
        /// Positions the marker inside its scale.
        /// </summary>
        /// <param name="gaugeScale"></param>
        internal override void UpdatePosition(GaugeScaleBase gaugeScale)
        {
            // The bar form is used when the range includes zero, so the bar can grow from zero.
            // Otherwise a Thickness-wide marker is drawn at Value. A scale of -50..50 picks the
            // bar and 20..100 picks the marker.
            var scale = gaugeScale as QuantitativeScale;

            if (scale.ScaleStart <= 0 && scale.ScaleEnd >= 0)
            {
                UpdatePositionBar(scale);
            }
            else
            {
                UpdatePositionSmallRect(scale);
            }


        }

        #endregion //Protected Methods

        #region Public Methods

        #region OnCreateAutomationPeer

 
		/// <summary>
		/// Returns <see cref="AutomationPeer"/> for <see cref="FeaturedMeasure"/> class. 
		/// </summary>
		/// <returns>A <see cref="FeaturedMeasureAutomationPeer"/></returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new FeaturedMeasureAutomationPeer(this);
        }
        #endregion

        #endregion //Public Methods

        #region Private Methods

        /// <summary>
        /// Draws a bar along the scale from the pixel location of zero to that of Value, across the
        /// StartExtent-to-EndExtent band of the range breadth.
        /// </summary>
        private void UpdatePositionBar(QuantitativeScale scale)
        {
            double valueToDisplay = this.Value;

            // Clamping keeps the bar inside the scale, but the sign tests below still use the
            // unclamped Value.
            if (valueToDisplay > scale.ScaleEnd)
            {
                valueToDisplay = scale.ScaleEnd;
            }
            else if (valueToDisplay < scale.ScaleStart)
            {
                valueToDisplay = scale.ScaleStart;
            }

            double valueLoc = scale.Map(valueToDisplay);
            // Extents are clamped to 0..1 so the band stays within the range breadth, and an
            // EndExtent below StartExtent yields zero breadth.
            double clampedStart = Math.Max(0, Math.Min(this.StartExtent, 1));
            double clampedEnd = Math.Max(0, Math.Min(this.EndExtent, 1));
            double fullRangeStart = scale.RangeBreadth * clampedStart;
            double fullRangeEnd = scale.RangeBreadth * clampedEnd;
            double fullRangeBreadth = Math.Max(0, fullRangeEnd - fullRangeStart);
            // maxSize holds the pixel location of the bar's fixed end, the baseline.
            double maxSize;
            if (scale.ScaleStart > 0)
            {
                maxSize = scale.Map(scale.ScaleStart);
            }
            else
            {
                maxSize = scale.Map(0);
            }
            // With Length 200 on a horizontal, unreversed -50..50 scale, zero maps to 100 and a
            // value of 25 maps to 150, giving a bar 50 wide.
            double size = Math.Abs(valueLoc - maxSize);
            if (scale.Orientation == Orientation.Horizontal)
            {
                base.Width = size;
                Canvas.SetTop(this, fullRangeStart);

                // A negative value or a reversed scale puts the bar on the lower-coordinate side
                // of the baseline, so the left edge moves back by the bar's size; both together
                // cancel out. In the example above, -25 maps to 50 and the bar's left edge is 100
                // - 50 = 50.
                if (scale.IsReversed ^ (this.Value < 0))
                {
                    maxSize = maxSize - size;
                }

                Canvas.SetLeft(this, maxSize);
                this.Height = fullRangeBreadth;
            }
            else
            {
                this.Height = size;
                base.Width = fullRangeBreadth;
                // Vertical bands are shifted across by the part of Breadth not used by
                // RangeBreadth.
                double offset = scale.Breadth - scale.RangeBreadth;
                Canvas.SetLeft(this, fullRangeStart + offset);

                // Unreversed vertical scales map larger values higher up. A positive value's
                // location is therefore the bar's top, while a negative value's top is its
                // location minus size, which lands on the baseline.
                if (scale.IsReversed ^ (this.Value < 0))
                {
                    valueLoc = valueLoc - size;
                }

                Canvas.SetTop(this, valueLoc);
            }
        }

        /// <summary>
        /// Used when zero is outside the scale range. It draws a Thickness-wide marker centred on
        /// Value across the extents band.
        /// </summary>
        private void UpdatePositionSmallRect(QuantitativeScale scale)
        {
            double valueToDisplay = this.Value;

            // A value off the scale collapses the marker to zero width at the canvas origin
            // instead of clamping it to an end.
            if (valueToDisplay < scale.ScaleStart || valueToDisplay > scale.ScaleEnd)
            {
                Canvas.SetLeft(this, 0);
                Canvas.SetTop(this, 0);
                base.Width = 0;
                return;
            }

            double valueLoc = scale.Map(valueToDisplay);
            double clampedStart = Math.Max(0, Math.Min(this.StartExtent, 1));
            double clampedEnd = Math.Max(0, Math.Min(this.EndExtent, 1));
            double fullRangeStart = scale.RangeBreadth * clampedStart;
            double fullRangeEnd = scale.RangeBreadth * clampedEnd;
            double fullRangeBreadth = Math.Max(0, fullRangeEnd - fullRangeStart);

            if (scale.Orientation == Orientation.Horizontal)
            {
                base.Width = this.Thickness;
                this.Height = fullRangeBreadth;
                // Centres the marker on the value, so Thickness 10 at location 120 gives a left
                // edge of 115.
                Canvas.SetLeft(this, valueLoc - (this.Width / 2));
                Canvas.SetTop(this, fullRangeStart);
            }
            else
            {
                this.Height = this.Thickness;
                base.Width = fullRangeBreadth;
                double offset = scale.Breadth - scale.RangeBreadth;
                Canvas.SetLeft(this, fullRangeStart + offset);
                // Vertical markers centre on the value the same way, using Height, which was just
                // set to Thickness.
                Canvas.SetTop(this, valueLoc - (this.Height / 2));
            }
        }

        #endregion //Private Methods
    }
}
