/*
 * Screen that shows one PDF file through the framework's WebBrowser control, which hands the file
 * to the PDF reader installed on the machine. The browser cannot bind its Source, so the view
 * navigates whenever the model's PdfPath changes.
 */
using System;
using System.ComponentModel;
using VeltaLor.Infrastructure.Controls.PdfViewer.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Controls.PdfViewer.Views
{
    /// <summary>
    /// Interaction logic for PdfViewer.xaml
    /// </summary>
    public partial class PdfViewer : FoxViewBase
    {
        private readonly PdfViewerViewModel _viewModel;

        public PdfViewer(PdfViewerViewModel viewModel)
        {
            InitializeComponent();

            // Sets the owner view of the model (=this).
            viewModel.OwnerView = this;
            Model = viewModel;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += ViewModelPropertyChanged;
            ShowPdf();
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PdfPath")
                ShowPdf();
        }

        private void ShowPdf()
        {
            if (!string.IsNullOrEmpty(_viewModel.PdfPath))
                browser.Navigate(new Uri(_viewModel.PdfPath));
        }
    }
}
