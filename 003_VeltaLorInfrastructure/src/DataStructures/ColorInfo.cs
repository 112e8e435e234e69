using System;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Serializable holder of a colour's channels, so a colour can be kept in saved state.
    /// </summary>
    [Serializable]
    public class ColorInfo
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public ColorInfo()
        {
        }

        public ColorInfo(Color color)
        {
            FromColor(color);
        }

        public void FromColor(Color color)
        {
            A = color.A;
            R = color.R;
            G = color.G;
            B = color.B;
        }

        public Color GetColor()
        {
            return Color.FromArgb(A, R, G, B);
        }

        /// <summary>
        /// A brush painting this colour.
        /// </summary>
        public SolidColorBrush GetSolidBrush()
        {
            return new SolidColorBrush(GetColor());
        }

        public static implicit operator Color(ColorInfo colorInfo)
        {
            return colorInfo.GetColor();
        }

        public static implicit operator ColorInfo(Color color)
        {
            return new ColorInfo(color);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ColorInfo;
            return other != null && other.A == A && other.R == R && other.G == G && other.B == B;
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }
}
