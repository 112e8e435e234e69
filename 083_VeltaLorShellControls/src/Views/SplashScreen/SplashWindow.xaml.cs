/*
 * Splash window shown while the shell loads: a picture, a status message and a progress bar that
 * the application sets through ProgressMessage, ProgressMax and Progress. With startAppendTimer, a
 * timer appends a dot to the message every half second, up to three, so a long step still shows
 * that the application is working; a new message starts again without dots.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace VeltaLor.ShellControls.Views.SplashScreen
{
    public partial class SplashWindow : Window
    {
        #region Variables
        private readonly DispatcherTimer _appendTimer;
        private string _progressMessage;
        private int _appendedDots;
        #endregion

        #region Public Constructor
        public SplashWindow(string imagePath, string statusMessage, bool startAppendTimer)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(imagePath))
                SplashImage.Source = new BitmapImage(new Uri(imagePath, UriKind.RelativeOrAbsolute));
            ProgressMessage = statusMessage ?? string.Empty;

            if (startAppendTimer)
            {
                _appendTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
                _appendTimer.Tick += AppendTimer_Tick;
                _appendTimer.Start();
                Closed += (sender, e) => _appendTimer.Stop();
            }
        }
        #endregion

        #region Public Properties
        public string ProgressMessage
        {
            get { return _progressMessage; }
            set
            {
                _progressMessage = value;
                _appendedDots = 0;
                MessageText.Text = value;
            }
        }

        public int ProgressMax
        {
            get { return (int)ProgressBar.Maximum; }
            set { ProgressBar.Maximum = value; }
        }

        public int Progress
        {
            get { return (int)ProgressBar.Value; }
            set { ProgressBar.Value = value; }
        }
        #endregion

        private void AppendTimer_Tick(object sender, EventArgs e)
        {
            _appendedDots = (_appendedDots + 1) % 4;
            MessageText.Text = _progressMessage + new string('.', _appendedDots);
        }
    }
}
