/*
 * Data context of the price quote view: the symbol whose price feed the view shows, set by whoever
 * opens the view. The feed model of the symbol is updated in place by the feed, so the view follows
 * it through its bindings; the 52 weeks range is worked out from the feed's low and high.
 */
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.Properties;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.PricingInfrastructure.ViewModels
{
    public class PriceQuoteViewModel : ViewModelBase
    {
        private Symbol _symbolInfo;

        public override string DisplayName
        {
            get { return Resources.PriceQuote; }
            set { }
        }

        public Symbol SymbolInfo
        {
            get { return _symbolInfo; }
            set
            {
                if (_symbolInfo != null && _symbolInfo.PriceFeedModel != null)
                {
                    _symbolInfo.PriceFeedModel.PropertyChanged -= PriceFeedModel_PropertyChanged;
                }

                _symbolInfo = value;

                if (_symbolInfo != null && _symbolInfo.PriceFeedModel != null)
                {
                    _symbolInfo.PriceFeedModel.PropertyChanged += PriceFeedModel_PropertyChanged;
                }

                OnPropertyChanged("SymbolInfo");
                OnPropertyChanged("WeekRange");
            }
        }

        public string WeekRange
        {
            get
            {
                if (_symbolInfo == null || _symbolInfo.PriceFeedModel == null)
                {
                    return string.Empty;
                }

                return string.Format("{0} - {1}", _symbolInfo.PriceFeedModel.Low52WeeksPrice, _symbolInfo.PriceFeedModel.High52WeeksPrice);
            }
        }

        public override void ViewClosing()
        {
            SymbolInfo = null;
            base.ViewClosing();
        }

        private void PriceFeedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Low52WeeksPrice" || e.PropertyName == "High52WeeksPrice")
            {
                OnPropertyChanged("WeekRange");
            }
        }
    }
}
