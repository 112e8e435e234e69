/*
 * View model of the image viewer screen: holds the picture the screen shows. Callers resolve the
 * view, set BitmapImage on its Model and hand the view to the windows manager.
 */
using System.Windows.Media.Imaging;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Controls.ImageViewer.ViewModels
{
    public class ImageViewerViewModel : ViewModelBase
    {
        private BitmapImage _bitmapImage;

        public ImageViewerViewModel()
        {
            DisplayName = "Image Viewer";
        }

        /// <summary>
        /// The picture shown by the view.
        /// </summary>
        public BitmapImage BitmapImage
        {
            get { return _bitmapImage; }
            set
            {
                _bitmapImage = value;
                OnPropertyChanged("BitmapImage");
            }
        }
    }
}
