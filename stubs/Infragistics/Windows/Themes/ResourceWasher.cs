// Stand-in for the Infragistics WPF class Infragistics.Windows.Themes.ResourceWasher, written for this project from its callers.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows.Themes
{
    public enum WashMode
    {
        SoftLightBlend
    }

    /// <summary>
    /// A copy of SourceDictionary whose colours, solid brushes and gradient brushes are blended
    /// with WashColor when AutoWash is on; with AutoWash off the entries are copied as they are.
    /// The copy is rebuilt whenever one of the four settings changes.
    /// </summary>
    public class ResourceWasher : ResourceDictionary
    {
        private ResourceDictionary sourceDictionary;
        private bool autoWash;
        private WashMode washMode;
        private Color washColor;

        public ResourceDictionary SourceDictionary
        {
            get { return sourceDictionary; }
            set { sourceDictionary = value; Wash(); }
        }

        public bool AutoWash
        {
            get { return autoWash; }
            set { autoWash = value; Wash(); }
        }

        public WashMode WashMode
        {
            get { return washMode; }
            set { washMode = value; Wash(); }
        }

        public Color WashColor
        {
            get { return washColor; }
            set { washColor = value; Wash(); }
        }

        private void Wash()
        {
            Clear();
            if (sourceDictionary != null)
                CopyFrom(sourceDictionary);
        }

        private void CopyFrom(ResourceDictionary source)
        {
            // Merged dictionaries first, so the source's own entries win as they do in WPF lookups.
            foreach (var merged in source.MergedDictionaries)
                CopyFrom(merged);
            foreach (DictionaryEntry entry in source)
                this[entry.Key] = autoWash ? WashValue(entry.Value) : entry.Value;
        }

        private object WashValue(object value)
        {
            if (value is Color)
                return Blend((Color)value);

            var solid = value as SolidColorBrush;
            if (solid != null)
            {
                var washed = new SolidColorBrush(Blend(solid.Color)) { Opacity = solid.Opacity };
                washed.Freeze();
                return washed;
            }

            var gradient = value as GradientBrush;
            if (gradient != null)
            {
                var washed = gradient.Clone();
                foreach (var stop in washed.GradientStops)
                    stop.Color = Blend(stop.Color);
                washed.Freeze();
                return washed;
            }
            return value;
        }

        /// <summary>
        /// Soft-light blend of each channel: (1 - 2w)·c² + 2w·c, with c the resource's channel and
        /// w the wash colour's, both scaled to 0..1. Alpha is kept.
        /// </summary>
        private Color Blend(Color color)
        {
            return Color.FromArgb(color.A, Blend(color.R, washColor.R), Blend(color.G, washColor.G), Blend(color.B, washColor.B));
        }

        private static byte Blend(byte channel, byte wash)
        {
            double c = channel / 255.0, w = wash / 255.0;
            var result = (1 - 2 * w) * c * c + 2 * w * c;
            return (byte)Math.Round(Math.Max(0, Math.Min(1, result)) * 255);
        }
    }
}
