/*
 * Code-behind for the shell window, which connects itself to a ShellViewModel in both directions
 * and exposes that model and the ribbon through the base class overrides. It finds the
 * notification panel in the template on first read, keeps it, and raises property change
 * notifications.
 */
using Infragistics.Windows.Ribbon;
using System.ComponentModel;
using System.Windows.Controls;

namespace VeltaLor.Shell
{
  public partial class ShellView : ShellControls.Views.ShellViewBase, INotifyPropertyChanged
  {
    /// <summary>
    /// We will hold a reference to the ViewModel so we do not require a cast each time we use it
    /// </summary>
    private readonly ShellViewModel _viewModel;

    /// <summary>
    /// Stays null until first read or set; a null value makes the getter search the template again.
    /// </summary>
    private UIElementCollection _notificationArea;

    public override ShellControls.ViewModels.ShellViewModelBase ViewModel
    {
      get
      {
        return this._viewModel;
      }
    }

    public override XamRibbon NavigationArea
    {
      get
      {
        return this.NavArea;
      }
    }

    public ShellView(ShellViewModel viewModel)
    {
      this.InitializeComponent();
      viewModel.View = this; // Hook up the view to the model
      this._viewModel = viewModel;
      this.DataContext = viewModel; // Add our ViewModel as our datacontext
    }

    public override UIElementCollection NotificationArea
    {
      get
      {
        if (_notificationArea == null)
        {
          // Applies the template first so FindName can locate the part even before the window has
          // loaded.
          base.ApplyTemplate();

          // If the part is missing or is not a StackPanel, the field stays null and the check
          // below throws.
          if (Template.FindName("PART_NotificationArea", this) is StackPanel stackpanel)
            _notificationArea = stackpanel.Children;
        }

        if (_notificationArea == null)
          throw new System.NullReferenceException();

        return _notificationArea;
      }
    }

    /// <summary>
    /// Implementation of INotifyPropertyChanged
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    public virtual void OnPropertyChanged(string propertyName)
    {
      // Copying the delegate to a local keeps a handler removed after the check from causing a
      // null invocation.
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
