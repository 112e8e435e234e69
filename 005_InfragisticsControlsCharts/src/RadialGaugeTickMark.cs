using System.Windows;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents a tick mark in a RadialGaugeScale.
	/// </summary>
	public class RadialGaugeTickMark : TickMark
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RadialGaugeTickMark"/> class.
		/// </summary>
		public RadialGaugeTickMark()
		{
			this.DefaultStyleKey = typeof(RadialGaugeTickMark);
		}
	}
}
