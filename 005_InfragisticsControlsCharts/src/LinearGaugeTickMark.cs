/*
 * A tick mark for the linear gauge that looks up its own default style and holds an internal scale
 * value, which starts at 0.
 */
using System.Windows;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// A tick mark for the LinearGauge
	/// </summary>
    public class LinearGaugeTickMark : TickMark
    {
        #region Construction

        public LinearGaugeTickMark()
            : base()
        {
            this.DefaultStyleKey = typeof(LinearGaugeTickMark);
        }

        #endregion

        #region Public Properties

        #region Value
        /// <summary>
        /// A plain backing field: setting Value triggers no layout or redraw.
        /// </summary>
        double _Value = 0;
		
		internal double Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
        #endregion

        #endregion
    }
}
