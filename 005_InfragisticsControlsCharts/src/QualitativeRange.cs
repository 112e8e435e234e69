/*
 * Draws one colored range of the bullet graph as a band running from one edge of the scale to the
 * mapped Value. The band spans the StartExtent-to-EndExtent part of the scale's range breadth,
 * which by default is all of it. Unless SuspendUpdates is set, Invalidate hands repositioning to
 * the QuantitativeScale's PositionRanges once the bullet graph has been arranged. UpdatePosition
 * then computes the band's size and Canvas position from rounded coordinates.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Infragistics.Controls.Charts.AutomationPeers;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a colored (restricted) range for a <see cref="XamBulletGraph"/>.
    /// </summary>
    public class QualitativeRange : GaugeBarMarkerBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="QualitativeRange"/> class.
        /// </summary>
        public QualitativeRange()
        {
            this.DefaultStyleKey = typeof(QualitativeRange);
            // Together with the Math.Round calls in UpdatePosition, this keeps the band's edges
            // aligned to device pixels.
            this.SnapsToDevicePixels = true;

            // By default the range covers the entire bar
            this.StartExtent = 0;
            this.EndExtent = 1;
        }

        #endregion Constructor

        #region Members

        /// <summary>
        /// While true, Invalidate returns at once, so property changes cause no repositioning.
        /// </summary>
        private bool _suspendUpdates;

        #endregion Members

        #region Internal Properties

        internal bool SuspendUpdates
        {
            get { return this._suspendUpdates; }
            set { this._suspendUpdates = value; }
        }

        #endregion Internal Properties

        #region Overrides

        #region Protected Methods

        internal override void Invalidate()
        {
            if (this.SuspendUpdates)
            {
                return;
            }

            var scale = this.Scale as QuantitativeScale;

            // Repositioning waits until the bullet graph reports that it is arranged, and earlier
            // invalidations are dropped.
            if (scale != null && scale.BulletGraph != null && scale.BulletGraph.IsArranged)
            {
                scale.PositionRanges();
            }
        }

        internal override void UpdatePosition(GaugeScaleBase gaugeScale)
        {
            var scale = this.Scale as QuantitativeScale;

            // Position along the scale
            var drawValue = Math.Round(gaugeScale.Map(this.Value));

            // Position off the scale
            var offset = Math.Round(scale.Breadth - scale.RangeBreadth);
            // With the default extents of 0 and 1, the band starts at 0 and is RangeBreadth deep.
            // Each of these values is rounded to whole units.
            var drawStart = Math.Round(scale.RangeBreadth * this.StartExtent);
            var drawEnd = Math.Round(scale.RangeBreadth * this.EndExtent);
            var drawDepth = Math.Round(Math.Max(0, drawEnd - drawStart));

            if (drawDepth < 0)
            {
                drawDepth = 0;
            }

            if (gaugeScale.Orientation == System.Windows.Controls.Orientation.Horizontal)
            {
                if (drawValue < 0)
                {
                    drawValue = 0;
                }
                else if (drawValue > scale.Length)
                {
                    drawValue = scale.Length;
                }

                // The horizontal band always starts at the left edge and is as wide as the clamped
                // value location, so a location of 137.6 gives a band 138 wide.
                this.Width = drawValue;
                Canvas.SetTop(this, drawStart);
                Canvas.SetLeft(this, 0);
                this.Height = drawDepth;
            }
            else
            {
                if (drawValue > gaugeScale.Length)
                {
                    drawValue = (double)gaugeScale.Length;
                }
                else if (drawValue < 0)
                {
                    drawValue = 0;
                }

                // A value below the scale Minimum forces the location to Length, which gives the
                // band zero height.
                if (this.Value < scale.Minimum)
                {
                    drawValue = gaugeScale.Length;
                }

                // Vertical bands run from the value's location down to the bottom edge. With
                // Length 200 and a location of 60, the band starts at 60 and is 140 tall, shifted
                // across by offset plus drawStart.
                this.Height = gaugeScale.Length - drawValue;
                this.Width = drawDepth;
                Canvas.SetLeft(this, offset + drawStart);
                Canvas.SetTop(this, drawValue);
            }
        }

		/// <summary>
		/// Returns <see cref="AutomationPeer"/> for <see cref="QualitativeRange"/> class. 
		/// </summary>
		/// <returns>A <see cref="QualitativeRangeAutomationPeer"/></returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new QualitativeRangeAutomationPeer(this);
        }

        #endregion Protected Methods

        #endregion Overrides
    }
}
