using System;
using System.Runtime.InteropServices;

namespace VeltaLor.Infrastructure.APIs
{
    /// <summary>
    /// Window hook that keeps a borderless window, when maximized, inside the work area of its
    /// monitor (so it does not cover the task bar): it answers WM_GETMINMAXINFO with that area.
    /// </summary>
    public static class WBorderSizeFix
    {
        private const int WmGetMinMaxInfo = 0x0024;
        private const int MonitorDefaultToNearest = 0x00000002;

        public static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WmGetMinMaxInfo)
            {
                IntPtr monitor = MonitorFromWindow(hwnd, MonitorDefaultToNearest);
                var monitorInfo = new MonitorInfo { Size = Marshal.SizeOf(typeof(MonitorInfo)) };
                if (monitor != IntPtr.Zero && GetMonitorInfo(monitor, ref monitorInfo))
                {
                    var minMaxInfo = (MinMaxInfo)Marshal.PtrToStructure(lParam, typeof(MinMaxInfo));
                    Rect work = monitorInfo.Work;
                    Rect area = monitorInfo.Monitor;
                    minMaxInfo.MaxPosition.X = Math.Abs(work.Left - area.Left);
                    minMaxInfo.MaxPosition.Y = Math.Abs(work.Top - area.Top);
                    minMaxInfo.MaxSize.X = Math.Abs(work.Right - work.Left);
                    minMaxInfo.MaxSize.Y = Math.Abs(work.Bottom - work.Top);
                    Marshal.StructureToPtr(minMaxInfo, lParam, true);
                }
            }
            return IntPtr.Zero;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr monitor, ref MonitorInfo info);

        [StructLayout(LayoutKind.Sequential)]
        private struct Point
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MinMaxInfo
        {
            public Point Reserved;
            public Point MaxSize;
            public Point MaxPosition;
            public Point MinTrackSize;
            public Point MaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MonitorInfo
        {
            public int Size;
            public Rect Monitor;
            public Rect Work;
            public int Flags;
        }
    }
}
