using System.Windows.Input;

namespace VeltaLor.FoxX.PriceSpectrumModule.Views
{
    public partial class PriceSpectrumView
    {
        private void Grid_Details_PreviewMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
                Grid_Details.BuildContextMenuItem();
        }

        private void Grid_Details_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            _viewModel.RefreshArgs();
        }
    }
}
