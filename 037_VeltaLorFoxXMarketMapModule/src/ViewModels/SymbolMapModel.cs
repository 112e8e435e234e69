using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Media;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.MarketMapModule.ViewModels
{
    /// <summary>
    /// One cell of the market map: the symbol placed at this position, the value of the chosen field and its colour.
    /// </summary>
    public class SymbolMapModel : NotificationObject
    {
        private Symbol _symbol;
        private object _value;
        private SolidColorBrush _backgroundColor;

        public Symbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; RaisePropertyChanged("Symbol"); }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; RaisePropertyChanged("Value"); }
        }

        public SolidColorBrush BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; RaisePropertyChanged("BackgroundColor"); }
        }
    }
}
