using System;
using System.Windows.Media;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.OrderEntryModule.Model
{
    /// <summary>
    /// Define a model to persist the The order entry settings user selection.
    /// </summary>
    [Serializable]
    public class OrderEntrySettingsModel
    {
        private OrderType _defaultBuyOrderType;

        /// <summary>
        /// Sets the default fill term.
        /// </summary>
        /// <value>
        /// The default fill term.
        /// </value>
        public OrderFillTerm DefaultFillTerm
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the default order source.
        /// </summary>
        /// <value>
        /// The default order source.
        /// </value>
        public OrderOriginatorDomainLookup DefaultOrderOriginator
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the default buy order type.
        /// </summary>
        /// <value>
        /// The default buy order type.
        /// </value>
        public OrderType DefaultBuyOrderType
        {
            set
            {
                this._defaultBuyOrderType = value;
            }

            get
            {
                return this._defaultBuyOrderType;
            }
        }

        /// <summary>
        /// Sets the default sell order type.
        /// </summary>
        /// <value>
        /// The default sell order type.
        /// </value>
        public OrderType DefaultSellOrderType
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the default order period.
        /// </summary>
        /// <value>
        /// The default order period.
        /// </value>
        public OrderPeriod DefaultOrderPeriod
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is caching clients.
        /// </summary>
        public bool IsCachingClients
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is caching portfolios.
        /// </summary>
        public bool IsCachingPortfolios
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is caching products.
        /// </summary>
        public bool IsCachingProducts
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets the arabic font family.
        /// </summary>
        public string ArabicFontFamily
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets the english font family.
        /// </summary>
        public string EnglishFontFamily
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets the size of the arabic font.
        /// </summary>
        public double? ArabicFontSize
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets the size of the english font.
        /// </summary>
        public double? EnglishFontSize
        {
            set;
            get;
        }

        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        public double FontSize
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return !EnglishFontSize.HasValue ? 12 : EnglishFontSize.Value;
                }
                else
                {
                    return !ArabicFontSize.HasValue ? 12 : ArabicFontSize.Value;
                }
            }
        }

        /// <summary>
        /// Gets the font family.
        /// </summary>
        /// <value>
        /// The font family.
        /// </value>
        public FontFamily FontFamily
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishFontFamily == null ? System.Windows.SystemFonts.MessageFontFamily : new FontFamily(EnglishFontFamily);
                }
                else
                {
                    return ArabicFontFamily == null ? System.Windows.SystemFonts.MessageFontFamily : new FontFamily(ArabicFontFamily);
                }
            }
        }

        /// <summary>
        /// Sets the color buy order.
        /// </summary>
        /// <value>
        /// The color of the buy order.
        /// </value>
        public ColorInfo ColorBuyOrder
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the color sell order.
        /// </summary>
        /// <value>
        /// The color of the sell order.
        /// </value>
        public ColorInfo ColorSellOrder
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the clear after placment.
        /// </summary>
        /// <value>
        /// The clear after placment.
        /// </value>
        public bool ClearOderAfterPlacement
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the show bids offers warning.
        /// </summary>
        /// <value>
        /// The show bids offers warning.
        /// </value>
        public bool ShowBidsOffersWarning
        {
            set;
            get;
        }

        /// <summary>
        /// Sets the default order side.
        /// </summary>
        /// <value>
        /// The default order side.
        /// </value>
        public string DefaultOrderSide
        {
            set;
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show order entry error in popup].
        /// </summary>
        /// <value><c>true</c> if [show order entry error in popup]; otherwise, <c>false</c>.</value>
        public bool ShowOrderEntryErrorInPopup
        {
            get;
            set;
        }

        /// <summary>
        /// Defines the method to Determine whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            OrderEntrySettingsModel model = obj as OrderEntrySettingsModel;
            if (model == null)
            {
                return false;
            }

            if (model.ArabicFontSize == this.ArabicFontSize &&
                model.EnglishFontSize == this.EnglishFontSize &&
                model.ArabicFontFamily == this.ArabicFontFamily &&
                model.EnglishFontFamily == this.EnglishFontFamily &&
                object.Equals(model.ColorBuyOrder, this.ColorBuyOrder) &&
                object.Equals(model.ColorSellOrder, this.ColorSellOrder) &&
                model.DefaultFillTerm.Equals(this.DefaultFillTerm) &&
                model.DefaultOrderPeriod.Equals(this.DefaultOrderPeriod) &&
                model.DefaultSellOrderType.Equals(this.DefaultSellOrderType) &&
                model.DefaultBuyOrderType.Equals(this.DefaultBuyOrderType) &&
                model.IsCachingClients.Equals(this.IsCachingClients) &&
                model.IsCachingPortfolios.Equals(this.IsCachingPortfolios) &&
                model.IsCachingProducts.Equals(this.IsCachingProducts) &&
                model.ClearOderAfterPlacement.Equals(this.ClearOderAfterPlacement) &&
                model.ShowBidsOffersWarning.Equals(this.ShowBidsOffersWarning) &&
                model.ShowOrderEntryErrorInPopup.Equals(this.ShowOrderEntryErrorInPopup) &&
                object.Equals(model.DefaultOrderSide, this.DefaultOrderSide) &&
                object.Equals(model.DefaultOrderOriginator, this.DefaultOrderOriginator))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = (hash * 23) + this.ArabicFontSize.GetHashCode();
                hash = (hash * 23) + this.EnglishFontSize.GetHashCode();
                hash = (hash * 23) + (this.ArabicFontFamily == null ? 0 : this.ArabicFontFamily.GetHashCode());
                hash = (hash * 23) + (this.EnglishFontFamily == null ? 0 : this.EnglishFontFamily.GetHashCode());
                hash = (hash * 23) + (this.DefaultOrderSide == null ? 0 : this.DefaultOrderSide.GetHashCode());
                hash = (hash * 23) + this.IsCachingClients.GetHashCode();
                hash = (hash * 23) + this.IsCachingPortfolios.GetHashCode();
                hash = (hash * 23) + this.IsCachingProducts.GetHashCode();
                hash = (hash * 23) + this.ClearOderAfterPlacement.GetHashCode();
                hash = (hash * 23) + this.ShowBidsOffersWarning.GetHashCode();
                hash = (hash * 23) + this.ShowOrderEntryErrorInPopup.GetHashCode();
                return hash;
            }
        }
    }
}
