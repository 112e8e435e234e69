/*
 * View model of the PDF viewer screen: holds the path of the PDF file the screen shows. Callers
 * resolve the view, set PdfPath on its Model and hand the view to the windows manager.
 */
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Controls.PdfViewer.ViewModels
{
    public class PdfViewerViewModel : ViewModelBase
    {
        private string _pdfPath;

        public PdfViewerViewModel()
        {
            DisplayName = "PDF Viewer";
        }

        /// <summary>
        /// Full path of the PDF file shown by the view.
        /// </summary>
        public string PdfPath
        {
            get { return _pdfPath; }
            set
            {
                _pdfPath = value;
                OnPropertyChanged("PdfPath");
            }
        }
    }
}
