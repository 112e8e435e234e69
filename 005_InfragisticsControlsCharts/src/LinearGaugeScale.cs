/*
 * Implements the linear scale of a linear gauge, which hosts ranges, tick mark groups, label
 * groups, bar markers and needles, and keeps each of them tied to this scale. Each of the five
 * collections is an ObservableCollection dependency property. Assigning one attaches its existing
 * items through SetNewItemsSettings, and later edits arrive at the shared HandleCollectionChanged.
 * Edits rebuild the visual tree in PopulateRootElement, which stacks the elements by ZIndex and
 * gives every bar marker and needle its own canvas. Value or size changes flow through
 * InvalidateElements, PositionMarkers and RefreshNeedle, and the scale re-raises label-adding
 * events from its label groups through its own LabelAdding event.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// A linear scale for the LinearGauge control.
	/// </summary>
    public class LinearGaugeScale : GaugeScaleBase, IHaveZIndex
    {
        /// <summary>
        /// Serves both as the EndValue default and as the initial ScaleEnd, so the two agree before
        /// any EndValue is set.
        /// </summary>
        private const double DefaultEndValue = 100;

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="LinearGaugeScale"/> class.
        /// </summary>
        public LinearGaugeScale()
            : base()
        {
            // Root size changes drive Length, Breadth and marker positions through
            // RootElement_SizeChanged.
            this.RootElement.SizeChanged += new SizeChangedEventHandler(RootElement_SizeChanged);
            // WPF does not run OnEndValueChanged for a property's default value, so ScaleEnd must
            // be seeded directly or it would not match EndValue.
            this.ScaleEnd = DefaultEndValue;
            // Each assignment runs its property-changed callback, which hooks CollectionChanged;
            // LinearGauge is still null here, so no arrange happens yet.
            this.TickMarkGroups = new ObservableCollection<LinearGaugeTickMarkGroup>();
            this.Needles = new ObservableCollection<LinearGaugeNeedle>();
            this.BarMarkers = new ObservableCollection<LinearGaugeBarMarker>();
            this.LabelGroups = new ObservableCollection<LinearGaugeLabelGroup>();
            this.Ranges = new ObservableCollection<LinearGaugeRange>();
        }

        #endregion

        #region Public Events

        #region LabelAdding

        /// <summary>
        /// Re-raised from label groups that are still in LabelGroups, with this scale as the
        /// sender.
        /// </summary>
        internal event EventHandler<LabelAddingEventArgs> LabelAdding;
        
        #endregion

        #endregion

        #region Private Members

        private XamLinearGauge _linearGauge;
        /// <summary>
        /// Maps each populated needle to the translate that centres it on its value; it stays null
        /// until the first PopulateRootElement and is replaced on every rebuild.
        /// </summary>
        private System.Collections.Generic.Dictionary<GaugeNeedleBase, TranslateTransform> _NeedleTranslates;		

        #endregion

        #region Public Properties

        #region LinearGauge
        /// <summary>
        /// A separate auto-property from LinearGauge; the layout code in this class reads only
        /// LinearGauge.
        /// </summary>
        internal XamLinearGauge Gauge
        {
            get;
            set;
        }
        #endregion

        #region StartValue

        /// <summary>
        /// The StartValue DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register("StartValue", typeof(double), typeof(LinearGaugeScale), new PropertyMetadata(0.0, OnStartValueChanged));

        /// <summary>
        /// Gets or sets the start value for the scale.
        /// </summary>
        public double StartValue
        {
            get
            {
                return (double)this.GetValue(StartValueProperty);
            }
            set
            {
                this.SetValue(StartValueProperty, value);
            }
        }

        private static void OnStartValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnStartValueChanged((double)e.OldValue, (double)e.NewValue);
        }
        protected virtual void OnStartValueChanged(double oldValue, double newValue)
        {
            // Mirrors the public value into the base scale's ScaleStart before redrawing, so
            // mapping uses the new start.
            this.ScaleStart = newValue;
            this.InvalidateElements();
        }
        #endregion
        #region EndValue
        /// <summary>
        /// The EndValue DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register("EndValue", typeof(double), typeof(LinearGaugeScale), new PropertyMetadata(DefaultEndValue, OnEndValueChanged));

        /// <summary>
        /// Gets or sets the end value for the scale.
        /// </summary>
        public double EndValue
        {
            get
            {
                return (double)this.GetValue(EndValueProperty);
            }
            set
            {
                this.SetValue(EndValueProperty, value);
            }
        }

        private static void OnEndValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnEndValueChanged((double)e.OldValue, (double)e.NewValue);
        }
        protected virtual void OnEndValueChanged(double oldValue, double newValue)
        {
            // Mirrors EndValue into the base scale's ScaleEnd, then redraws every element against
            // the new span.
            this.ScaleEnd = newValue;
            this.InvalidateElements();
        }
        #endregion

        #region ZIndex

        /// <summary>
        /// The ZIndex DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(LinearGaugeScale), new PropertyMetadata(0));

        /// <summary>
        /// Gets or sets the order that elements closer to the top are drawn.
        /// </summary>
        public int ZIndex
        {
            get
            {
                return (int)this.GetValue(ZIndexProperty);
            }
            set
            {
                this.SetValue(ZIndexProperty, value);
            }
        }

        #endregion

        #region BarMarkers

        /// <summary>
        /// The BarMarkers DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty BarMarkersProperty = DependencyProperty.Register("BarMarkers", typeof(ObservableCollection<LinearGaugeBarMarker>), typeof(LinearGaugeScale), new PropertyMetadata(null, new PropertyChangedCallback(OnBarMarkersChanged)));

        /// <summary>
        /// Gets or sets the markers to render on the linear scale.
        /// </summary>
        public ObservableCollection<LinearGaugeBarMarker> BarMarkers
        {
            get
            {
                return (ObservableCollection<LinearGaugeBarMarker>)this.GetValue(BarMarkersProperty);
            }
            set
            {
                this.SetValue(BarMarkersProperty, value);
            }
        }

        private static void OnBarMarkersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnBarMarkersChanged((ObservableCollection<LinearGaugeBarMarker>)e.OldValue, (ObservableCollection<LinearGaugeBarMarker>)e.NewValue);
        }
        /// <summary>
        /// Moves the shared collection handler from the old collection to the new one, then asks
        /// the gauge to re-layout if the scale is attached to one.
        /// </summary>
        private void OnBarMarkersChanged(ObservableCollection<LinearGaugeBarMarker> oldValue, ObservableCollection<LinearGaugeBarMarker> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += this.HandleCollectionChanged;
                // CollectionChanged reports only later edits, so markers already in the new
                // collection are bound to this scale here.
                this.SetNewItemsSettings(newValue);
            }

            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }

        #endregion
        #region Needles

        /// <summary>
        /// The Needles DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty NeedlesProperty = DependencyProperty.Register("Needles", typeof(ObservableCollection<LinearGaugeNeedle>), typeof(LinearGaugeScale), new PropertyMetadata(null, new PropertyChangedCallback(OnNeedlesChanged)));

        /// <summary>
        /// Gets or sets the needles to render on the linear scale.
        /// </summary>
        public ObservableCollection<LinearGaugeNeedle> Needles
        {
            get
            {
                return (ObservableCollection<LinearGaugeNeedle>)this.GetValue(NeedlesProperty);
            }
            set
            {
                this.SetValue(NeedlesProperty, value);
            }
        }

        private static void OnNeedlesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnNeedlesChanged((ObservableCollection<LinearGaugeNeedle>)e.OldValue, (ObservableCollection<LinearGaugeNeedle>)e.NewValue);
        }
        /// <summary>
        /// Same pattern as the bar markers: swaps the collection subscription, binds existing
        /// needles, then re-layouts the gauge when attached.
        /// </summary>
        private void OnNeedlesChanged(ObservableCollection<LinearGaugeNeedle> oldValue, ObservableCollection<LinearGaugeNeedle> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += this.HandleCollectionChanged;
                this.SetNewItemsSettings(newValue);
            }

            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }

        #endregion

        #region TickMarkGroups

        /// <summary>
        /// The TickMarkGroups DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty TickMarkGroupsProperty = DependencyProperty.Register("TickMarkGroups", typeof(ObservableCollection<LinearGaugeTickMarkGroup>), typeof(LinearGaugeScale), new PropertyMetadata(null, new PropertyChangedCallback(OnTickMarkGroupsChanged)));

        /// <summary>
        /// Gets or sets the tick marks to render on the linear scale.
        /// </summary>
        public ObservableCollection<LinearGaugeTickMarkGroup> TickMarkGroups
        {
            get
            {
                return (ObservableCollection<LinearGaugeTickMarkGroup>)this.GetValue(TickMarkGroupsProperty);
            }
            set
            {
                this.SetValue(TickMarkGroupsProperty, value);
            }
        }

        private static void OnTickMarkGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnTickMarkGroupsChanged((ObservableCollection<LinearGaugeTickMarkGroup>)e.OldValue, (ObservableCollection<LinearGaugeTickMarkGroup>)e.NewValue);
        }
        /// <summary>
        /// Swaps the subscription to the tick mark collection, binds the groups already in it, and
        /// re-layouts the gauge when attached.
        /// </summary>
        private void OnTickMarkGroupsChanged(ObservableCollection<LinearGaugeTickMarkGroup> oldValue, ObservableCollection<LinearGaugeTickMarkGroup> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += this.HandleCollectionChanged;
                this.SetNewItemsSettings(newValue);
            }

            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }

        #endregion
        #region LabelGroups

        /// <summary>
        /// The LabelGroups DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty LabelGroupsProperty = DependencyProperty.Register("LabelGroups", typeof(ObservableCollection<LinearGaugeLabelGroup>), typeof(LinearGaugeScale), new PropertyMetadata(null, new PropertyChangedCallback(OnLabelGroupsChanged)));

        /// <summary>
        /// Gets or sets the labels to display on the linear scale.
        /// </summary>
        public ObservableCollection<LinearGaugeLabelGroup> LabelGroups
        {
            get
            {
                return (ObservableCollection<LinearGaugeLabelGroup>)this.GetValue(LabelGroupsProperty);
            }
            set
            {
                this.SetValue(LabelGroupsProperty, value);
            }
        }

        private static void OnLabelGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnLabelGroupsChanged((ObservableCollection<LinearGaugeLabelGroup>)e.OldValue, (ObservableCollection<LinearGaugeLabelGroup>)e.NewValue);
        }
        /// <summary>
        /// Unlike the other collections, label groups also carry a LabelAdding subscription, which
        /// is detached from every group in the replaced collection.
        /// </summary>
        private void OnLabelGroupsChanged(ObservableCollection<LinearGaugeLabelGroup> oldValue, ObservableCollection<LinearGaugeLabelGroup> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.HandleCollectionChanged;
                foreach (LinearGaugeLabelGroup oldLabelSet in oldValue)
                {
                    if (oldLabelSet != null)
                    {
                        oldLabelSet.LabelAdding -= this.labelSet_LabelAdding;
                    }
                }
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += this.HandleCollectionChanged;
                // Binds the groups already in the new collection and hooks each one's LabelAdding
                // event.
                this.SetNewItemsSettings(newValue);
            }

            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }

        #endregion
        #region Ranges

        /// <summary>
        /// The Ranges DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty RangesProperty = DependencyProperty.Register("Ranges", typeof(ObservableCollection<LinearGaugeRange>), typeof(LinearGaugeScale), new PropertyMetadata(null, new PropertyChangedCallback(OnRangesChanged)));

        /// <summary>
        /// Gets or sets the ranges to display on the linear scale.
        /// </summary>
        public ObservableCollection<LinearGaugeRange> Ranges
        {
            get
            {
                return (ObservableCollection<LinearGaugeRange>)this.GetValue(RangesProperty);
            }
            set
            {
                this.SetValue(RangesProperty, value);
            }
        }

        private static void OnRangesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearGaugeScale)d).OnRangesChanged((ObservableCollection<LinearGaugeRange>)e.OldValue, (ObservableCollection<LinearGaugeRange>)e.NewValue);
        }
        /// <summary>
        /// Ranges follow the same swap-and-bind pattern; SetNewItemsSettings sets Scale on them
        /// through its LinearGaugeRange branch.
        /// </summary>
        private void OnRangesChanged(ObservableCollection<LinearGaugeRange> oldValue, ObservableCollection<LinearGaugeRange> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.HandleCollectionChanged;
            }
            if (newValue != null)
            {
                newValue.CollectionChanged += this.HandleCollectionChanged;
                this.SetNewItemsSettings(newValue);
            }

            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }
        #endregion

        #endregion

        #region Public Overrides

        #region ActualInterval

        /// <summary>
        /// Gets the actual interval specified.
        /// </summary>
        public override double ActualInterval
        {
            get
            {
                // A positive Interval wins; otherwise a tenth of the span is used, so start 0 and
                // end 100 give 10, and start 20 and end 20 give 0.
                if (this.Interval > 0)
                {
                    return this.Interval;
                }
                return (this.ScaleEnd - this.ScaleStart) / 10.0;
            }
        }

        #endregion

        #endregion

        #region Protected Overrides

        #region OnOrientationChanged

        /// <summary>
        /// Changing orientation swaps which axis is the length, so the gauge re-layouts and the
        /// markers and needles are moved to their new positions.
        /// </summary>
        protected override void OnOrientationChanged(Orientation oldValue, Orientation newValue)
        {
            base.OnOrientationChanged(oldValue, newValue);
            if (this.LinearGauge != null)
            {
                this.LinearGauge.ArrangeElements();
                this.PositionMarkers();
            }
        }

        #endregion
        #region OnIsReversedChanged
        /// <summary>
        /// Reversing the scale only requests a gauge re-layout; markers are not repositioned here.
        /// </summary>
        protected override void OnIsReversedChanged(bool oldValue, bool newValue)
        {
            base.OnIsReversedChanged(oldValue, newValue);
            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }
        #endregion
        #region OnIntervalChanged
        /// <summary>
        /// A new interval changes tick and label spacing, so the gauge is asked to re-layout when
        /// attached.
        /// </summary>
        protected override void OnIntervalChanged(double oldValue, double newValue)
        {
            base.OnIntervalChanged(oldValue, newValue);
            if (this.LinearGauge != null)
                this.LinearGauge.ArrangeElements();
        }
        #endregion

        #region HandleCollectionChanged
        /// <summary>
        /// One handler serves all five collections. Added items are bound to this scale, label
        /// groups get their LabelAdding hook, and adding a bar marker or needle also triggers
        /// repositioning. Removed label groups lose the hook. The visual tree is rebuilt after
        /// every action, including Move.
        /// </summary>
        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            bool arrangeMarkers = false;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        foreach (object o in e.NewItems)
                        {
                            GaugeScaleElement element = o as GaugeScaleElement;
                            if (element != null)
                            {
                                element.Scale = this;
                                LinearGaugeLabelGroup labelSet = o as LinearGaugeLabelGroup;
                                if (labelSet != null)
                                {
                                    labelSet.LabelAdding += this.labelSet_LabelAdding;
                                }
                                // Only Add sets this flag; a Replace rebuilds the tree, but
                                // PositionMarkers is not run from this handler.
                                arrangeMarkers |= o is GaugeBarMarkerBase || o is GaugeNeedleBase;
                            }
                            else
                            {
                                // Items that are not GaugeScaleElement still get Scale here if
                                // they are LinearGaugeRange.
                                LinearGaugeRange range = o as LinearGaugeRange;
                                if (range != null)
                                {
                                    range.Scale = this;
                                }
                            }
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                // ObservableCollection.Clear raises Reset with OldItems null, so cleared label
                // groups keep their hook until labelSet_LabelAdding detaches it.
                case NotifyCollectionChangedAction.Reset:
                    if (e.OldItems != null)
                    {
                        foreach (object o in e.OldItems)
                        {
                            LinearGaugeLabelGroup labelSet = o as LinearGaugeLabelGroup;
                            if (labelSet != null)
                            {
                                labelSet.LabelAdding -= this.labelSet_LabelAdding;
                            }
                        }
                    }
                    break;
                // Replace unhooks the outgoing items first, then binds the incoming ones the same
                // way Add does.
                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                    {
                        foreach (object o in e.OldItems)
                        {
                            LinearGaugeLabelGroup labelSet = o as LinearGaugeLabelGroup;
                            if (labelSet != null)
                            {
                                labelSet.LabelAdding -= this.labelSet_LabelAdding;
                            }
                        }
                    }
                    if (e.NewItems != null)
                    {
                        foreach (object o in e.NewItems)
                        {
                            GaugeScaleElement element = o as GaugeScaleElement;
                            if (element != null)
                            {
                                element.Scale = this;
                                LinearGaugeLabelGroup labelSet = o as LinearGaugeLabelGroup;
                                if (labelSet != null)
                                {
                                    labelSet.LabelAdding += this.labelSet_LabelAdding;
                                }
                            }
                            else
                            {
                                LinearGaugeRange range = o as LinearGaugeRange;
                                if (range != null)
                                {
                                    range.Scale = this;
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // Rebuilds the whole visual tree so the element order and canvases match the
            // collections.
            this.PopulateRootElement();
            if (arrangeMarkers) this.PositionMarkers();
        }
        #endregion
        #region SetNewItemsSettings

        /// <summary>
        /// Takes IList so one method can bind the items of any of the five typed collections.
        /// </summary>
        private void SetNewItemsSettings(System.Collections.IList items)
        {
            if (items == null)
            {
                return;
            }

            foreach (object o in items)
            {
                GaugeScaleElement element = o as GaugeScaleElement;
                if (element != null)
                {
                    element.Scale = this;
                    LinearGaugeLabelGroup labelSet = o as LinearGaugeLabelGroup;
                    if (labelSet != null)
                    {
                        labelSet.LabelAdding += this.labelSet_LabelAdding;
                    }
                }
                else
                {
                    LinearGaugeRange range = o as LinearGaugeRange;
                    if (range != null)
                    {
                        range.Scale = this;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region ILabeledScale Members

        /// <summary>
        /// A group that is no longer in LabelGroups, including one left hooked after a Clear,
        /// detaches itself on its next event instead of being forwarded.
        /// </summary>
        private void labelSet_LabelAdding(object sender, LabelAddingEventArgs e)
        {
            LinearGaugeLabelGroup senderSet = sender as LinearGaugeLabelGroup;
            if (senderSet != null && (this.LabelGroups == null || !this.LabelGroups.Contains(senderSet)))
            {
                senderSet.LabelAdding -= this.labelSet_LabelAdding;
                return;
            }
            // Forwards the original args unchanged, so handlers of this scale see the same
            // LabelAddingEventArgs instance the group raised.
            if (LabelAdding != null)
            {
                LabelAdding(this, e);
            }
        }

        #endregion

        #region Internal Properties

        #region LinearGauge
        internal XamLinearGauge LinearGauge
        {
            get
            {
                return this._linearGauge;
            }
            set
            {
                this._linearGauge = value;
            }
        }        
        #endregion
        #endregion

        #region Internal

        /// <summary>
        /// Redraws children after a value or range change. It skips work while the scale is being
        /// added to its parent or while IsValidScale is false.
        /// </summary>
        protected override void InvalidateElements()
        {
            if (this.AddingToParent)
            {
                // element will be drawn once it has been added to parent.
                return;
            }

            if (!this.IsValidScale)
            {
                // The scales ranges are invalid, so exit the function.
                return;
            }

            // Tick marks and labels are redrawn, bar markers and needles are invalidated, and
            // ranges only get a new measure pass.
            if (this.TickMarkGroups != null)
            foreach (LinearGaugeTickMarkGroup r in this.TickMarkGroups)
            {
                r.Draw();
            }
            if (this.LabelGroups != null)
            foreach (LinearGaugeLabelGroup lst in this.LabelGroups)
            {
                lst.Draw();
            }
            if (this.BarMarkers != null)
            foreach (GaugeBarMarkerBase m in this.BarMarkers)
            {
                m.Invalidate();
            }
            if (this.Needles != null)
            foreach (GaugeNeedleBase pt in this.Needles)
            {
                pt.Invalidate();
            }
            if (this.Ranges != null)
            foreach (LinearGaugeRange rng in this.Ranges)
            {
                rng.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Rebuilds the root panel from the collections in ZIndex order and does nothing until the
        /// root element has a parent.
        /// </summary>
        internal override void PopulateRootElement()
        {
            if (RootElement.Parent == null)
            {
                // GaugeBase hasn't added this yet, so don't try to populate it
                return;
            }

            // Bar markers and needles live inside per-element canvases, so emptying those canvases
            // first frees them to be added to fresh canvases below, since a WPF element can have
            // only one parent.
            foreach (UIElement ui in RootElement.Children)
            {
                Canvas canvas = ui as Canvas;
                if (canvas != null)
                {
                    canvas.Children.Clear();
                }
            }
            this.RootElement.Children.Clear();

            // Collection order sets the tie order: ranges, tick mark groups, label groups, bar
            // markers, then needles.
            List<IHaveZIndex> elements = new List<IHaveZIndex>();
            if (this.Ranges != null)
            {
                foreach (LinearGaugeRange r in this.Ranges)
                {
                    elements.Add(r);
                }
            }
            if (this.TickMarkGroups != null)
            {
                foreach (LinearGaugeTickMarkGroup r in this.TickMarkGroups)
                {
                    elements.Add(r);
                }
            }
            if (this.LabelGroups != null)
            {
                foreach (LinearGaugeLabelGroup lst in this.LabelGroups)
                {
                    elements.Add(lst);
                }
            }
            if (this.BarMarkers != null)
            {
                foreach (LinearGaugeBarMarker m in this.BarMarkers)
                {
                    elements.Add(m);
                }
            }
            if (this.Needles != null)
            {
                foreach (LinearGaugeNeedle pt in this.Needles)
                {
                    elements.Add(pt);
                }
            }

            // OrderBy is stable, so with equal ZIndex a range added first stays under a needle
            // added last; children added later are drawn on top.
            elements = new List<IHaveZIndex>(elements.OrderBy(el => el.ZIndex).ToArray());

            // A fresh map drops the translates of needles that are no longer present.
            this.NeedleTranslates = new Dictionary<GaugeNeedleBase, TranslateTransform>();
            foreach (IHaveZIndex o in elements)
            {
                GaugeBarMarkerBase barMarker = o as GaugeBarMarkerBase;
                if (barMarker != null)
                {
                    // Each bar marker gets its own canvas, so it can be offset with Canvas
                    // attached properties inside a full-size child of the root.
                    Canvas canvas = new Canvas();
                    this.RootElement.Children.Add(canvas);
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        Canvas.SetLeft(barMarker, 0);
                    }
                    else
                    {
                        // For a vertical scale the offset is the canvas height minus the mapped
                        // value; the canvas has just been created and has not yet been laid out.
                        Canvas.SetTop(barMarker, canvas.ActualHeight - Map(barMarker.Value));
                    }
                    canvas.Children.Add(barMarker);
                    continue;
                }

                GaugeNeedleBase needle = o as GaugeNeedleBase;
                if (needle != null)
                {
                    Canvas canvas = new Canvas();
                    this.RootElement.Children.Add(canvas);
                    // The translate goes into a group set as the needle's RenderTransform and is
                    // kept in the map so RefreshNeedle can adjust it later.
                    TransformGroup transforms = new TransformGroup();
                    this.NeedleTranslates[needle] = new TranslateTransform();
                    transforms.Children.Add(this.NeedleTranslates[needle]);
                    // A needle takes the state opposite to the scale orientation: a horizontal
                    // scale uses the needle's Vertical state, and a vertical scale uses
                    // Horizontal.
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        VisualStateManager.GoToState(needle, "Vertical", false);
                    }
                    else
                    {
                        VisualStateManager.GoToState(needle, "Horizontal", false);
                    }
                    needle.RenderTransform = transforms;

                    // Removing before adding keeps a single SizeChanged subscription, even though
                    // the same needle is repopulated on every rebuild.
                    needle.SizeChanged -= new SizeChangedEventHandler(this.needle_SizeChanged);
                    needle.SizeChanged += new SizeChangedEventHandler(this.needle_SizeChanged);
                    canvas.Children.Add(needle);
                    // Runs only after the needle is in the map, because RefreshNeedle ignores
                    // needles that have no translate.
                    this.RefreshNeedle(needle);
                    continue;
                }

                // Tick mark and label groups are added straight to the root with no extra canvas.
                GaugeScaleElement element = o as GaugeScaleElement;
                if (element != null)
                {
                    this.RootElement.Children.Add(element);
                    continue;
                }

                LinearGaugeRange range = o as LinearGaugeRange;
                if (range != null)
                {
                    this.RootElement.Children.Add(range);
                    continue;
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Root resizes change the pixel mapping, so markers and needles are repositioned and
        /// ranges are measured again.
        /// </summary>
        private void RootSizeChanged()
        {
            this.PositionMarkers();
            foreach (LinearGaugeRange rng in this.Ranges)
            {
                rng.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Shifts a needle back by half its rendered height along the length axis, then positions
        /// it. For example, a needle 10 units high gets an offset of -5, so its centre lines up
        /// with the value instead of its edge.
        /// </summary>
        private void RefreshNeedle(GaugeNeedleBase needle)
        {
            // Don't process needles that have not been populated into the scale.
            if (!NeedleTranslates.ContainsKey(needle))
            {
                return;
            }

            if (this.Orientation == Orientation.Horizontal)
            {
                NeedleTranslates[needle].X = -needle.RenderSize.Height / 2;
            }
            else
            {
                NeedleTranslates[needle].Y = -needle.RenderSize.Height / 2;
            }
            needle.UpdatePosition(this);
        }

        /// <summary>
        /// RenderSize is known only after layout, so the centring offset is recomputed whenever a
        /// needle resizes.
        /// </summary>
        private void needle_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            GaugeNeedleBase needle = sender as GaugeNeedleBase;
            this.RefreshNeedle(needle);
        }

        /// <summary>
        /// Skips the work while IsValidScale is false; otherwise each bar marker and needle
        /// computes its own position from this scale.
        /// </summary>
        private void PositionMarkers()
        {
            if (!this.IsValidScale)
            {
                return;
            }

            if (this.BarMarkers != null)
            {
                foreach (GaugeBarMarkerBase m in this.BarMarkers)
                {
                    m.UpdatePosition(this);
                }
            }
            if (this.Needles != null)
            {
                foreach (GaugeNeedleBase n in this.Needles)
                {
                    n.UpdatePosition(this);
                }
            }
        }

        /// <summary>
        /// Length follows the scale's axis and Breadth the other one: a horizontal scale 300 wide
        /// and 40 high gets Length 300 and Breadth 40.
        /// </summary>
        private void RootElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.Orientation == Orientation.Horizontal)
            {
                this.Length = e.NewSize.Width;
                this.Breadth = e.NewSize.Height;
            }
            else
            {
                this.Length = e.NewSize.Height;
                this.Breadth = e.NewSize.Width;
            }

            this.RootSizeChanged();
        }

        private Dictionary<GaugeNeedleBase, TranslateTransform> NeedleTranslates
        {
            get
            {
                return this._NeedleTranslates;
            }
            set
            {
                this._NeedleTranslates = value;
            }
        }
        #endregion

        #region IHaveZIndex Members

        /// <summary>
        /// Exposes the ZIndex dependency property through the read-only IHaveZIndex contract.
        /// </summary>
        int IHaveZIndex.ZIndex
        {
            get
            {
                return this.ZIndex;
            }
        }

        #endregion
    }
}
