using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.Utilities
{
    /// <summary>
    /// Small helpers shared by views and view models.
    /// </summary>
    public static class HelperMethods
    {
        private const int InternetOptionEndBrowserSession = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(System.IntPtr hInternet, int dwOption, System.IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// Breaks the text into lines of at most width characters, at spaces where it can; a
        /// word longer than width stands on a line of its own.
        /// </summary>
        public static string Wrap(string text, int width)
        {
            if (string.IsNullOrEmpty(text) || width <= 0)
                return text;
            var result = new StringBuilder();
            var line = new StringBuilder();
            foreach (string word in text.Split(' '))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > width)
                {
                    result.Append(line).Append(System.Environment.NewLine);
                    line.Clear();
                }
                if (line.Length > 0)
                    line.Append(' ');
                line.Append(word);
            }
            return result.Append(line).ToString();
        }

        /// <summary>
        /// Nearest ancestor of type T in the visual tree (the logical tree where there is no
        /// visual parent), starting from the element itself.
        /// </summary>
        public static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                    return (T)current;
                DependencyObject parent = current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(current) : null;
                current = parent ?? LogicalTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// Deep copy of the items, through binary serialization.
        /// </summary>
        public static IList<T> Clone<T>(this IEnumerable<T> source)
        {
            return source == null ? null : new List<T>(Clone(new List<T>(source)));
        }

        /// <summary>
        /// Deep copy of a serializable object, through binary serialization.
        /// </summary>
        public static T Clone<T>(T source)
        {
            if (source == null)
                return default(T);
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Ends the embedded browser's session, dropping its session cookies.
        /// </summary>
        public static void EndBrowserSession()
        {
            InternetSetOption(System.IntPtr.Zero, InternetOptionEndBrowserSession, System.IntPtr.Zero, 0);
        }
    }
}
