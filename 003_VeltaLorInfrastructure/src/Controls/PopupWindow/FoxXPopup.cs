using System.Windows;
using System.Windows.Controls.Primitives;

namespace VeltaLor.Infrastructure.Controls.PopupWindow
{
    /// <summary>
    /// Modal window that hosts a dialog content. The title follows the application language;
    /// the window is placed as PlacementMode asks, relative to PlacementTarget when one is set,
    /// and while it is open the target can be disabled.
    /// </summary>
    public class FoxXPopup : Window
    {
        private readonly PlacementMode _placement;

        public FoxXPopup(string titleAr, string titleEn, Size size, PlacementMode placement, bool showTitleBar = true)
        {
            _placement = placement;
            DisablePlacementTargetOnPopup = true;
            Width = size.Width;
            Height = size.Height;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            if (!showTitleBar)
                WindowStyle = WindowStyle.None;
            FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            Title = InfrastructureFacade.Instance.Localization.IsArabic ? titleAr : titleEn;
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow != this && Application.Current.MainWindow.IsLoaded)
                Owner = Application.Current.MainWindow;
            Loaded += (sender, e) =>
            {
                System.EventHandler handler = PopupLoaded;
                if (handler != null)
                    handler(this, System.EventArgs.Empty);
            };
        }

        /// <summary>
        /// Raised once the popup and its content are loaded.
        /// </summary>
        public event System.EventHandler PopupLoaded;

        public object FoxXPopupContent
        {
            get { return Content; }
            set { Content = value; }
        }

        public UIElement PlacementTarget { get; set; }

        public bool DisablePlacementTargetOnPopup { get; set; }

        public new bool? ShowDialog()
        {
            var target = PlacementTarget;
            bool disable = DisablePlacementTargetOnPopup && target != null && target.IsEnabled;
            if (disable)
                target.IsEnabled = false;
            try
            {
                Place();
                return base.ShowDialog();
            }
            finally
            {
                if (disable)
                    target.IsEnabled = true;
            }
        }

        internal void CloseWithResult(bool dialogResult)
        {
            if (!IsVisible)
                return;
            try
            {
                DialogResult = dialogResult;
            }
            catch (System.InvalidOperationException)
            {
                // Not shown modally: DialogResult can't be set, the window just closes.
                Close();
            }
        }

        private void Place()
        {
            var target = PlacementTarget as FrameworkElement;
            if (target == null || PresentationSource.FromVisual(target) == null)
            {
                WindowStartupLocation = Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
                return;
            }
            WindowStartupLocation = WindowStartupLocation.Manual;
            Point origin = target.PointToScreen(new Point(0, 0));
            switch (_placement)
            {
                case PlacementMode.Bottom:
                    Left = origin.X;
                    Top = origin.Y + target.ActualHeight;
                    break;
                case PlacementMode.Top:
                    Left = origin.X;
                    Top = origin.Y - Height;
                    break;
                case PlacementMode.Right:
                    Left = origin.X + target.ActualWidth;
                    Top = origin.Y;
                    break;
                case PlacementMode.Left:
                    Left = origin.X - Width;
                    Top = origin.Y;
                    break;
                default:
                    Left = origin.X + (target.ActualWidth - Width) / 2;
                    Top = origin.Y + (target.ActualHeight - Height) / 2;
                    break;
            }
        }
    }
}
