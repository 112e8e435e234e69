/*
 * Data context of the index summary view: the index whose details the view shows, set by the
 * navigation that opens the view, and the view itself.
 */
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.PricingInfrastructure.ViewModels
{
    public class IndexDetailsViewModel : INotifyPropertyChanged
    {
        private Index _index;

        public IndexDetailsView View { get; set; }

        public Index Index
        {
            get { return _index; }
            set { _index = value; OnPropertyChanged("Index"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
