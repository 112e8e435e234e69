/*
 * Each setter stores a new bid, offer or nullable price and raises PropertyChanged with that
 * property's name, so any bound view rereads only that column.
 */
namespace VeltaLor.FoxX.PriceSpectrumModule.ViewModels
{
    using System.ComponentModel;

    using VeltaLor.FoxX.PriceSpectrumModule.Classes;

    public class PriceSpectrumGridRowViewModel : INotifyPropertyChanged
    {
        ColoredMarketDepthFeedRowModel _bid;
        ColoredMarketDepthFeedRowModel _offer;
        decimal? _price;

        /// <summary>
        /// Change notifications fire on every assignment, even when the same value is assigned
        /// again.
        /// </summary>
        public ColoredMarketDepthFeedRowModel Bid { get => _bid; set { _bid = value; OnPropertyChanged("Bid"); } }
        public ColoredMarketDepthFeedRowModel Offer { get => _offer; set { _offer = value; OnPropertyChanged("Offer"); } }
        public decimal? Price { get => _price; set { _price = value; OnPropertyChanged("Price"); } }

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }
}
