using System;

#if SILVERLIGHT
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
#else
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
#endif

namespace Infragistics.Controls.Charts
{
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementTopName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementMiddleName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementLeftTopName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementLeftBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementRightTopName, Type = typeof(Shape))]
	[TemplatePart(Name = SEVENSEGMENTDIGIT_elementRightBottomName, Type = typeof(Shape))]
	public class SevenSegmentDigit : SegmentedDigit
	{
		const string SEVENSEGMENTDIGIT_elementTopName = "top";
		const string SEVENSEGMENTDIGIT_elementMiddleName = "middle";
		const string SEVENSEGMENTDIGIT_elementBottomName = "bottom";
		const string SEVENSEGMENTDIGIT_elementLeftTopName = "leftTop";
		const string SEVENSEGMENTDIGIT_elementLeftBottomName = "leftBottom";
		const string SEVENSEGMENTDIGIT_elementRightTopName = "rightTop";
		const string SEVENSEGMENTDIGIT_elementRightBottomName = "rightBottom";


		/// <summary>
		/// Initializes a new instance of the <see cref="SevenSegmentDigit"/> class.
		/// </summary>
		public SevenSegmentDigit()
		{
			this.DefaultStyleKey = typeof(SevenSegmentDigit);
		}

		/// <summary>
		/// Updates the template.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// bind template elements as necessary
			ElementTop = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementTopName) as Shape;
			ElementMiddle = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementMiddleName) as Shape;
			ElementBottom = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementBottomName) as Shape;
			ElementLeftTop = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementLeftTopName) as Shape;
			ElementLeftBottom = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementLeftBottomName) as Shape;
			ElementRightTop = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementRightTopName) as Shape;
			ElementRightBottom = this.GetTemplateChild(SEVENSEGMENTDIGIT_elementRightBottomName) as Shape;

			UpdateElements();
		}

		protected override SegmentedDigit.SegmentProgram GetProgram(char value)
                {
                        switch (value)
                        {
                                case '-':
                                        return SegmentedDigit.SegmentProgram.Middle;
                                case '0':
                                        return SegmentedDigit.SegmentProgram.Top
                                                | SegmentedDigit.SegmentProgram.Bottom
                                                | SegmentedDigit.SegmentProgram.LeftTop
                                                | SegmentedDigit.SegmentProgram.RightTop
                                                | SegmentedDigit.SegmentProgram.LeftBottom
                                                | SegmentedDigit.SegmentProgram.RightBottom;
                                case '1':
                                        return SegmentedDigit.SegmentProgram.RightTop
                                                | SegmentedDigit.SegmentProgram.RightBottom;
                                case '2':
                                        return SegmentedDigit.SegmentProgram.Top
                                                | SegmentedDigit.SegmentProgram.Middle
                                                | SegmentedDigit.SegmentProgram.Bottom
                                                | SegmentedDigit.SegmentProgram.RightTop
                                                | SegmentedDigit.SegmentProgram.LeftBottom;
                                case '3':
                                        return SegmentedDigit.SegmentProgram.Top
                                                | SegmentedDigit.SegmentProgram.Middle
                                                | SegmentedDigit.SegmentProgram.Bottom
                                                | SegmentedDigit.SegmentProgram.RightTop
                                                | SegmentedDigit.SegmentProgram.RightBottom;
			case '4':
				return SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.RightBottom;
			case '5':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.RightBottom;
			case '6':
                                return SegmentedDigit.SegmentProgram.Top
                                        | SegmentedDigit.SegmentProgram.Middle
                                        | SegmentedDigit.SegmentProgram.Bottom
                                        | SegmentedDigit.SegmentProgram.LeftTop
                                        | SegmentedDigit.SegmentProgram.LeftBottom
                                        | SegmentedDigit.SegmentProgram.RightBottom;
			case '7':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.RightBottom;
			case '8':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.LeftBottom
					| SegmentedDigit.SegmentProgram.RightBottom;
			case '9':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.RightBottom;
			case 'A':
			case 'a':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.LeftBottom
					| SegmentedDigit.SegmentProgram.RightBottom;
			case 'B':
			case 'b':
				return SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.LeftBottom
					| SegmentedDigit.SegmentProgram.RightBottom;
			case 'C':
			case 'c':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.LeftBottom;
			case 'D':
			case 'd':
				return SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.RightTop
					| SegmentedDigit.SegmentProgram.LeftBottom
					| SegmentedDigit.SegmentProgram.RightBottom;
			case 'E':
			case 'e':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.Bottom
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.LeftBottom;
			case 'F':
			case 'f':
				return SegmentedDigit.SegmentProgram.Top
					| SegmentedDigit.SegmentProgram.Middle
					| SegmentedDigit.SegmentProgram.LeftTop
					| SegmentedDigit.SegmentProgram.LeftBottom;
			}

			return SegmentedDigit.SegmentProgram.None;
		}
	}
}
