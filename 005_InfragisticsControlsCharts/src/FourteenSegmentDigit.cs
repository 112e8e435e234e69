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
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementLeftTopName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementRightBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementCenterLeftName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementCenterRightName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementTopName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementLeftTopDiagonalName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementCenterTopName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementRightTopDiagonalName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementRightTopName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementLeftBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementLeftBottomDiagonalName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementCenterBottomName, Type = typeof(Shape))]
	[TemplatePart(Name = FOURTEENSEGMENTDIGIT_elementRightBottomDiagonalName, Type = typeof(Shape))]
	public class FourteenSegmentDigit : SegmentedDigit
	{
		const string FOURTEENSEGMENTDIGIT_elementTopName = "top";
		const string FOURTEENSEGMENTDIGIT_elementLeftTopName = "leftTop";
		const string FOURTEENSEGMENTDIGIT_elementLeftTopDiagonalName = "leftTopDiagonal";
		const string FOURTEENSEGMENTDIGIT_elementCenterTopName = "centerTop";
		const string FOURTEENSEGMENTDIGIT_elementRightTopDiagonalName = "rightTopDiagonal";
		const string FOURTEENSEGMENTDIGIT_elementRightTopName = "rightTop";
		const string FOURTEENSEGMENTDIGIT_elementLeftBottomName = "leftBottom";
		const string FOURTEENSEGMENTDIGIT_elementLeftBottomDiagonalName = "leftBottomDiagonal";
		const string FOURTEENSEGMENTDIGIT_elementCenterBottomName = "centerBottom";
		const string FOURTEENSEGMENTDIGIT_elementRightBottomDiagonalName = "rightBottomDiagonal";
		const string FOURTEENSEGMENTDIGIT_elementRightBottomName = "rightBottom";
		const string FOURTEENSEGMENTDIGIT_elementBottomName = "bottom";
		const string FOURTEENSEGMENTDIGIT_elementCenterLeftName = "centerLeft";
		const string FOURTEENSEGMENTDIGIT_elementCenterRightName = "centerRight";


		/// <summary>
		/// Initializes a new instance of the <see cref="FourteenSegmentDigit"/> class.
		/// </summary>
		public FourteenSegmentDigit()
		{
			this.DefaultStyleKey = typeof(FourteenSegmentDigit);
		}

		/// <summary>
		/// Updates the template.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// bind template elements as necessary
			ElementTop = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementTopName) as Shape;
			ElementLeftTop = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementLeftTopName) as Shape;
			ElementLeftTopDiagonal = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementLeftTopDiagonalName) as Shape;
			ElementCenterTop = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementCenterTopName) as Shape;
			ElementRightTopDiagonal = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementRightTopDiagonalName) as Shape;
			ElementRightTop = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementRightTopName) as Shape;
			ElementLeftBottom = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementLeftBottomName) as Shape;
			ElementLeftBottomDiagonal = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementLeftBottomDiagonalName) as Shape;
			ElementCenterBottom = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementCenterBottomName) as Shape;
			ElementRightBottomDiagonal = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementRightBottomDiagonalName) as Shape;
			ElementRightBottom = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementRightBottomName) as Shape;
			ElementBottom = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementBottomName) as Shape;
			ElementCenterLeft = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementCenterLeftName) as Shape;
			ElementCenterRight = this.GetTemplateChild(FOURTEENSEGMENTDIGIT_elementCenterRightName) as Shape;

			UpdateElements();
		}

		/// <summary>
		/// Gets the segment program for the <paramref name="value"/>.
		/// </summary>
		/// <param name="value">The vallue.</param>
		/// <returns></returns>
		protected override SegmentedDigit.SegmentProgram GetProgram(char value)
		{
			switch (value)
			{
				case '0':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal;
				case '1':
					return SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.RightBottom;
				case '2':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '3':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '4':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '5':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '6':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '7':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.RightBottom;
				case '8':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '9':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'A':
				case 'a':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'B':
				case 'b':
					return SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'C':
				case 'c':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom;
				case 'D':
				case 'd':
					return SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'E':
				case 'e':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'F':
				case 'f':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'G':
				case 'g':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'H':
				case 'h':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'I':
				case 'i':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.CenterTop
						| SegmentedDigit.SegmentProgram.CenterBottom;
				case 'J':
				case 'j':
					return SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom;
				case 'K':
				case 'k':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightTopDiagonal
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal;
				case 'L':
				case 'l':
					return SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom;
				case 'M':
				case 'm':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.RightTopDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case 'N':
				case 'n':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case 'O':
				case 'o':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom;
				case 'P':
				case 'p':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'Q':
				case 'q':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal;
				case 'R':
				case 'r':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal;
				case 'S':
				case 's':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case 'T':
				case 't':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.CenterTop
						| SegmentedDigit.SegmentProgram.CenterBottom;
				case 'U':
				case 'u':
					return SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom;
				case 'V':
				case 'v':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal;
				case 'W':
				case 'w':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.LeftBottom
						| SegmentedDigit.SegmentProgram.RightBottom
						| SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal;
				case 'X':
				case 'x':
					return SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case 'Y':
				case 'y':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.RightTop
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight
						| SegmentedDigit.SegmentProgram.CenterBottom;
				case 'Z':
				case 'z':
					return SegmentedDigit.SegmentProgram.Top
						| SegmentedDigit.SegmentProgram.Bottom
						| SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal;
				case '+':
					return SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight
						| SegmentedDigit.SegmentProgram.CenterTop
						| SegmentedDigit.SegmentProgram.CenterBottom;
				case '-':
					return SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight;
				case '*':
					return SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal
						| SegmentedDigit.SegmentProgram.CenterLeft
						| SegmentedDigit.SegmentProgram.CenterRight
						| SegmentedDigit.SegmentProgram.CenterTop
						| SegmentedDigit.SegmentProgram.CenterBottom
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case '/':
					return SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.RightTopDiagonal;
				case '\\':
					return SegmentedDigit.SegmentProgram.RightBottomDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case '"':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.CenterTop;
				case '_':
					return SegmentedDigit.SegmentProgram.Bottom;
				case '^':
					return SegmentedDigit.SegmentProgram.LeftTop
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;
				case '<':
					return SegmentedDigit.SegmentProgram.RightTopDiagonal
						| SegmentedDigit.SegmentProgram.RightBottomDiagonal;
				case '>':
					return SegmentedDigit.SegmentProgram.LeftBottomDiagonal
						| SegmentedDigit.SegmentProgram.LeftTopDiagonal;

			}

			return SegmentedDigit.SegmentProgram.None;
		}
	}
}
