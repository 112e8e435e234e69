// Stand-in for the Infragistics segmented digit base class (Infragistics.Controls.Charts.SegmentedDigit), written for this project from its callers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// A digit drawn from segments: the segments that the program of the shown character names are lit,
    /// the others hidden. Inheritors bind the segment shapes from their template and give the program of each character.
    /// </summary>
    public abstract class SegmentedDigit : Control
    {
        /// <summary>
        /// The segments of a digit, as flags.
        /// </summary>
        [Flags]
        protected internal enum SegmentProgram
        {
            None = 0,
            Top = 1 << 0,
            Middle = 1 << 1,
            Bottom = 1 << 2,
            LeftTop = 1 << 3,
            LeftBottom = 1 << 4,
            RightTop = 1 << 5,
            RightBottom = 1 << 6,
            LeftTopDiagonal = 1 << 7,
            CenterTop = 1 << 8,
            RightTopDiagonal = 1 << 9,
            LeftBottomDiagonal = 1 << 10,
            CenterBottom = 1 << 11,
            RightBottomDiagonal = 1 << 12,
            CenterLeft = 1 << 13,
            CenterRight = 1 << 14
        }

        /// <summary>
        /// Identifies the <see cref="Character"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CharacterProperty = DependencyProperty.Register(
            "Character", typeof(char), typeof(SegmentedDigit),
            new PropertyMetadata(' ', (d, e) => ((SegmentedDigit)d).UpdateElements()));

        /// <summary>
        /// Gets or sets the character the digit shows.
        /// </summary>
        public char Character
        {
            get { return (char)this.GetValue(CharacterProperty); }
            set { this.SetValue(CharacterProperty, value); }
        }

        protected Shape ElementTop { get; set; }
        protected Shape ElementMiddle { get; set; }
        protected Shape ElementBottom { get; set; }
        protected Shape ElementLeftTop { get; set; }
        protected Shape ElementLeftBottom { get; set; }
        protected Shape ElementRightTop { get; set; }
        protected Shape ElementRightBottom { get; set; }
        protected Shape ElementLeftTopDiagonal { get; set; }
        protected Shape ElementCenterTop { get; set; }
        protected Shape ElementRightTopDiagonal { get; set; }
        protected Shape ElementLeftBottomDiagonal { get; set; }
        protected Shape ElementCenterBottom { get; set; }
        protected Shape ElementRightBottomDiagonal { get; set; }
        protected Shape ElementCenterLeft { get; set; }
        protected Shape ElementCenterRight { get; set; }

        /// <summary>
        /// Gets the segments that show <paramref name="value"/>.
        /// </summary>
        protected abstract SegmentProgram GetProgram(char value);

        /// <summary>
        /// Lights the segments of the shown character and hides the others.
        /// </summary>
        protected void UpdateElements()
        {
            SegmentProgram program = this.GetProgram(this.Character);
            Light(this.ElementTop, program, SegmentProgram.Top);
            Light(this.ElementMiddle, program, SegmentProgram.Middle);
            Light(this.ElementBottom, program, SegmentProgram.Bottom);
            Light(this.ElementLeftTop, program, SegmentProgram.LeftTop);
            Light(this.ElementLeftBottom, program, SegmentProgram.LeftBottom);
            Light(this.ElementRightTop, program, SegmentProgram.RightTop);
            Light(this.ElementRightBottom, program, SegmentProgram.RightBottom);
            Light(this.ElementLeftTopDiagonal, program, SegmentProgram.LeftTopDiagonal);
            Light(this.ElementCenterTop, program, SegmentProgram.CenterTop);
            Light(this.ElementRightTopDiagonal, program, SegmentProgram.RightTopDiagonal);
            Light(this.ElementLeftBottomDiagonal, program, SegmentProgram.LeftBottomDiagonal);
            Light(this.ElementCenterBottom, program, SegmentProgram.CenterBottom);
            Light(this.ElementRightBottomDiagonal, program, SegmentProgram.RightBottomDiagonal);
            Light(this.ElementCenterLeft, program, SegmentProgram.CenterLeft);
            Light(this.ElementCenterRight, program, SegmentProgram.CenterRight);
        }

        private static void Light(Shape segment, SegmentProgram program, SegmentProgram flag)
        {
            if (segment != null)
            {
                segment.Visibility = (program & flag) == flag ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }
}
