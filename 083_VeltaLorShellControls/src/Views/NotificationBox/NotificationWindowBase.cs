/*
 * Shows a borderless, topmost 250 by 100 notice in the bottom-right corner of the work area. When
 * loaded, it slides up and fades in, waits, then slides down and fades out, and closes itself. The
 * constructor builds the four animations from the timing, opacity and height values set there. The
 * Loaded handler places the window and starts both entry animations, and each one's Completed
 * handler starts a DispatcherTimer whose tick begins the matching exit animation. Both exit
 * animations call Close, and a close button from the template cuts the wait short by starting both
 * exits at once.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace VeltaLor.ShellControls.Views.NotificationBox
{
    public abstract class NotificationWindowBase : Window
    {
        #region Variable(s)

        private DispatcherTimer _activeTimer;
        /// <summary>
        /// Static, so one flag is shared by every notification window; HidePopup clears it.
        /// </summary>
        protected static bool IsWindowShown;
        readonly DoubleAnimation _fadeInAnimation;
        readonly DoubleAnimation _fadeOutAnimation;
        readonly DoubleAnimation _showPopusAnimation;
        readonly DoubleAnimation _hidePopusAnimation;
        #endregion

        #region Alert Base Constructor
        /// <summary>
        /// Makes the window look up its default style keyed by this type, so that style's template
        /// is where PART_CloseButton comes from.
        /// </summary>
        static NotificationWindowBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationWindowBase), new FrameworkPropertyMetadata(typeof(NotificationWindowBase)));
        }
        protected NotificationWindowBase()
        {
            // The translate transform at index 0 of the group is what the slide animations move;
            // the Loaded and hide code cast Children[0] to reach it.
            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(new TranslateTransform(0, 0));
            RenderTransform = transformGroup;
            Visibility = Visibility.Visible;
            Width = 250;
            Height = 100;
            ShowInTaskbar = false;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            Topmost = true;
            AllowsTransparency = true;
            BorderThickness = new Thickness(1);
            Opacity = MaxOpacity = 1;
            PopupHeight = 100;
            // The animations below copy these values now, so changing FadeAnimationDuration,
            // PopupAnimationDuration, MaxOpacity or PopupHeight later, including in a derived
            // constructor, which runs after this one, does not change them; WaitDelay is read
            // later, when each timer is made.
            FadeAnimationDuration = new TimeSpan(0, 0, 0, 0, 500);
            PopupAnimationDuration = new TimeSpan(0, 0, 0, 1, 500);
            WaitDelay = new TimeSpan(0, 0, 0, 5);
            _fadeInAnimation = new DoubleAnimation
            {
                From = 0,
                To = MaxOpacity,
                Duration = new Duration(FadeAnimationDuration)
            };
            _fadeOutAnimation = new DoubleAnimation
            {
                From = MaxOpacity,
                To = 0,
                Duration = new Duration(FadeAnimationDuration)
            };
            // The slide moves Y from PopupHeight to 0, so the window starts 100 pixels below its
            // place and rises into it over 1.5 seconds.
            _showPopusAnimation = new DoubleAnimation
            {
                From = PopupHeight,
                To = 0,
                Duration = new Duration(PopupAnimationDuration)
            };
            _hidePopusAnimation = new DoubleAnimation
            {
                From = 0,
                To = PopupHeight,
                Duration = new Duration(PopupAnimationDuration)
            };
            Loaded += DesktopAlertBaseLoaded;
        }

        #endregion

        #region Begine Fade In Animation Completed
        private void DesktopAlertBaseLoaded(object sender, RoutedEventArgs e)
        {
            var workingArea = SystemParameters.WorkArea;
            // With a work area ending at 1920 by 1040 and the 1-pixel border, Left is 1920 - 250 -
            // 1 = 1669 and Top is 1040 - 100 - 1 = 939.
            Left = workingArea.Right - Width - BorderThickness.Right;
            Top = workingArea.Bottom - Height - BorderThickness.Bottom;

            // Completion handlers are hooked before both animations start together; with default
            // timing the fade-in ends at 0.5 s and the slide at 1.5 s.
            _fadeInAnimation.Completed += FadeInAnimationCompleted;
            _showPopusAnimation.Completed += ShowPopusAnimationCompleted;
            if ((((TransformGroup)RenderTransform).Children[0] as TranslateTransform) != null)
            {
                ((TranslateTransform)((TransformGroup)RenderTransform).Children[0]).BeginAnimation(TranslateTransform.YProperty, _showPopusAnimation);
            }
            BeginAnimation(OpacityProperty, _fadeInAnimation);

        }
        // Fade In then close after wait delay.
        private void FadeInAnimationCompleted(object sender, EventArgs e)
        {
            // With default timing the fade-out starts 5 s after the fade-in ends, at about 5.5 s,
            // and closes the window at about 6 s.
            _activeTimer = new DispatcherTimer { Interval = WaitDelay };
            _activeTimer.Tick += (obj, ea) =>
            {
                ((DispatcherTimer)obj).Stop();
                FadeOut();
            };
            _activeTimer.Start();
        }
        // Wait then Hide Popup panel.
        private void ShowPopusAnimationCompleted(object sender, EventArgs e)
        {
            // This writes the same field as the fade-in handler, so _activeTimer refers to
            // whichever timer was started last.
            _activeTimer = new DispatcherTimer { Interval = WaitDelay };
            _activeTimer.Tick += (obj, ea) =>
            {
                HidePopup();
            };
            _activeTimer.Start();
        }
        /// <summary>
        /// Runs both exits together, and whichever exit animation completes first closes the
        /// window.
        /// </summary>
        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            _activeTimer?.Stop();
            FadeOut();
            HidePopup();
        }
        #endregion

        #region Animations
        private void FadeOut()
        {
            _fadeOutAnimation.Completed += delegate
            {
                Close();
            };
            BeginAnimation(OpacityProperty, _fadeOutAnimation, HandoffBehavior.SnapshotAndReplace);

        }

        private void HidePopup()
        {
            _hidePopusAnimation.Completed += delegate
            {
                Close();
            };
            if ((((TransformGroup)RenderTransform).Children[0] as TranslateTransform) != null)
            {
                ((TranslateTransform)((TransformGroup)RenderTransform).Children[0]).BeginAnimation(TranslateTransform.YProperty, _hidePopusAnimation);
            }
            // Clears the shared flag and stops the current timer as soon as the slide-down starts,
            // not when it ends.
            IsWindowShown = false;
            _activeTimer?.Stop();
        }
        #endregion

        #region Public Properties
        public TimeSpan FadeAnimationDuration { get; set; }
        public TimeSpan PopupAnimationDuration { get; set; }
        public TimeSpan WaitDelay { get; set; }
        public double MaxOpacity { get; set; }
        public int PopupHeight { get; set; }
        #endregion

        #region Template Parts
        /// <summary>
        /// When the template has no ButtonBase named PART_CloseButton, the pattern test fails and
        /// no close handler is attached.
        /// </summary>
        public override void OnApplyTemplate()
        {

            if (Template.FindName("PART_CloseButton", this) is ButtonBase bb)
            {
                bb.Click += CloseButtonClick;
            }
        }
        #endregion

    }

}
