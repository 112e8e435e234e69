/*
 * Builds one shared catalogue of price-feed columns, finds which of them are numeric, and gives
 * each column its own editable minimum and maximum bound. A static constructor runs once and fills
 * PricesColumns with one entry per column. Each entry has an ID, and most also get Arabic and
 * English short names read from a localization resource whose key equals the ID. It then uses
 * reflection to find the SymbolPriceFeedModel property named by each ID. Entries whose property
 * has a floating, decimal or integer type are copied into NumericColumns. Instances raise change
 * notifications when their bounds are set, show their inherited ShortName from ToString, and
 * expose ExtendedID as a prefixed key.
 */
using System;
using System.Reflection;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    /// <summary>
    /// Marked serializable, so an instance and its two bounds can go through runtime serialization;
    /// the two static lists belong to the type, not to an instance, and are never written out with
    /// it.
    /// </summary>
    [Serializable]
    public class SymbolPriceFeedModelField : BaseModel
    {
        /// <summary>
        /// Master list of every column, filled once by the static constructor in the order the
        /// entries are added; NumericColumns takes its order from this list. Because the field is
        /// public and static, every caller in the process shares the same list, and any change made
        /// through it is seen everywhere.
        /// </summary>
        public static FoxBindingList<SymbolPriceFeedModelField> PricesColumns;
        /// <summary>
        /// Subset of PricesColumns whose matching SymbolPriceFeedModel property has a numeric type.
        /// It is filled only after PricesColumns is complete, so it never holds a column that
        /// PricesColumns lacks.
        /// </summary>
        public static FoxBindingList<SymbolPriceFeedModelField> NumericColumns;
        /// <summary>
        /// Backing field for MinimumValue; it stays at decimal's default of 0 until the setter
        /// runs.
        /// </summary>
        private decimal _minimumValue;
        /// <summary>
        /// Backing field for MaximumValue; it also starts at 0, so a new instance has equal bounds
        /// until either one is set.
        /// </summary>
        private decimal _maximumValue;

        /// <summary>
        /// Lower bound held for this column. The setter does not compare it with MaximumValue, so
        /// any decimal is accepted, including one above the current maximum.
        /// </summary>
        public decimal MinimumValue
        {
            get
            {
                return _minimumValue;
            }
            set
            {
                // The field is written before the notification is raised, so a listener that reads
                // MinimumValue inside the event already sees the new value.
                _minimumValue = value;
                // The property name is passed as a string literal, so listeners that match on it
                // stop matching if the property is renamed and this text is not. The notification
                // fires on every set, even when the value has not changed.
                OnPropertyChanged("MinimumValue");
            }

        }

        /// <summary>
        /// Upper bound held for this column; it follows the same store-then-notify pattern as
        /// MinimumValue, and it is not checked against that value either.
        /// </summary>
        public decimal MaximumValue
        {
            get
            {
                return _maximumValue;
            }
            set
            {
                _maximumValue = value;
                // This literal must stay equal to the property's name, for the same reason as the
                // one in MinimumValue's setter.
                OnPropertyChanged("MaximumValue");
            }
        }

        /// <summary>
        /// The runtime runs this type initializer once, before the first access to any static
        /// member or the creation of the first instance. An exception thrown anywhere in it
        /// surfaces as a TypeInitializationException, and the type then stays unusable for the rest
        /// of the process. InfrastructureFacade.Instance.Localization must therefore be ready
        /// before anything touches this class.
        /// </summary>
        static SymbolPriceFeedModelField()
        {
            // The list is created before any Add, so every entry below goes into a list that
            // already exists.
            PricesColumns = new FoxBindingList<SymbolPriceFeedModelField>(null);

            // Each localized entry follows this pattern. The resource key equals the ID, and it is
            // looked up twice in the same resource base name: once with the "ar" culture for
            // ArabicShortName and once with "en" for EnglishShortName. A new column therefore
            // needs a resource entry with the matching key. It also needs a public
            // SymbolPriceFeedModel property named exactly like the ID, or the reflection loop
            // below throws.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "BidPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "BidPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "BidPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "BidQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "BidQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "BidQuantity"
            });

            // An entry's position in PricesColumns follows only the order of these Add calls, and
            // NumericColumns keeps the same relative order for the entries it takes.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfferPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfferPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "OfferPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfferQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfferQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "OfferQuantity"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LastPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LastPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "LastPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OpenPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OpenPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "OpenPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LastVolumeTraded", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LastVolumeTraded", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "LastVolumeTraded"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradeTime", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradeTime", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TradeTime"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ChangePercentage", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ChangePercentage", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "ChangePercentage"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NetChangeDirection", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NetChangeDirection", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "NetChangeDirection"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "YesterdayClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "YesterdayClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "YesterdayClosingPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "HighPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "HighPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "HighPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LowPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "LowPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "LowPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "AveragePrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "AveragePrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "AveragePrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NumberOfTrades", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NumberOfTrades", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "NumberOfTrades"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalVolumeTraded", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalVolumeTraded", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TotalVolumeTraded"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalTradeValue", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalTradeValue", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TotalTradeValue"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "High52WeeksPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "High52WeeksPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "High52WeeksPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Low52WeeksPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Low52WeeksPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "Low52WeeksPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "PriceEarningRatio", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "PriceEarningRatio", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "PriceEarningRatio"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "MarketCapitalization", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "MarketCapitalization", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "MarketCapitalization"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "PriceBookRatio", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "PriceBookRatio", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "PriceBookRatio"
            });

            // Nothing here checks for duplicates. Adding the same ID twice puts the column into
            // PricesColumns twice, and into NumericColumns twice if its property is numeric.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Yield", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Yield", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "Yield"
            });
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NetChange", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "NetChange", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "NetChange"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradePrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradePrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TradePrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradeQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TradeQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TradeQuantity"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TolerancePriceHigh", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TolerancePriceHigh", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TolerancePriceHigh"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TolerancePriceLow", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TolerancePriceLow", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TolerancePriceLow"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalBidQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalBidQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TotalBidQuantity"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalOfferQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TotalOfferQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TotalOfferQuantity"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ReferencePrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ReferencePrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "ReferencePrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ClosePrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ClosePrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "ClosePrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "UnadjPrevClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "UnadjPrevClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "UnadjPrevClosingPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "EquilibriumPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "EquilibriumPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "EquilibriumPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "EquilibriumQuantity", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "EquilibriumQuantity", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "EquilibriumQuantity"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfficialClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "OfficialClosingPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "OfficialClosingPrice"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TimeWaPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "TimeWaPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "TimeWaPrice"
            });

            // This is the last entry whose names come from the resource lookups; the entries after
            // it use fixed text.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "CloseVolumeWaPrice", System.Globalization.CultureInfo.GetCultureInfo("ar"), null),
                EnglishShortName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "CloseVolumeWaPrice", System.Globalization.CultureInfo.GetCultureInfo("en"), null),
                ID = "CloseVolumeWaPrice"
            });
            // From here on, both names are literal English strings with no resource lookup, so
            // ArabicShortName shows the same English words. The IDs must still match
            // SymbolPriceFeedModel properties for the reflection loop below.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = "Underlying Asset",
                EnglishShortName = "Underlying Asset",
                ID = "UnderlyingAsset"
            });

            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = "Option Type",
                EnglishShortName = "Option Type",
                ID = "OptionType"
            });

            // Whether ExpirationDate reaches NumericColumns depends only on the type of its
            // property. A DateTime or nullable DateTime would give "datetime" and be left out.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = "Expiration Date",
                EnglishShortName = "Expiration Date",
                ID = "ExpirationDate"
            });

            // This is the last entry added to PricesColumns, so the list is complete before the
            // numeric filtering begins.
            PricesColumns.Add(new SymbolPriceFeedModelField()
            {
                ArabicShortName = "Strike Price",
                EnglishShortName = "Strike Price",
                ID = "StrikePrice"
            });
            // This list is created only after PricesColumns is fully built, because the loop below
            // enumerates that list.
            NumericColumns = new FoxBindingList<SymbolPriceFeedModelField>(null);

            // The instance is used only to get its Type for reflection. This means
            // SymbolPriceFeedModel's constructor runs inside this type initializer, and an
            // exception it throws would fail this type's initialization as well.
            var item = new SymbolPriceFeedModel();
            // Each column is tested on its own and in list order, so NumericColumns keeps
            // PricesColumns' relative order.
            foreach (var field in PricesColumns)
            {

                // GetProperty(string) looks for a public property with this exact, case-sensitive
                // name. If none exists it returns null, and the next line then throws a
                // NullReferenceException that aborts the whole initializer. If hiding leaves two
                // properties with this name, it throws an AmbiguousMatchException instead.
                var type = item.GetType().GetProperty(field.ID);
                // Because && binds tighter than ||, this reads as (Nullable<T>) || (not generic).
                // Nullable value types and plain non-generic types go on to the name test, while
                // any other generic type, such as a List<T>, is skipped without error.
                if (type.PropertyType.IsGenericType && type.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) || !type.PropertyType.IsGenericType)
                {
                    // Type.Name gives the CLR type name without its namespace, such as "Decimal"
                    // or "Int32", never a C# keyword. For Nullable<decimal> it gives "Nullable`1",
                    // which is why the next step replaces it.
                    var fieldName = type.PropertyType.Name;
                    // For Nullable<T>, the single generic argument is the underlying value type,
                    // so a decimal? property yields "Decimal" here instead of "Nullable`1".
                    if (type.PropertyType.IsGenericType && type.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        fieldName = type.PropertyType.GetGenericArguments()[0].Name;
                    // Lower-casing lets the comparisons below use lower-case text. For example,
                    // "Int64" becomes "int64" and "Double" becomes "double".
                    fieldName = fieldName.ToLower();
                    // Traced cases: double, decimal, short, int and long properties, with or
                    // without Nullable, give "double", "decimal", "int16", "int32" and "int64",
                    // which match, and the column is added. Other types give names such as
                    // "single", "byte", "boolean", "string" or "datetime", which match none of the
                    // listed strings, so those columns are left out.
                    if (fieldName == "double?" ||
                      fieldName == "double" ||

                      fieldName == "decimal?" ||
                      fieldName == "decimal" ||

                      fieldName == "int?" ||
                      fieldName == "int" ||

                      fieldName == "int16?" ||
                      fieldName == "int16" ||

                      fieldName == "int32?" ||
                      fieldName == "int32" ||

                      fieldName == "int64?" ||
                      fieldName == "int64"
                      )
                        NumericColumns.Add(field);
                }

            }



        }

        /// <summary>
        /// The text comes from the ShortName member inherited from BaseModel, so list controls and
        /// debuggers that call ToString show that text for each column instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return ShortName; ;
        }

        /// <summary>
        /// Qualified key built from the ID. For example, ID "BidPrice" gives
        /// "PriceFeedModel.BidPrice". The key is rebuilt on every read, so it follows any later
        /// change to ID. A null ID gives "PriceFeedModel." because string concatenation treats null
        /// as empty.
        /// </summary>
        public string ExtendedID
        {
            get { return "PriceFeedModel." + ID; }
        }
    }
}
