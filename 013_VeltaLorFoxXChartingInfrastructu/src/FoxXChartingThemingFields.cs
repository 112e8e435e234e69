/*
 * Gives chart code typed access to theme resources. String key fields name the resources, and each
 * property looks up its resource through InfrastructureFacade on every read, then casts it to
 * Color or SolidColorBrush. Nothing is cached, so a change in the resource store shows up on the
 * next read.
 */
using System.Windows.Media;

using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ChartingInfrastructure
{
	public static class FoxXChartingThemingFields
	{
		/// <summary>
		/// The key fields are public, static and writable. Assigning one changes which resource is
		/// fetched from then on by the properties that read that field.
		/// </summary>
		public static string ChartTransButtonStyleResourceKey = "FoxX_ChartTransButtonStyle";
		public static string ChartBackgroundBrushResourceKey = "ChartBackgroundBrush";
		public static string ChartGridStrokeBrushResourceKey = "ChartGridStrokeBrush";
		public static string ChartFontForegroundBrushResourceKey = "ChartFontForegroundBrush";
		public static string ChartLineStudyStrokeResourceKey = "ChartLineStudyStroke";
		public static string ChartDialogsBackgroundResourceKey = "ChartDialogsBackground";
		public static string ChartInfoPanelForegroundResourceKey = "ChartInfoPanelForeground";
		public static string ChartInfoPanelBackgroundResourceKey = "ChartInfoPanelBackground";
		public static string ChartScrollerTrackButtonsBackgroundResourceKey = "ChartScrollerTrackButtonsBackgroundBrush";
		public static string ChartScrollerThumbButtonBackgroundResourceKey = "ChartScrollerThumbButtonBackgroundBrush";
		/// <summary>
		/// ChartUpColor and ChartDownColor below read these two keys, so callers can use either the
		/// key or the typed colour.
		/// </summary>
		public static string ChartUpColorResourceKey = "ChartUpColor";
		public static string ChartDownColorResourceKey = "ChartDownColor";
		public static string ChartViewBackgroundBrushResourceKey = "ChartViewBackgroundBrush";
		public static string ChartGridYAxisBrushResourceKey = "ChartGridYAxisBrush";

		/// <summary>
		/// These three colour getters use literal keys that have no matching field. The cast
		/// unboxes the resource, so a missing (null) resource throws NullReferenceException and a
		/// resource of another type throws InvalidCastException.
		/// </summary>
		public static Color ChartSeriesStrokeColor
		{
			get
			{
				return (Color)InfrastructureFacade.Instance.GetResource("ChartSeriesStrokeColor");
			}
		}
		public static Color ChartCrossHairsColor
		{
			get
			{
				return (Color)InfrastructureFacade.Instance.GetResource("ChartCrossHairsColor");
			}
		}
		public static Color ChartGridStrokeColor
		{
			get
			{
				return (Color)InfrastructureFacade.Instance.GetResource("ChartGridStrokeColor");
			}
		}
		public static Color ChartUpColor
		{
			get
			{
				return (Color)InfrastructureFacade.Instance.GetResource(ChartUpColorResourceKey);
			}
		}
		public static Color ChartDownColor
		{
			get
			{
				return (Color)InfrastructureFacade.Instance.GetResource(ChartDownColorResourceKey);
			}
		}
		/// <summary>
		/// The background is stored as a brush, so the colour is taken from the SolidColorBrush's
		/// Color. A null brush throws here instead of returning null.
		/// </summary>
		public static Color ChartBackgroundColor
		{
			get
			{
				return ((SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartBackgroundBrushResourceKey)).Color;
			}
		}
		/// <summary>
		/// Brush getters use a reference cast. A missing resource comes back as null, while a
		/// resource that is not a SolidColorBrush throws InvalidCastException.
		/// </summary>
		public static SolidColorBrush ChartGridStrokeBrush
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartGridStrokeBrushResourceKey);
			}
		}
		public static SolidColorBrush ChartFontForeground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartFontForegroundBrushResourceKey);
			}
		}
		public static SolidColorBrush ChartLineStudyStroke
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartLineStudyStrokeResourceKey);
			}
		}
		public static SolidColorBrush ChartDialogsBackground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartDialogsBackgroundResourceKey);
			}
		}
		public static SolidColorBrush ChartInfoPanelForeground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartInfoPanelForegroundResourceKey);
			}
		}
		public static SolidColorBrush ChartInfoPanelBackground
		{
			get
			{
				// This getter uses the same key text as ChartInfoPanelBackgroundResourceKey, but
				// as a literal, so reassigning that field does not change what it returns.
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("ChartInfoPanelBackground");
			}
		}
		public static SolidColorBrush ChartScrollerTrackButtonsBackground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartScrollerTrackButtonsBackgroundResourceKey);
			}
		}
		public static SolidColorBrush ChartScrollerThumbButtonBackground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource(ChartScrollerThumbButtonBackgroundResourceKey);
			}
		}
		/// <summary>
		/// The custom horizontal-line getters come in two pairs, one normal and one whose keys
		/// mention NoSeries, and all four use literal keys.
		/// </summary>
		public static SolidColorBrush ChartCustomHorLineValueForegroundBrush
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("ChartCustomHorLineValueForeground");
			}
		}
		public static SolidColorBrush ChartCustomHorLineValueBackgroundBrush
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("ChartCustomHorLineValueBackground");
			}
		}
		public static SolidColorBrush ChartCustomHorLineValueNoSeriesForeground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("ChartCustomHorLineValueNoSeriesForeground");
			}
		}
		public static SolidColorBrush ChartCustomHorLineValueNoSeriesBackground
		{
			get
			{
				return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("ChartCustomHorLineValueNoSeriesBackground");
			}
		}
	}
}
