/*
 * Builds and positions the scale of a bullet graph: a background bar, qualitative ranges, tick
 * marks, labels, and the owning graph's featured and comparative measures. Changes to properties
 * and to the Ranges collection lead to ArangeElements, which rebuilds the visual tree in
 * PopulateRootElement and then places every element in PositionMarkers. A size change of the inner
 * grid updates Length and Breadth and re-runs only PositionMarkers. Both steps wait until
 * BulletGraph is set and IsValidScale holds. Measures with an animation are moved by the shared
 * Storyboard in SetAnimations instead of directly, and when Interval is not positive the interval
 * is derived from the value span and the scale's Length.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts.AutomationPeers;
using System.Collections;
using System.Globalization;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents a quantitative scale for the <see cref="XamBulletGraph"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The QuantitativeScale is the axis along which all of the graph items are plotted. It is composed of the
	/// scale start, scale end, axis interval, the tick marks and axis labels, and range element.</para>
	/// </remarks>
	public class QuantitativeScale : GaugeScaleBase
	{
		#region Fields

		/// <summary>
		/// Default for Maximum and the initial ScaleEnd, so the two agree before Maximum is ever
		/// set.
		/// </summary>
		private const double ScaleMaximum = 100.0;
		
		/// <summary>The maximum number of major interval lines that the scale of an axis will create.</summary>
		protected const double MaximumAxisIntervals = 8;

		/// <summary>
		/// Full-length range drawn behind the qualitative ranges; its Background mirrors this
		/// scale's Background property.
		/// </summary>
		private QualitativeRange _scaleBackground;

		/// <summary>
		/// Graph whose FeaturedMeasures and ComparativeMeasures are laid out here; ArangeElements,
		/// PositionMarkers and InvalidateElements do nothing while it is null.
		/// </summary>
		private XamBulletGraph _bulletGraph;

		/// <summary>
		/// Single storyboard reused for every measure animation; SetAnimations stops and empties it
		/// before refilling it.
		/// </summary>
		private Storyboard _storyboard;

		/// <summary>
		/// Inner grid holding the background, ranges, tick marks and measures; its size supplies
		/// Length and Breadth.
		/// </summary>
		private Grid _elementsContainer;

		#endregion //Fields

		#region Initialize Instance

		/// <summary>
		/// Initializes a new <see cref="QuantitativeScale"/>.
		/// </summary>
		public QuantitativeScale()
		{
			// Matches the Maximum default of 100, since OnMaximumChanged only runs when Maximum
			// actually changes.
			this.ScaleEnd = ScaleMaximum;
			// Assigning the collection here rather than as the metadata default gives each scale
			// its own collection, and runs OnRangesChanged, which subscribes to it; ArangeElements
			// then returns at once because BulletGraph is still null.
			this.Ranges = new ObservableCollection<QualitativeRange>();
			// Fallback groups used while the TickMarkGroup and LabelGroup properties are unset;
			// both must point back to this scale to draw.
			this.InnerTickMarkGroup = new BulletGraphTickMarkGroup();
			this.InnerTickMarkGroup.Scale = this;
			this.InnerLabelGroup = new BulletGraphLabelGroup();
			this.InnerLabelGroup.Scale = this;
			// Created before Background is assigned, because OnBackgroundChanged writes straight
			// into ScaleBackground.
			this.ScaleBackground = new QualitativeRange();
			this.ScaleBackground.Scale = this;
			this.Background = new SolidColorBrush(Colors.LightGray);
			this.Storyboard = new Storyboard();
			this.ElementsContainer = new Grid();
			// Length and Breadth are only ever taken from this grid's size, so the auto interval
			// and all positioning depend on this handler having run.
			this.ElementsContainer.SizeChanged += new SizeChangedEventHandler(ElementsContainer_SizeChanged);
		}

		#endregion //Initialize Instance

		#region PublicProperties

		#region Background

		/// <summary>
		/// Identifies the <see cref="Background"/> dependency property.
		/// </summary>
		/// <seealso cref="Background"/>
		public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background",
			typeof(Brush), typeof(QuantitativeScale),
			new PropertyMetadata(null, OnBackgroundChanged));

		/// <summary>
		/// Gets or sets the brush to use below the scale of the <see cref="QuantitativeScale"/>.
		/// </summary>
		/// <seealso cref="BackgroundProperty"/>
		public Brush Background
		{
			get
			{
				return (Brush)this.GetValue(BackgroundProperty);
			}
			set
			{
				this.SetValue(BackgroundProperty, value);
			}
		}

		private static void OnBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnBackgroundChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		private void OnBackgroundChanged(Brush oldValue, Brush newValue)
		{
			// Pushes the brush onto the internal background range; no relayout is needed because
			// only its fill changes.
			this.ScaleBackground.Background = newValue;
		}

		#endregion Background

		#region Minimum

		/// <summary>Identifies the <see cref="Minimum"/> dependency property.</summary>
		/// <seealso cref="Minimum"/>
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum",
			typeof(double), typeof(QuantitativeScale),
			new PropertyMetadata(default(double), OnMinimumChanged));

		/// <summary>
		/// Gets or sets the minimum value of the <see cref="QuantitativeScale"/>.
		/// </summary>
		/// <seealso cref="MinimumProperty"/>
		public double Minimum
		{
			get
			{
				return (double)this.GetValue(MinimumProperty);
			}
			set
			{
				this.SetValue(MinimumProperty, value);
			}
		}

		private static void OnMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnMinimumChanged((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary>
		/// Called when the value of the <see cref="Minimum"/> property is updated.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnMinimumChanged(double oldValue, double newValue)
		{
			// ScaleStart is what the layout code reads, so Minimum has no effect until it is
			// copied there.
			this.ScaleStart = newValue;
			this.ArangeElements();
		}


		#endregion Minimum

		#region Maximum

		/// <summary>Identifies the <see cref="Maximum"/> dependency property.</summary>
		/// <seealso cref="Maximum"/>
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum",
			typeof(double), typeof(QuantitativeScale),
			new PropertyMetadata(ScaleMaximum, OnMaximumChanged));

		/// <summary>
		/// Gets or sets the maximum value of the <see cref="QuantitativeScale"/>.
		/// </summary>
		/// <seealso cref="MaximumProperty"/>
		public double Maximum
		{
			get
			{
				return (double)this.GetValue(MaximumProperty);
			}
			set
			{
				this.SetValue(MaximumProperty, value);
			}
		}

		private static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnMaximumChanged((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary>
		/// Called when the value of the <see cref="Maximum"/> property is updated.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnMaximumChanged(double oldValue, double newValue)
		{
			this.ScaleEnd = newValue;
			this.ArangeElements();
		}


		#endregion Maximum

		#region TickMarkGroup

		/// <summary>Identifies the <see cref="TickMarkGroup"/> dependency property.</summary>
		/// <seealso cref="TickMarkGroup"/>
		public static readonly DependencyProperty TickMarkGroupProperty = DependencyProperty.Register("TickMarkGroup",
			typeof(BulletGraphTickMarkGroup), typeof(QuantitativeScale),
			new PropertyMetadata(null, OnTickMarkGroupChanged));

		/// <summary>
		/// Gets or sets the <see cref="BulletGraphTickMarkGroup"/> for the <see cref="QuantitativeScale"/>.
		/// </summary>
		/// <seealso cref="TickMarkGroupProperty"/>
		public BulletGraphTickMarkGroup TickMarkGroup
		{
			get
			{
				return (BulletGraphTickMarkGroup)this.GetValue(TickMarkGroupProperty);
			}
			set
			{
				this.SetValue(TickMarkGroupProperty, value);
			}
		}

		private static void OnTickMarkGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnTickMarkGroupChanged((BulletGraphTickMarkGroup)e.OldValue, (BulletGraphTickMarkGroup)e.NewValue);
		}

		private void OnTickMarkGroupChanged(BulletGraphTickMarkGroup oldValue, BulletGraphTickMarkGroup newValue)
		{
			// A null group is ignored, so clearing the property keeps the previous inner group in
			// use rather than removing tick marks.
			if (newValue != null)
			{
				this.InnerTickMarkGroup = newValue;
				newValue.Scale = this;
			}

			this.ArangeElements();
		}

		#endregion TickMarkGroup

		#region LabelGroup

		/// <summary>Identifies the <see cref="LabelGroup"/> dependency property.</summary>
		/// <seealso cref="LabelGroup"/>
		public static readonly DependencyProperty LabelGroupProperty = DependencyProperty.Register("LabelGroup",
			typeof(BulletGraphLabelGroup), typeof(QuantitativeScale),
			new PropertyMetadata(null, OnLabelGroupChanged));

		/// <summary>
		/// Gets or sets the <see cref="BulletGraphLabelGroup"/> for the <see cref="QuantitativeScale"/>.
		/// </summary>
		/// <seealso cref="LabelGroupProperty"/>
		public BulletGraphLabelGroup LabelGroup
		{
			get
			{
				return (BulletGraphLabelGroup)this.GetValue(LabelGroupProperty);
			}
			set
			{
				this.SetValue(LabelGroupProperty, value);
			}
		}

		private static void OnLabelGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnLabelGroupChanged((BulletGraphLabelGroup)e.OldValue, (BulletGraphLabelGroup)e.NewValue);
		}

		private void OnLabelGroupChanged(BulletGraphLabelGroup oldValue, BulletGraphLabelGroup newValue)
		{
			if (newValue != null)
			{
				// Same rule as the tick mark group: a null value leaves the last label group
				// active.
				this.InnerLabelGroup = newValue;
				newValue.Scale = this;
			}
			this.ArangeElements();
		}

		#endregion LabelGroup

		#region Ranges

		/// <summary>Identifies the <see cref="Ranges"/> dependency property.</summary>
		/// <seealso cref="Ranges"/>
		public static readonly DependencyProperty RangesProperty = DependencyProperty.Register("Ranges",
			typeof(ObservableCollection<QualitativeRange>), typeof(QuantitativeScale),
			new PropertyMetadata(null, OnRangesChanged));

		/// <summary>
		/// Gets or sets the colored bar displayed using the specified minimum, maximum, and scale ranges.
		/// </summary>
		/// <seealso cref="RangesProperty"/>
		public ObservableCollection<QualitativeRange> Ranges
		{
			get
			{
				return (ObservableCollection<QualitativeRange>)this.GetValue(RangesProperty);
			}
			set
			{
				this.SetValue(RangesProperty, value);
			}
		}

		private static void OnRangesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnRangesChanged((ObservableCollection<QualitativeRange>)e.OldValue, (ObservableCollection<QualitativeRange>)e.NewValue);
		}

		private void OnRangesChanged(ObservableCollection<QualitativeRange> oldValue, ObservableCollection<QualitativeRange> newValue)
		{
			// Unhooking the old collection stops its later edits from relaying out this scale.
			if (oldValue != null)
			{
				oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
			}

			if (newValue != null)
			{
				newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
				// Existing items in a newly assigned collection are given their Scale here, since
				// no Add event fires for them.
				this.SetRangesSettings(newValue);
			}

			ArangeElements();
		}

		private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				// Only added or replacing items need their Scale set; removals and resets still
				// fall through to the full relayout below.
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Replace:
					this.SetRangesSettings(e.NewItems);
					break;
			}

			ArangeElements();
		}

		private void SetRangesSettings(IList items)
		{
			// NewItems can be null for actions that carry no new items, so this guard keeps the
			// loop from failing.
			if (items == null)
				return;

			foreach (QualitativeRange range in items)
			{
				range.Scale = this;
			}
		}

		#endregion Ranges

		#region Animation

		/// <summary>Identifies the <see cref="Animation"/> dependency property.</summary>
		/// <seealso cref="Animation"/>
		public static readonly DependencyProperty AnimationProperty = DependencyProperty.Register("Animation",
			typeof(GaugeAnimation), typeof(QuantitativeScale),
			new PropertyMetadata(null, OnAnimationChanged));

		/// <summary>
		/// Gets or sets the default animation that is used by child elements of the <see cref="QuantitativeScale"/> if the 
		/// <see cref="ComparativeMeasure"/> and <see cref="FeaturedMeasure"/> values has changed.
		/// </summary>
		/// <seealso cref="AnimationProperty"/>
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

		private static void OnAnimationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			QuantitativeScale scale = (QuantitativeScale)d;
			scale.OnAnimationChanged((GaugeAnimation)e.OldValue, (GaugeAnimation)e.NewValue);
		}

		private void OnAnimationChanged(GaugeAnimation oldValue, GaugeAnimation newValue)
		{
			// SetAnimations reads BulletGraph's measure collections, so it cannot run before the
			// scale is attached and valid.
			if (this.BulletGraph == null || !this.IsValidScale)
				return;

			this.SetAnimations();
		}

		#endregion Animation

		#region ActualInterval

		/// <summary>
		/// Gets the actual interval of the <see cref="QuantitativeScale"/>.
		/// </summary>
		public override double ActualInterval
		{
			get
			{
				// Any positive Interval wins; zero or negative means the interval is chosen
				// automatically.
				if (this.Interval > 0)
					return this.Interval;

				return this.DetermineAutoInterval(this.ScaleStart, this.ScaleEnd);
			}
		}

		#endregion ActualInterval

		#endregion PublicProperties

		#region Private Properties

		private BulletGraphTickMarkGroup InnerTickMarkGroup { get; set; }

		private BulletGraphLabelGroup InnerLabelGroup { get; set; }

		private QualitativeRange ScaleBackground
		{
			get { return _scaleBackground; }
			set { _scaleBackground = value; }
		}

		#endregion Private Properties

		#region Internal Properties

		internal XamBulletGraph BulletGraph
		{
			get { return _bulletGraph; }
			set { _bulletGraph = value; }
		}

		internal Storyboard Storyboard
		{
			get { return _storyboard; }
			set { _storyboard = value; }
		}

		internal bool IsNegativePositiveRange
		{
			get
			{
				// True only when the span strictly crosses zero; a scale starting or ending
				// exactly at 0 does not count.
				return this.ScaleStart < 0 && this.ScaleEnd > 0;
			}
		}

		internal double RangeBreadth
		{
			get
			{
				double breadth = this.Breadth;
				// Tick marks on the inner edge take room from the ranges, so their length is
				// subtracted only when they are visible and inner-aligned.
				if (this.InnerTickMarkGroup != null && this.InnerTickMarkGroup.EdgeAlignment == TickMarkEdgeAlignment.InnerEdge &&
					this.InnerTickMarkGroup.Visibility == Visibility.Visible)
				{
					breadth -= this.InnerTickMarkGroup.Length;
				}

				return breadth;
			}
		}

		internal double IntervalStart
		{
			get
			{
				// For a span crossing zero the first interval is snapped to a multiple of the
				// interval, so labels and ticks land on zero; otherwise the start is used as is.
				if (this.ScaleStart < 0 && this.ScaleEnd > 0)
				{
					double interval = this.ActualInterval;

					// The int cast truncates toward zero, e.g. ScaleStart -35 with interval 20
					// gives step -1, remainder -15, and a result of -20, the first multiple at or
					// above the start.
					var step = (int)(this.ScaleStart / interval);

					var remainder = this.ScaleStart - interval * step;

					return this.ScaleStart - remainder;
				}

				return this.ScaleStart;
			}
		}

		private Grid ElementsContainer
		{
			get { return _elementsContainer; }
			set { _elementsContainer = value; }
		}

		#endregion Internal Properties

        protected override void OnOrientationChanged(Orientation oldValue, Orientation newValue)
		{
			base.OnOrientationChanged(oldValue, newValue);
			this.ArangeElements();
			this.PositionMarkers();
		}

		protected override void OnIsReversedChanged(bool oldValue, bool newValue)
		{
			base.OnIsReversedChanged(oldValue, newValue);
			this.ArangeElements();
		}

		protected override void OnIntervalChanged(double oldValue, double newValue)
		{
			this.ArangeElements();
		}

		protected override void InvalidateElements()
		{
			// AddingToParent defers drawing while the scale is being attached, and nothing is
			// drawn without a graph or with an invalid scale.
			if (this.BulletGraph == null || !this.IsValidScale || this.AddingToParent)
				return;

			if (this.InnerLabelGroup != null)
			{
				this.InnerLabelGroup.Draw();
			}

			if (this.InnerTickMarkGroup != null)
			{
				this.InnerTickMarkGroup.Draw();
			}

			if (this.BulletGraph.FeaturedMeasures != null)
			{
				foreach (FeaturedMeasure measure in this.BulletGraph.FeaturedMeasures)
				{
					measure.Invalidate();
				}
			}

			this.ScaleBackground.Invalidate();

			if (this.Ranges != null)
			{
				foreach (QualitativeRange range in this.Ranges)
				{
					range.Invalidate();
				}
			}

			if (this.BulletGraph.ComparativeMeasures != null)
			{
				foreach (ComparativeMeasure measure in this.BulletGraph.ComparativeMeasures)
				{
					measure.Invalidate();
				}
			}
		}

		internal void ArangeElements()
		{
			// Rebuilding must come before positioning, because PositionMarkers works on elements
			// PopulateRootElement just placed in the tree.
			if(this.BulletGraph != null)
			{
				this.PopulateRootElement();
				this.PositionMarkers();
			}
		}

        private void PrepareGrid()
        {
            this.RootElement.ColumnDefinitions.Clear();
            this.RootElement.RowDefinitions.Clear();

            // Horizontal layout puts the elements in a star row with an auto row below for labels;
            // vertical puts labels in an auto column 0 and elements in a star column 1.
            if (this.Orientation == Orientation.Horizontal)
			{
				this.RootElement.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
				this.RootElement.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
			}
			else
			{
				this.RootElement.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
				this.RootElement.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
        }

        internal override void PopulateRootElement()
		{
			// The root grid must already be in a visual tree; without it the elements are left
			// unbuilt until a later call.
			if (this.RootElement.Parent == null || !this.IsValidScale || this.BulletGraph == null)
				return;

			// Elements are removed from their old parents first, since a WPF element can have only
			// one parent and adding it again would fail.
			this.ClearElements();

			this.PrepareGrid();

			if (this.Orientation == Orientation.Vertical)
			{
				Grid.SetColumn(this.ElementsContainer, 1);
			}

			this.RootElement.Children.Add(this.ElementsContainer);

			Canvas backgroundCanvas = new Canvas();
			this.ElementsContainer.Children.Add(backgroundCanvas);

			// The background is sized by its Value, set to ScaleStart when reversed and ScaleEnd
			// otherwise, so it spans the whole scale.
			this.ScaleBackground.SuspendUpdates = true;
			if (this.IsReversed)
			{
				this.ScaleBackground.Value = this.ScaleStart;
			}
			else
			{
				this.ScaleBackground.Value = this.ScaleEnd;
			}
			this.ScaleBackground.SuspendUpdates = false;

			backgroundCanvas.Children.Add(this.ScaleBackground);

            if (this.Ranges != null)
            {
                Canvas rangesCanvas = new Canvas();

                this.ElementsContainer.Children.Add(rangesCanvas);

				foreach(QualitativeRange range in this.Ranges)
				{
					range.SuspendUpdates = true;
					rangesCanvas.Children.Add(range);
					range.SuspendUpdates = false;
				}

				rangesCanvas.Children.Clear();

				// Later children of a panel draw over earlier ones, so adding larger values first
				// keeps smaller ranges visible on top; reversing flips the order, e.g. values 30,
				// 60 and 100 are added as 100, 60, 30 normally and 30, 60, 100 when reversed.
				List<QualitativeRange> orderedRanges;

				if (this.IsReversed)
				{
					IOrderedEnumerable<QualitativeRange> range = Enumerable.OrderBy(this.Ranges, (el) => el.Value);
					orderedRanges = new List<QualitativeRange>(range);
				}
				else
				{
					IOrderedEnumerable<QualitativeRange> range = Enumerable.OrderByDescending(this.Ranges, (el) => el.Value);
					orderedRanges = new List<QualitativeRange>(range);
				}


				foreach (QualitativeRange range in orderedRanges)
				{
					range.SuspendUpdates = true;
					rangesCanvas.Children.Add(range);
					range.SuspendUpdates = false;
				}
			}

			if (this.InnerTickMarkGroup != null)
            {
                this.ElementsContainer.Children.Add(this.InnerTickMarkGroup);
            }

            if (this.BulletGraph.FeaturedMeasures != null)
			{
				foreach (FeaturedMeasure measure in this.BulletGraph.FeaturedMeasures)
				{
					// Each measure gets its own canvas in the same grid cell, so all measures
					// overlay the ranges and position themselves freely.
					Canvas markableCanvas = new Canvas();

					this.ElementsContainer.Children.Add(markableCanvas);

					markableCanvas.Children.Add(measure);
				}
            }

            if (this.BulletGraph.ComparativeMeasures != null)
            {
                foreach (ComparativeMeasure measure in this.BulletGraph.ComparativeMeasures)
                {
                    Canvas markableCanvas = new Canvas();

                    this.ElementsContainer.Children.Add(markableCanvas);

                    markableCanvas.Children.Add(measure);
                }
            }

			if(this.InnerLabelGroup != null)
            {
				// Labels sit in the root grid beside the elements container rather than inside it,
				// so they stay outside the area measured for Length and Breadth.
				this.RootElement.Children.Add(this.InnerLabelGroup);

				if(this.Orientation == Orientation.Horizontal)
				{
					Grid.SetRow(this.InnerLabelGroup, 1);
				}
            }
        }

		/// <summary>        
		/// Returns an automation peer implementation for the scale.
		/// </summary>
		/// <returns>The automation peer of the <see cref="QuantitativeScale"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new QuantitativeScaleAutomationPeer(this);
		}

        internal void ClearElements()
        {
			if (this.ElementsContainer != null)
			{
				// Child canvases are emptied before the container is cleared, which detaches
				// ranges and measures so they can be re-added on the next rebuild.
				foreach (var uiItem in this.ElementsContainer.Children)
				{
					Canvas canvas = uiItem as Canvas;
					if (canvas != null)
					{
						canvas.Children.Clear();
					}
				}

				this.ElementsContainer.Children.Clear();
			}

			this.RootElement.Children.Clear();
        }

		internal void PositionRanges()
		{
			if (this.Ranges != null)
			{
				List<QualitativeRange> orderedRanges;
				// Uses the same order as PopulateRootElement so z-order and drawing order agree;
				// with values 30, 60, 100 the 100 range gets ZIndex 1 and 30 gets ZIndex 3.
				if (this.IsReversed)
				{
					IOrderedEnumerable<QualitativeRange> range = Enumerable.OrderBy(this.Ranges, (el) => el.Value);
					orderedRanges = new List<QualitativeRange>(range);
				}
				else
				{
					IOrderedEnumerable<QualitativeRange> range = Enumerable.OrderByDescending(this.Ranges, (el) => el.Value);
					orderedRanges = new List<QualitativeRange>(range);
				}

				int zIndex = 1;
				foreach (QualitativeRange range in orderedRanges)
				{
					Panel.SetZIndex(range, zIndex);
					zIndex++;
					range.UpdatePosition(this);
				}
			}
		}

		internal void PositionMarkers()
		{
			// Also the SizeChanged path, so it needs its own guard rather than relying on
			// ArangeElements.
			if (this.BulletGraph == null || !this.IsValidScale)
				return;

			if (this.InnerLabelGroup != null)
			{
				this.InnerLabelGroup.Draw();
			}

			if (this.InnerTickMarkGroup != null)
			{
				this.InnerTickMarkGroup.Draw();
			}

			if (this.BulletGraph.FeaturedMeasures != null)
			{
				foreach (FeaturedMeasure measure in this.BulletGraph.FeaturedMeasures)
				{
					// Measures with their own or the scale's animation are skipped here;
					// SetAnimations moves them instead, so they are not first snapped to the final
					// position.
					if (measure.Animation == null && this.Animation == null)
					{
						measure.UpdatePosition(this);
					}
				}
			}

			this.ScaleBackground.UpdatePosition(this);

			this.PositionRanges();

			if (this.BulletGraph.ComparativeMeasures != null)
			{
				foreach (ComparativeMeasure measure in this.BulletGraph.ComparativeMeasures)
				{
					if (measure.Animation == null && this.Animation == null)
					{
						measure.UpdatePosition(this);
					}
				}
			}

			// Runs on every layout pass, so resizing or changing properties restarts any measure
			// animation.
			this.SetAnimations();
		}

		private void SetAnimations()
		{
			// Stopping and clearing drops the previous pass's timelines so each measure ends up
			// with at most one.
			this.Storyboard.Stop(this);
			this.Storyboard.Children.Clear();

			GaugeAnimation animation = this.Animation;

			if (this.BulletGraph.ComparativeMeasures != null)
			{
				foreach (ComparativeMeasure measure in this.BulletGraph.ComparativeMeasures)
				{
					DoubleAnimation doubleAnimation = measure.GetDoubleAnimation();
					// A measure's own animation takes precedence; the scale's Animation is used
					// only as a fallback, running from AnimationFromValue to the measure's Value,
					// and a measure with neither gets no animation.
					if (doubleAnimation != null)
					{
						measure.StartAnimation(this.Storyboard, doubleAnimation);
					}
					else if (animation != null)
					{
						doubleAnimation = animation.CreateDoubleAnimation();
						measure.StartAnimation(this.Storyboard, doubleAnimation, measure.AnimationFromValue, measure.Value);
					}
				}
			}
			if (this.BulletGraph.FeaturedMeasures != null)
			{
				foreach (FeaturedMeasure measure in this.BulletGraph.FeaturedMeasures)
				{
					DoubleAnimation doubleAnimation = measure.GetDoubleAnimation();
					if (doubleAnimation != null)
					{
						measure.StartAnimation(this.Storyboard, doubleAnimation);
					}
					else if (animation != null)
					{
						doubleAnimation = animation.CreateDoubleAnimation();
						measure.StartAnimation(this.Storyboard, doubleAnimation, measure.AnimationFromValue, measure.Value);
					}
				}
			}
			this.Storyboard.Begin(this, null);
		}

		private double DetermineAutoInterval(double minimum, double maximum)
		{
			// Exponent rounds log10 up, so exact powers of ten give a mantissa of 10 and other
			// values a mantissa from 1 up to 10.
			Func<double, double> Exponent = x => Math.Ceiling(Math.Log(x, 10));
			Func<double, double> Mantissa = x => x / Math.Pow(10, Exponent(x) - 1);
			double desiredDistanceBetweenIntervalLabels = 6.4;
			// Allows about 6.4 labels per 200 units of Length, e.g. 12.8 labels at a Length of
			// 400; at Length 0 the loop stops after the first step and the power of ten is
			// returned.
			double desiredMaxNumerOfIntervalLabels = this.Length / 200 * desiredDistanceBetweenIntervalLabels;
			double range = Math.Abs(minimum - maximum);
			double largestInterval = Math.Pow(10, Exponent(range));
			double interval = largestInterval;
			// Steps down through 10, 5, 2, 1 multiples until one more step would exceed the label
			// budget. With range 100 and Length 400: 100 to 50 (2 labels), 20 (5), 10 (10), then 5
			// gives 20 > 12.8, so 10 is returned.
			while (true)
			{
				int mantissa = ((int)(Mantissa(interval)));
				if (mantissa == 5)
				{
					interval = RemoveNoiseFromDoubleMath(interval / 2.5);
				}
				else if (mantissa == 2 || mantissa == 1 || mantissa == 10)
				{
					interval = RemoveNoiseFromDoubleMath(interval / 2);
				}
				else
				{
					// Mantissas other than 1, 2, 5 or 10 end the search with the last accepted
					// interval.
					break;
				}
				if (range / interval > desiredMaxNumerOfIntervalLabels)
				{
					break;
				}
				largestInterval = interval;
			}

			return largestInterval;
		}

		private static double RemoveNoiseFromDoubleMath(double value)
		{
			// Converting a double to decimal rounds to 15 significant digits, wiping out division
			// noise such as 0.30000000000000004; the exponent check keeps the value within
			// decimal's range, and larger or tinier values round-trip through an invariant-culture
			// string instead.
			if (value == 0 || Math.Abs(Math.Log10(Math.Abs(value))) < 27)
			{
				return (double)(decimal)value;
			}
			return double.Parse(value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}

		void ElementsContainer_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Length runs along the scale and Breadth across it, e.g. a 400 by 30 horizontal
			// container gives Length 400 and Breadth 30; vertical swaps them.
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
			this.PositionMarkers();
		}
	}
}
