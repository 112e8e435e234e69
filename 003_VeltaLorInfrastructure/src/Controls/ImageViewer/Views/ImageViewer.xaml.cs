/*
 * Screen that shows one picture, scrollable when it is larger than the screen. Its Model is the
 * ImageViewerViewModel handed in by the container.
 */
using VeltaLor.Infrastructure.Controls.ImageViewer.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Controls.ImageViewer.Views
{
    /// <summary>
    /// Interaction logic for ImageViewer.xaml
    /// </summary>
    public partial class ImageViewer : FoxViewBase
    {
        public ImageViewer(ImageViewerViewModel viewModel)
        {
            InitializeComponent();

            // Sets the owner view of the model (=this).
            viewModel.OwnerView = this;
            Model = viewModel;
        }
    }
}
