/*
 * Binds the theme settings view to its injected view model and gives the view model a reference
 * back to this view.
 */
using System.Windows.Controls;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.ThemingManagerModule.ViewModels;

namespace VeltaLor.ThemingManagerModule.Views
{
  public partial class ThemeSettingView : FoxViewBase
  {
    private readonly ThemeSettingViewModel _viewModel;
    public ThemeSettingView(ThemeSettingViewModel viewModel)
    {
      InitializeComponent();
      _viewModel = viewModel;
      DataContext = _viewModel;

      _viewModel.View = this;
    }

    public override ViewModelBase Model
    {
      // Reads the data context, which the constructor sets to the view model.
      get => DataContext as ViewModelBase;
      set => base.Model = value;
    }
  }
}
