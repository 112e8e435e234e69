// Stand-in for Prism 4 (Microsoft.Practices.Prism.ViewModel), written for this project from its callers.
using System.ComponentModel;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>Base of view models that tell bindings when a property changes.</summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
