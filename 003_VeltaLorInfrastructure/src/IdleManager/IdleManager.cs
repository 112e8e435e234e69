/*
 * Raises IdleEvent when the user has not used mouse or keyboard for IdleTime minutes. Set IdleTime
 * and HwndSource before Start, which hooks that window's messages and the dispatcher's idle
 * notification. The first idle notification creates a WinForms timer, input messages restart it
 * through Reset, and each tick raises IdleEvent. Ticks repeat every interval while input stays
 * absent. All state is static and shared across the application.
 */
using System;
using System.Windows.Forms;
using System.Windows.Interop;

namespace VeltaLor.Infrastructure.IdleManager
{
    public class IdleManager
    {
        public delegate void Idle();
        public static event Idle IdleEvent;

        public static double IdleTime { get; set; }
        public static HwndSource HwndSource { get; set; }

        private static Timer _timer;

        public static void Start()
        {
            HwndSource.AddHook(WindowCallBack);
            ComponentDispatcher.ThreadIdle += DispatcherQueueEmptyHandler;
        }

        /// <summary>
        /// Toggling Enabled restarts the count from zero; before the first idle notification there
        /// is no timer and nothing happens.
        /// </summary>
        public static void Reset()
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Enabled = true;
            }
        }

        private static IntPtr WindowCallBack(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_MOUSEFIRST = 0x0200;
            const int WM_MOUSELAST = 0x020A;

            const int WM_NCMOUSEMOVE = 0x00A0;
            const int WM_SYSCHAR = 0x0106;

            const int WM_MOUSEACTIVATE = 0x0021;

            // Three kinds of message count as activity: client mouse messages from 0x0200 to
            // 0x020A, the range from non-client mouse moves up to WM_SYSCHAR, which takes in the
            // keyboard messages, and mouse activation. handled is left false, so the window still
            // processes the message.
            if (msg >= WM_MOUSEFIRST && msg <= WM_MOUSELAST ||
                (msg <= WM_SYSCHAR && msg >= WM_NCMOUSEMOVE || msg == WM_MOUSEACTIVATE))
                Reset();

            return IntPtr.Zero;
        }

        private static void TimerTick(object sender, EventArgs e)
        {
            if (_timer == null)
                return;

            if (IdleEvent != null)
                IdleEvent();
        }

        /// <summary>
        /// Creates the timer once, re-enables a stopped one, and leaves a running one alone so its
        /// count is not restarted.
        /// </summary>
        private static void DispatcherQueueEmptyHandler(object sender, EventArgs e)
        {
            if (_timer == null)
            {
                // IdleTime is in minutes: 5 gives 5 * 60 * 1000 = 300000 ms. The result must be at
                // least 1, since the timer rejects smaller intervals.
                _timer = new Timer
                {
                    Interval = (int)(IdleTime * 60 * 1000),
                };
                _timer.Tick += TimerTick;
                _timer.Enabled = true;
            }
            else if (!_timer.Enabled)
                _timer.Enabled = true;
        }
    }
}
