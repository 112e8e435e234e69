/*
 * Holds a market together with its summary and index feeds, and raises each feed's property
 * changes as its own, so bindings on this object refresh whenever either feed updates. Each feed
 * setter attaches its handler to the new feed before announcing that the feed property itself has
 * changed.
 */
using System;
using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketSummaryModule.ViewModels
{
    public class ExtendedMarketSummary : INotifyPropertyChanged
    {
        MarketSummaryFeedModel _marketSummaryFeedModel;
        IndexFeedModel _marketIndexFeedModel;
        MarketModel _marketModel;

        public MarketModel MarketModel
        {
            get { return _marketModel; }
            // Raises a change notification, like the feed setters, so bindings see a replaced
            // market.
            set { _marketModel = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(MarketModel))); }
        }

        public MarketSummaryFeedModel MarketSummaryFeedModel
        {
            get { return _marketSummaryFeedModel; }
            set
            {
                if (_marketSummaryFeedModel != null) _marketSummaryFeedModel.PropertyChanged -= _marketSummaryFeedModel_PropertyChanged;
                _marketSummaryFeedModel = value;
                // A null value throws here, because the handler is attached through the new
                // reference.
                _marketSummaryFeedModel.PropertyChanged += _marketSummaryFeedModel_PropertyChanged;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MarketSummaryFeedModel)));
            }
        }

        public IndexFeedModel MarketIndexFeedModel
        {
            get { return _marketIndexFeedModel; }
            set
            {
                if (_marketIndexFeedModel != null) _marketIndexFeedModel.PropertyChanged -= _marketIndexFeedModel_PropertyChanged;
                _marketIndexFeedModel = value;
                _marketIndexFeedModel.PropertyChanged += _marketIndexFeedModel_PropertyChanged;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MarketIndexFeedModel)));
            }
        }

        /// <summary>
        /// Passes the feed's event args on unchanged, so listeners see the feed's own property name
        /// rather than MarketIndexFeedModel.
        /// </summary>
        private void _marketIndexFeedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        private void _marketSummaryFeedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        /// <summary>
        /// Applies to the event's backing field, which keeps subscribers out of binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
