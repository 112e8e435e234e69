/*
 * Maps values between StartValue and EndValue onto angles between StartAngle and EndAngle, and
 * lays out a radial gauge's ranges, tick mark groups, label groups and needles inside one Grid.
 * Assigning or changing any of the four collections rewires CollectionChanged handlers and sets
 * each item's Scale to this scale; label groups also have their LabelAdding event forwarded. Draw
 * puts the Grid into a container and rebuilds its children in ZIndex order, giving each needle its
 * own Canvas and a translate-then-rotate transform pair. The Grid's width sets Radius for needle
 * placement and MapInverse, and bound or Interval changes redraw every element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents an axis of the XamRadialGauge.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class RadialGaugeScale : FrameworkElement
	{
		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the <see cref="RadialGaugeScale"/> class.
		/// </summary>
		public RadialGaugeScale()
        {
            // Assigning through the dependency-property setters runs the OnXChanged callbacks, so
            // each empty collection is already subscribed to HandleCollectionChanged. RadialGauge
            // is still null here, so no arrange is requested.
            this.TickMarkGroups = new ObservableCollection<RadialGaugeTickMarkGroup>();
            this.Needles = new ObservableCollection<RadialGaugeNeedle>();
            this.LabelGroups = new ObservableCollection<RadialGaugeLabelGroup>();
            this.Ranges = new ObservableCollection<RadialGaugeRange>();

            this.RootElement = new Grid();
            // Every width change of the root Grid recomputes Radius and repositions needles.
            // Radius stays 0 until the first size change.
            this.RootElement.SizeChanged += new SizeChangedEventHandler(RootElement_SizeChanged);

            // Keyed by needle and refilled on each PopulateRootElement. PositionNeedle and
            // RefreshNeedle do nothing for a needle that has no entry, so needles are only placed
            // after the root has been populated.
            this.NeedleRotates = new Dictionary<RadialGaugeNeedle, RotateTransform>();
            this.NeedleTranslates = new Dictionary<RadialGaugeNeedle, TranslateTransform>();
        }
		#endregion

        #region Public Methods
        /// <summary>
        /// Invoked when the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the collection of needles.
        /// </summary>
        public ObservableCollection<RadialGaugeNeedle> Needles
        {
            get { return (ObservableCollection<RadialGaugeNeedle>)GetValue(NeedlesProperty); }
            set { SetValue(NeedlesProperty, value); }
        }

        public static readonly DependencyProperty NeedlesProperty =
            DependencyProperty.Register("Needles", 
            typeof(ObservableCollection<RadialGaugeNeedle>), typeof(RadialGaugeScale), 
            new PropertyMetadata(null, OnNeedlesChanged));

        /// <summary>
        /// Static dependency-property callback that forwards the old and new collections to the
        /// instance overload below.
        /// </summary>
        private static void OnNeedlesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialGaugeScale)d).OnNeedlesChanged((ObservableCollection<RadialGaugeNeedle>)e.OldValue, (ObservableCollection<RadialGaugeNeedle>)e.NewValue);
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one and asks
        /// the owning gauge, if attached, to rearrange. An empty or null new value still triggers
        /// the arrange.
        /// </summary>
        private void OnNeedlesChanged(ObservableCollection<RadialGaugeNeedle> oldValue, ObservableCollection<RadialGaugeNeedle> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += HandleCollectionChanged;
                // Items placed in a collection before it was assigned raise no Add event, so they
                // get their Scale and handlers here.
                SetNewItemsSettings(newValue);
            }

            if (this.RadialGauge != null)
            {
                this.RadialGauge.ArrangeElements();
            }
        }

 
        /// <summary>
        /// Gets or sets a collection of tick mark groups.
        /// </summary>
        public ObservableCollection<RadialGaugeTickMarkGroup> TickMarkGroups
        {
            get { return (ObservableCollection<RadialGaugeTickMarkGroup>)GetValue(TickMarkGroupsProperty); }
            set { SetValue(TickMarkGroupsProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TickMarkGroups"/> dependency property.
        /// </summary>
        /// <seealso cref="TickMarkGroups"/>
        public static readonly DependencyProperty TickMarkGroupsProperty =
            DependencyProperty.Register("TickMarkGroups",
			typeof(ObservableCollection<RadialGaugeTickMarkGroup>), typeof(RadialGaugeScale),
            new PropertyMetadata(null, OnTickMarkGroupsChanged));

        /// <summary>
        /// Static callback that forwards to the instance handler, the same pattern used for
        /// Needles.
        /// </summary>
        private static void OnTickMarkGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialGaugeScale)d).OnTickMarkGroupsChanged((ObservableCollection<RadialGaugeTickMarkGroup>)e.OldValue, (ObservableCollection<RadialGaugeTickMarkGroup>)e.NewValue);
        }

        /// <summary>
        /// Same rewiring as for Needles: unsubscribe the old collection, subscribe the new one and
        /// set Scale on its items, then rearrange the gauge if there is one.
        /// </summary>
        private void OnTickMarkGroupsChanged(ObservableCollection<RadialGaugeTickMarkGroup> oldValue, ObservableCollection<RadialGaugeTickMarkGroup> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += HandleCollectionChanged;
                SetNewItemsSettings(newValue);
            }
 
            if (this.RadialGauge != null)
            {
                this.RadialGauge.ArrangeElements();
            }
        }


        /// <summary>
        /// Gets or sets a collection of label groups.
        /// </summary>
        public ObservableCollection<RadialGaugeLabelGroup> LabelGroups
        {
            get { return (ObservableCollection<RadialGaugeLabelGroup>)GetValue(LabelGroupsProperty); }
            set { SetValue(LabelGroupsProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="LabelGroups"/> dependency property.
        /// </summary>
        /// <seealso cref="LabelGroups"/>
        public static readonly DependencyProperty LabelGroupsProperty =
			DependencyProperty.Register("LabelGroups", typeof(ObservableCollection<RadialGaugeLabelGroup>), typeof(RadialGaugeScale),
            new PropertyMetadata(null, OnLabelGroupsChanged));

        /// <summary>
        /// Static callback that forwards to the instance handler for label groups.
        /// </summary>
        private static void OnLabelGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialGaugeScale)d).OnLabelGroupsChanged((ObservableCollection<RadialGaugeLabelGroup>)e.OldValue, (ObservableCollection<RadialGaugeLabelGroup>)e.NewValue);
        }

        /// <summary>
        /// Unlike the other collections, label groups carry a per-item LabelAdding subscription.
        /// The old collection's items must be detached as well as the collection itself.
        /// </summary>
        private void OnLabelGroupsChanged(ObservableCollection<RadialGaugeLabelGroup> oldValue, ObservableCollection<RadialGaugeLabelGroup> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= HandleCollectionChanged;
                foreach (RadialGaugeLabelGroup oldLabelSet in oldValue)
                {
                    // Null entries are tolerated here because an ObservableCollection can hold
                    // nulls.
                    if (oldLabelSet != null)
                        oldLabelSet.LabelAdding -= labelSet_LabelAdding;
                }
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += HandleCollectionChanged;
                SetNewItemsSettings(newValue);
            }
            if (this.RadialGauge != null)
            {
                this.RadialGauge.ArrangeElements();
            }
        }

        /// <summary>
        /// Gets or sets a collection of ranges.
        /// </summary>
        public ObservableCollection<RadialGaugeRange> Ranges
        {
            get { return (ObservableCollection<RadialGaugeRange>)GetValue(RangesProperty); }
            set { SetValue(RangesProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Ranges"/> dependency property.
        /// </summary>
        /// <seealso cref="Ranges"/>
        public static readonly DependencyProperty RangesProperty =
			DependencyProperty.Register("Ranges", typeof(ObservableCollection<RadialGaugeRange>), typeof(RadialGaugeScale),
            new PropertyMetadata(null, OnRangesChanged));

        private static void OnRangesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialGaugeScale)d).OnRangesChanged((ObservableCollection<RadialGaugeRange>)e.OldValue, (ObservableCollection<RadialGaugeRange>)e.NewValue);
        }

        /// <summary>
        /// Ranges get the same rewiring, and SetNewItemsSettings assigns Scale to each
        /// RadialGaugeRange.
        /// </summary>
        private void OnRangesChanged(ObservableCollection<RadialGaugeRange> oldValue, ObservableCollection<RadialGaugeRange> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += HandleCollectionChanged;
                SetNewItemsSettings(newValue);
            }

            if (this.RadialGauge != null)
            {
                this.RadialGauge.ArrangeElements();
            }
        }
        #endregion

        #region Public Events

        #region LabelAdding
        /// <summary>
        /// Forwards a label group's LabelAdding with this scale as the sender. A group that is no
        /// longer in LabelGroups, or arrives while LabelGroups is null, is unsubscribed here on its
        /// first event and the event is dropped. This also cleans up after a Reset from
        /// ObservableCollection.Clear, which carries no OldItems.
        /// </summary>
        private void labelSet_LabelAdding(object sender, LabelAddingEventArgs e)
        {
            RadialGaugeLabelGroup senderSet = sender as RadialGaugeLabelGroup;
            if (senderSet != null && (this.LabelGroups == null || !this.LabelGroups.Contains(senderSet)))
            {
                senderSet.LabelAdding -= labelSet_LabelAdding;
                return;
            }
            if (LabelAdding != null)
            {
                this.LabelAdding(this, e);
            }
        }

        /// <summary>
        /// Fired when a label group of this scale is adding a label.
        /// </summary>
        internal event EventHandler<LabelAddingEventArgs> LabelAdding;
        #endregion

        #endregion

        #region Properties

        #region Radius
        /// <summary>
        /// Half the root Grid's width, set only in RootElement_SizeChanged. It serves both as the
        /// gauge centre's x and y and as the length that needle extents are multiplied by.
        /// </summary>
        private double Radius
        {
            get;
            set;
        }

        #endregion

        #region AddingToParent
        /// <summary>
        /// While true, InvalidateElements returns at once, so bound changes made during that time
        /// do not redraw anything.
        /// </summary>
        private bool _addingToParent;

        internal bool AddingToParent
        {
            get
            {
                return _addingToParent;
            }
            set
            {
                _addingToParent = value;
            }
        }
        #endregion

        #region IsValidScale
        /// <summary>
        /// EndValue must be strictly greater than StartValue. For example, 0 to 100 is valid, while
        /// 50 to 50 or 100 to 0 makes InvalidateElements skip all redrawing.
        /// </summary>
        internal bool IsValidScale
        {
            get { return this.EndValue > this.StartValue; }
        }
        #endregion

        #region OwningGauge
        private XamRadialGauge _radialGauge;

        /// <summary>
        /// Set from outside this class. While it is null, collection property changes skip
        /// ArrangeElements.
        /// </summary>
        internal XamRadialGauge RadialGauge
        {
            get { return _radialGauge; }
            set { _radialGauge = value; }
        }
        #endregion

        #region RootElement
        private Grid _RootElement;

        /// <summary>
        /// Returns the grid panel that contains the GaugeScale's 
        /// labels, ticks, and needles.
        /// </summary>
        public virtual Grid RootElement
        {
            get { return _RootElement; }
            private set
            {
                _RootElement = value;
            }
        }
        #endregion 

        #endregion

        #region Methods

        /// <summary>
        /// Returns early until Draw has placed the root in a parent. Collection edits before that
        /// only update handlers and Scale links.
        /// </summary>
        private void PopulateRootElement()
        {
            if (this.RootElement.Parent == null) return;

            // Needles sit inside per-needle Canvases, and a WPF element can have only one parent.
            // Emptying those canvases frees each needle so it can be added to a new Canvas below.
            foreach (UIElement e in this.RootElement.Children)
            {
                Canvas c = e as Canvas;
                if (c != null)
                {
                    c.Children.Clear();
                }
            }

            this.RootElement.Children.Clear();

            // Collects items in the fixed order ranges, tick mark groups, label groups, needles.
            // OrderBy is a stable sort, so items with equal ZIndex keep this order. Later children
            // in the Grid draw on top.
            List<IHaveZIndex> renderItems = new List<IHaveZIndex>();
            if (this.Ranges != null)
                foreach (RadialGaugeRange range in this.Ranges)
                    renderItems.Add(range);
            if (this.TickMarkGroups != null)
                foreach (RadialGaugeTickMarkGroup tickMarkSet in this.TickMarkGroups)
                    renderItems.Add(tickMarkSet);
            if (this.LabelGroups != null)
                foreach (RadialGaugeLabelGroup labelSet in this.LabelGroups)
                    renderItems.Add(labelSet);
            if (this.Needles != null)
                foreach (RadialGaugeNeedle needle in this.Needles)
                    renderItems.Add(needle);
            IOrderedEnumerable<IHaveZIndex> orderedRenderItems = renderItems.OrderBy(el => el.ZIndex);
            renderItems = new List<IHaveZIndex>(orderedRenderItems.ToArray<IHaveZIndex>());

            // Transforms are recreated on every populate. Entries for needles that have been
            // removed disappear here.
            this.NeedleRotates.Clear();
            this.NeedleTranslates.Clear();
            foreach (Object o in renderItems)
            {
                RadialGaugeNeedle needle = o as RadialGaugeNeedle;
                if (needle != null)
                {
                    // Each needle gets its own Canvas so that the Canvas.Left and Canvas.Top
                    // values set in PositionNeedle take effect inside the Grid.
                    Canvas canv = new Canvas();
                    this.RootElement.Children.Add(canv);

                    // Translate comes before rotate. The needle is first shifted so its
                    // RenderTransformOrigin point sits at its canvas position, then rotated about
                    // the pivot computed in PositionNeedle.
                    TransformGroup tg = new TransformGroup();

                    NeedleTranslates[needle] = new TranslateTransform();
                    NeedleRotates[needle] = new RotateTransform();

                    tg.Children.Add(NeedleTranslates[needle]);
                    tg.Children.Add(NeedleRotates[needle]);

                    needle.RenderTransform = tg;

                    canv.Children.Add(needle);

                    // Called now with whatever size the needle currently has, and again from
                    // SizeChanged once layout gives it a real size. Removing the handler before
                    // adding it keeps repeated populates from stacking duplicate subscriptions.
                    RefreshNeedle(needle);
                    needle.SizeChanged -= needle_SizeChanged;
                    needle.SizeChanged += new SizeChangedEventHandler(needle_SizeChanged);
                }
                else
                {
                    // Needles are tested first. Scale elements (label groups among them) and
                    // ranges are added straight to the Grid. An item that matches none of these
                    // types is not shown.
                    RadialGaugeScaleElement labelSet_axisSetting = o as RadialGaugeScaleElement;
                    if (labelSet_axisSetting != null)
                    {
                        this.RootElement.Children.Add(labelSet_axisSetting);
                    }
                    else
                    {
                        RadialGaugeRange range = o as RadialGaugeRange;
                        if (range != null)
                        {
                            this.RootElement.Children.Add(range);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the scale to a container.
        /// </summary>
        /// <param name="scalesContainer">The grid that receives the scale's root element.</param>
        public virtual void Draw(Grid scalesContainer)
        {
            // Detaches the root from a previous Grid first, because a WPF element cannot have two
            // parents. Draw can then be called again with a different container.
            Grid parent = this.RootElement.Parent as Grid;
            if (parent != null)
                parent.Children.Remove(this.RootElement);

            scalesContainer.Children.Add(this.RootElement);

            this.PopulateRootElement();
        }

        private Dictionary<RadialGaugeNeedle, RotateTransform> NeedleRotates { get; set; }
        private Dictionary<RadialGaugeNeedle, TranslateTransform> NeedleTranslates { get; set; }

        /// <summary>
        /// Runs whenever a needle's rendered size changes, for example after PositionNeedle sets
        /// its Width.
        /// </summary>
        private void needle_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RadialGaugeNeedle needle = sender as RadialGaugeNeedle;
            RefreshNeedle(needle); 
        }
        
        /// <summary>
        /// Shifts the needle so that its RenderTransformOrigin point lands on its canvas position,
        /// then repositions it. A y-origin of 0 is treated as the vertical middle. For example,
        /// with height 10 and origin (0.2, 0), Y becomes -5; with origin (0.2, 0.5), Y is also -5;
        /// with width 80, X becomes -16.
        /// </summary>
        private void RefreshNeedle(RadialGaugeNeedle needle)
        {
            if (this.NeedleTranslates.ContainsKey(needle))
            {
                Point point = needle.RenderTransformOrigin;

                if (point.Y != 0)
                {
                    this.NeedleTranslates[needle].Y = -needle.RenderSize.Height * needle.RenderTransformOrigin.Y;
                }
                else
                {
                    this.NeedleTranslates[needle].Y = -needle.RenderSize.Height / 2.0;
                }
                this.NeedleTranslates[needle].X = -needle.RenderSize.Width * needle.RenderTransformOrigin.X;
            }
            PositionNeedle(needle);
        }

        /// <summary>
        /// Rotates the needle to the angle Map gives for its Value. StartExtent and EndExtent are
        /// fractions of Radius measured from the centre. For example, Radius 100, StartExtent -0.1
        /// and EndExtent 0.8 give start 90 and end 180, so the needle's left edge is at 90, its top
        /// at 100, and its width is 90. Needles without a transform entry are skipped.
        /// </summary>
        internal void PositionNeedle(RadialGaugeNeedle needle)
        {
            if (!this.NeedleRotates.ContainsKey(needle)) return;

            double angle = this.Map(needle.Value);

            double start = Radius + Radius * needle.StartExtent;
            double end = Radius + Radius * needle.EndExtent;

            NeedleRotates[needle].Angle = angle;

            // Counter-rotates the background brush by -angle around its own centre, so a gradient
            // keeps its on-screen direction while the needle turns. The brush is first replaced by
            // BrushUtil.Duplicate's result rather than being modified as it was assigned.
            if (needle.InverseBrushRotation && needle.Background != null)
            {
                needle.Background = BrushUtil.Duplicate(needle.Background);
                needle.Background.RelativeTransform = new RotateTransform() { Angle = -angle, CenterY = 0.5, CenterX = 0.5 };
            }

            // The pivot is the gauge centre in the needle's coordinates: Radius - start along x,
            // shifted by the same width-times-origin amount the translate applies. For start 90,
            // Radius 100, ActualWidth 80 and origin x 0.2, this gives 10 - 16 = -6.
            NeedleRotates[needle].CenterX = Radius - start - needle.ActualWidth * needle.RenderTransformOrigin.X;
            NeedleRotates[needle].CenterY = -needle.ActualHeight * needle.RenderTransformOrigin.Y;

            Canvas.SetLeft(needle, start);

            Canvas.SetTop(needle, Radius);

            // Clamped at 0 so that an EndExtent below StartExtent cannot produce a negative width.
            // Changing Width can raise SizeChanged, which runs RefreshNeedle and this method
            // again.
            needle.Width = Math.Max(0, end - start);
            needle.InvalidateArrange();
        }

        
        /// <summary>
        /// Only the width is used, so Radius assumes a square area; a 300-wide root gives Radius
        /// 150. Ranges are only remeasured here, not repositioned.
        /// </summary>
        private void RootElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.Radius = e.NewSize.Width / 2;
            if(this.Needles != null)
                foreach (RadialGaugeNeedle needle in this.Needles)
                    this.PositionNeedle(needle);

            if (this.Ranges != null)
                foreach (RadialGaugeRange Range in this.Ranges)
                    Range.InvalidateMeasure();
        }

        /// <summary>
        /// Returns the angle on the gauge based on the value and current gauge settings.
        /// </summary>
        /// <param name="value">The value to map to an angle.</param>
        public virtual double Map(double value)
        {
            // A NaN value, such as an unset needle value, points at StartAngle.
            if (double.IsNaN(value)) return this.StartAngle;

            // Despite its name, this is the value span. A zero span maps every value to the middle
            // of the sweep.
            double minValue = this.EndValue - this.StartValue;
            double fullAngle = this.EndAngle - this.StartAngle;

            if (minValue == 0) return this.StartAngle + fullAngle / 2;
            else return this.StartAngle + fullAngle * (value - this.StartValue) / minValue; 
        }

        /// <summary>
        /// Returns the value based on the angle on the gauge based on the current gauge settings.
        /// </summary>
        /// <param name="point">The point to map to a value.</param>
        public virtual double MapInverse(Point point)
        {
            // The gauge centre is taken as (Radius, Radius). Because screen y points down, Atan2
            // yields angles that increase clockwise, the same direction RotateTransform uses.
            Point center = new Point(this.Radius, this.Radius);
            return this.MapInverse(MathUtil.Degrees(Math.Atan2(point.Y - center.Y, point.X - center.X)));
        }

        /// <summary>
        /// Returns the value based on the angle on the gauge based on the current gauge settings.
        /// </summary>
        /// <param name="angle">The gauge angle to map to a value.</param>
        public virtual double MapInverse(double angle)
        {
            // Both bounds are simplified. If the start is not below the end, 360 is added to the
            // end, so the sweep is always positive and deltaAngle is never zero. Equal angles
            // therefore mean a full turn.
            angle = GeometryUtil.SimplifyAngle(angle);
            double startAngle = GeometryUtil.SimplifyAngle(this.StartAngle);
            double endAngle = GeometryUtil.SimplifyAngle(this.EndAngle);
            if (startAngle >= endAngle) endAngle += 360;
            while (angle < startAngle) angle += 360;
            while (angle > endAngle) angle -= 360;
            double deltaAngle = endAngle - startAngle;
            double deltaValue = this.EndValue - this.StartValue;
            // This inverts Map. With the defaults, an angle of 195 gives 0 + 75 * 100 / 300 = 25.
            return this.StartValue + (angle - startAngle) * deltaValue / deltaAngle;
        }

        
        /// <summary>
        /// Supplies this scale's StartValue, EndValue and ActualInterval to the shared
        /// GaugeScaleBase loop, so callers pass only their own interval and offsets.
        /// </summary>
        internal void ScaleLoop(double interval, double postInitial, double preTerminal, System.Action<double> action)
        {
            GaugeScaleBase.ScaleLoop(interval, postInitial, preTerminal, this.StartValue, this.EndValue, this.ActualInterval, action);
        }
        #endregion

        #region Properties Implementation - Public
        /// <summary>
        /// Gets or sets the start value of the scale.
        /// </summary>
        public virtual double StartValue
        {
            get { return (double)GetValue(StartValueProperty); }
            set { SetValue(StartValueProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StartValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartValueProperty =
            DependencyProperty.Register("StartValue", typeof(double), typeof(RadialGaugeScale),
            new PropertyMetadata((double)0, new PropertyChangedCallback(HandlePropertyChanged)));

        
        /// <summary>
        /// Gets or sets the end value of the scale.
        /// </summary>
        public virtual double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="EndValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EndValueProperty =
            DependencyProperty.Register("EndValue", typeof(double), typeof(RadialGaugeScale),
            new PropertyMetadata((double)100, new PropertyChangedCallback(HandlePropertyChanged)));


        /// <summary>
        /// Gets or sets the start angle of the scale.
        /// </summary>
        public virtual double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StartAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register("StartAngle", typeof(double), typeof(RadialGaugeScale),
            new PropertyMetadata((double)120, new PropertyChangedCallback(HandlePropertyChanged)));

        /// <summary>
        /// Gets or sets the end angle of the scale.
        /// </summary>
        public virtual double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="EndAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register("EndAngle", typeof(double), typeof(RadialGaugeScale),
            new PropertyMetadata((double)420, new PropertyChangedCallback(HandlePropertyChanged)));

        #endregion
        #region Properties Implementation - Public
        /// <summary>
        /// Interval is the amount of spacing between named ticks. If Interval is 0, Interval will default to 
        /// (EndValue - StartValue) / 10
        /// </summary>
        public double Interval
        {
            get { return (double)this.GetValue(IntervalProperty); }
            set { this.SetValue(IntervalProperty, value); }
        }

        /// <summary>
        /// Static callback; Interval changes take the same redraw path as bound changes.
        /// </summary>
        private static void OnIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialGaugeScale)d).OnIntervalChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Identifies the <see cref="Interval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval",
			typeof(double), typeof(RadialGaugeScale), new PropertyMetadata(0.0, new PropertyChangedCallback(OnIntervalChanged)));

        /// <summary>
        /// Called when the value of the Interval property is changed.
        /// </summary>
        protected virtual void OnIntervalChanged(double oldValue, double newValue)
        {
           
            // Redraws tick mark and label groups so they pick up the new ActualInterval.
            InvalidateElements();
        }
        /// <summary>
        /// The Interval that will be used. If Interval is set, then ActualInterval will return the Interval.
        /// Otherwise it will return a default value.
        /// </summary>
        public double ActualInterval
        {
            // A zero or negative Interval falls back to a tenth of the value span. For example,
            // values 0 to 100 give 10, and values 0 to 5 give 0.5.
            get { return (this.Interval > 0) ? this.Interval : ((this.EndValue - this.StartValue) / 10); }
        }
       
        #endregion
        #region Properties and Events Implementation - Data and NotifyCollectionChanged Event Handling
        /// <summary>
        /// Shared change callback for the four bound properties. Any change to a value or angle
        /// bound triggers a redraw of all elements.
        /// </summary>
        private static void HandlePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

            if (e.Property == StartValueProperty
                || e.Property == EndValueProperty
                || e.Property == StartAngleProperty
                || e.Property == EndAngleProperty)
            {

                RadialGaugeScale sweepAxis = sender as RadialGaugeScale;
                if (sweepAxis != null)
                    sweepAxis.InvalidateElements();

            }
        }
        /// <summary>
        /// Redraws in place without rebuilding the Grid's children: tick mark and label groups draw
        /// again, ranges are remeasured, and needles are invalidated.
        /// </summary>
        private void InvalidateElements()
        {
            if (this.AddingToParent)
                return;

            if (!this.IsValidScale)
                return;

            if (this.TickMarkGroups != null)
            foreach (RadialGaugeTickMarkGroup c in this.TickMarkGroups)
            {
                c.Draw();
            }

            if (this.LabelGroups != null)
            foreach (RadialGaugeLabelGroup c in this.LabelGroups)
            {
                c.Draw();
            }

            if (this.Ranges != null)
            foreach (RadialGaugeRange c in this.Ranges)
            {
                c.InvalidateMeasure();
            }

            if (this.Needles != null)
            foreach (RadialGaugeNeedle needle in this.Needles)
            {
                needle.Invalidate();
            }
        }

        /// <summary>
        /// Add and Replace give new items their Scale and label handlers. Remove, Reset and Replace
        /// detach label handlers from the old items. Every action, including Move, then rebuilds
        /// the root, because membership or ZIndex order may have changed.
        /// </summary>
        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    SetNewItemsSettings(e.NewItems);

                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    // A Reset raised by Clear has no OldItems, so nothing is detached here. The
                    // stale handlers are removed by labelSet_LabelAdding on their next event.
                    if (e.OldItems != null)
                        foreach (object o in e.OldItems)
                        {
                            RadialGaugeLabelGroup labelSet_visual = o as RadialGaugeLabelGroup;
                            if (labelSet_visual != null)
                            {
                                labelSet_visual.LabelAdding -= labelSet_LabelAdding;
                            }
                        }
                    break;

                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                        foreach (object o in e.OldItems)
                        {
                            RadialGaugeLabelGroup labelSet_visual = o as RadialGaugeLabelGroup;
                            if (labelSet_visual != null)
                            {
                                labelSet_visual.LabelAdding -= labelSet_LabelAdding;
                            }
                        }

                    SetNewItemsSettings(e.NewItems);

                    break;
            }

            PopulateRootElement();
        }

        /// <summary>
        /// Takes a plain IList so it can accept both a whole collection and an event's NewItems;
        /// null is ignored. Scale elements and ranges get this scale as their Scale, and label
        /// groups also get their LabelAdding routed here. Needles are not touched.
        /// </summary>
        private void SetNewItemsSettings(System.Collections.IList items)
        {
            if (items == null)
                return;

            foreach (object axisSetting in items)
            {
                RadialGaugeScaleElement setting = axisSetting as RadialGaugeScaleElement;
                if (setting != null)
                {

                    setting.Scale = this;

                    RadialGaugeLabelGroup labelSet_visual = axisSetting as RadialGaugeLabelGroup;
                    if (labelSet_visual != null)
                    {
                        labelSet_visual.LabelAdding += labelSet_LabelAdding;
                    }

                }
                else
                {
                    RadialGaugeRange range = axisSetting as RadialGaugeRange;
                    if(range != null)
                        range.Scale = this;
                }
            }
        }
        #endregion
    }
}
