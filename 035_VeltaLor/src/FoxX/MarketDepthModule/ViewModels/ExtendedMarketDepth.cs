/*
 * Holds one bid row and one offer row for a depth display and re-raises every property change from
 * either row as its own PropertyChanged event. Assigning Bid or Offer stores the row, subscribes
 * to its change event and then announces the assignment.
 */
using System;
using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.MarketDepthModule.ViewModels
{
    internal class ExtendedMarketDepth : INotifyPropertyChanged
    {
        private MarketDepthFeedRowModel _bid;
        private MarketDepthFeedRowModel _offer;

        public MarketDepthFeedRowModel Bid
        {
            get { return _bid; }
            set
            {
                if (_bid != null)
                    _bid.PropertyChanged -= _Bid_PropertyChanged;
                _bid = value;
                _bid.PropertyChanged += _Bid_PropertyChanged;
                OnPropertyChanged(new PropertyChangedEventArgs("Bid"));
            }
        }

        public MarketDepthFeedRowModel Offer
        {
            get { return _offer; }
            set
            {
                if (_offer != null)
                    _offer.PropertyChanged -= _Offer_PropertyChanged;
                _offer = value;
                _offer.PropertyChanged += _Offer_PropertyChanged;
                OnPropertyChanged(new PropertyChangedEventArgs("Offer"));
            }
        }

        /// <summary>
        /// Forwards the offer row's event args unchanged, so listeners see this object as sender
        /// but the inner property name; bid and offer changes to the same property look alike.
        /// </summary>
        private void _Offer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        private void _Bid_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers the change is dropped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        public ExtendedMarketDepth()
        {
        }
    }
}
