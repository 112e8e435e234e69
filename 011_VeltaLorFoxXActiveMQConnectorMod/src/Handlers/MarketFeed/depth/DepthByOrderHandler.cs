/*
 * Fills market-by-order depth models from '*'-separated message text, using a per-market
 * positional field map read from the source's catalog. Connect discards the market's stored
 * configuration and field map. base.Connect then calls ConfigureDepth, which rebuilds both from
 * the market's row count and the catalog fields of the by-order message type. FillMarketDepthModel
 * walks the field map and matches each field name against fixed prefixes for regular and
 * special-terms bid and ask price, volume and member id. It writes each parsed value into the row
 * whose number follows the prefix.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed.depth
{
    class DepthByOrderHandler : BaseDepthHandler
    {
        /// <summary>
        /// Per market id: the field-name prefixes and the row count used when parsing.
        /// </summary>
        private ConcurrentDictionary<string, MBOConfigurationModel> mBOConfigurationModels;

        /// <summary>
        /// Per market id: position in the '*'-separated text to catalog field name.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<int, string>> mBOIndexMaps =
            new ConcurrentDictionary<string, Dictionary<int, string>>();

        public DepthByOrderHandler(ActiveMqManager mananger)
            : base(mananger, FeedMessageTypes.MarketDepthByOrderFeed)
        {
            mBOConfigurationModels = new ConcurrentDictionary<string,MBOConfigurationModel>();
            mBOIndexMaps = new ConcurrentDictionary<string, Dictionary<int, string>>();
        }

        public override void Connect(SourceInfo sourceInfo, Apache.NMS.IConnection connection)
        {
            MBOConfigurationModel tempMBOConfigurationModel;
            // Old entries go first because ConfigureDepth stores with TryAdd, which leaves an
            // existing entry untouched.
            mBOConfigurationModels.TryRemove(sourceInfo.LogicalSourceId,out tempMBOConfigurationModel);
            Dictionary<int, string> tempMBOIndexMaps;
            mBOIndexMaps.TryRemove(sourceInfo.LogicalSourceId, out tempMBOIndexMaps);

            base.Connect(sourceInfo, connection);
        }

        public override void ConfigureDepth(SourceInfo sourceInfo)
        {
            // With no market known to the structure service, neither map gets an entry for this
            // id.
            var market = ActiveMqManager.MarketStructureService.GetMarketByID(sourceInfo.LogicalSourceId);
            if (market == null)
                return;

            // In a field name each prefix is followed by a row number, as in
            // "REGULAR_BID_PRICE_2".
            var mBOConfigurationModel = new MBOConfigurationModel
            {
                RegularAskPrice = "REGULAR_ASK_PRICE_",
                RegularAskQuantity = "REGULAR_ASK_VOLUME_",
                RegularAskCompanyID = "REGULAR_ASK_MEMBER_ID_",
                RegularBidPrice = "REGULAR_BID_PRICE_",
                RegularBidQuantity = "REGULAR_BID_VOLUME_",
                RegularBidCompanyID = "REGULAR_BID_MEMBER_ID_",

                SpecialAskPrice = "SPECIAL_TERMS_ASK_PRICE_",
                SpecialAskQuantity = "SPECIAL_TERMS_ASK_VOLUME_",
                SpecialAskCompanyID = "SPECIAL_TERMS_ASK_MEMBER_ID_",
                SpecialBidPrice = "SPECIAL_TERMS_BID_PRICE_",
                SpecialBidQuantity = "SPECIAL_TERMS_BID_VOLUME_",
                SpecialBidCompanyID = "SPECIAL_TERMS_BID_MEMBER_ID_",
                RowsNumber = market.MboRowCount
            };

            // Built in full before it is stored, so only a complete map is ever published.
            var tempIndexMap = new Dictionary<int, string>();


            try
            {
                // A missing catalog for the topic, no configured by-order message or no matching
                // adaptor entry all throw into the catch. The catch logs the error and stores
                // neither map for the market.
                var dssCatalog = DssCatalogs[sourceInfo.TopicName];
                var feedMessage =
                    ActiveMqManager.ActiveMqConfigurationModel.Messages.First(
                        message => message.type == FeedMessageTypes.MarketDepthByOrderFeed.ToString());

                // The configured message's feedType selects which catalog entry lists the by-order
                // fields.
                var adaptorServiceDetails =
                    dssCatalog.adaptorServiceDetails.First(
                        message => message.messageType == feedMessage.feedType);
                int indexer = 0;

                // Positions count from zero in catalog order: fields [A, REGULAR_ASK_PRICE_0,
                // REGULAR_ASK_VOLUME_0] give {0:A, 1:REGULAR_ASK_PRICE_0, 2:REGULAR_ASK_VOLUME_0}.
                foreach (var messageField in adaptorServiceDetails.messgeFields)
                {
                    var indexedName = messageField.fieldName;
                    tempIndexMap.Add(indexer++, indexedName);
                }

                mBOIndexMaps.TryAdd(sourceInfo.LogicalSourceId, tempIndexMap);
                mBOConfigurationModels.TryAdd(sourceInfo.LogicalSourceId,  mBOConfigurationModel);   
            }
            catch
            {
                ActiveMqManager.Logger.Log("Topice Name= " + sourceInfo.TopicName + "Error in mbo configurations",Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
            
        }

        /// <summary>
        /// Expects a SymbolDepthByOrderFeedModel for a market that ConfigureDepth has set up. The
        /// text must carry at least as many '*'-separated values as the map has positions. Empty
        /// values leave the model's current value unchanged, and fields that match no prefix are
        /// skipped.
        /// </summary>
        public override void FillMarketDepthModel(SymbolDepthByPriceFeedModel byPriceMole, string values)
        {
            var byOrderMole = byPriceMole as SymbolDepthByOrderFeedModel;

            

            MBOConfigurationModel mBOConfigurationModel = mBOConfigurationModels[byOrderMole.MarketID];
            Dictionary<int, string> indexMap = mBOIndexMaps[byOrderMole.MarketID];
            // The row count is the market's MboRowCount as read at configure time.
            byOrderMole.RowCount = mBOConfigurationModel.RowsNumber;

            // Split keeps empty entries, so positions stay aligned with the catalog: "A*10.5**3"
            // gives ["A","10.5","","3"].
            var splitedValues = values.Split("*".ToCharArray());

            foreach (var index in indexMap.Keys)
            {
                if(!string.IsNullOrEmpty(splitedValues[index]))
                {
                    // None of the prefixes is a prefix of another, so each field name matches at
                    // most one branch.
                    if (indexMap[index].StartsWith(mBOConfigurationModel.RegularAskPrice))
                    {
                        // The text after the prefix is the row index, so "REGULAR_ASK_PRICE_3"
                        // sets row 3 of OfferModels. Prices parse with the invariant culture, with
                        // '.' as decimal separator.
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularAskPrice, ""));
                        byOrderMole.OfferModels[rowIndex].Price = Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.RegularAskQuantity))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularAskQuantity, ""));
                        // Volumes parse as decimal and the cast truncates toward zero, so
                        // "1500.75" becomes 1500.
                        byOrderMole.OfferModels[rowIndex].Quantity = (Int32)Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.RegularAskCompanyID))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularAskCompanyID, ""));
                        // Member ids are stored as the raw text value.
                        byOrderMole.OfferModels[rowIndex].Company = splitedValues[index];
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.RegularBidPrice))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularBidPrice, ""));
                        // Bid fields fill BidModels the same way ask fields fill OfferModels.
                        byOrderMole.BidModels[rowIndex].Price = Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.RegularBidQuantity))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularBidQuantity, ""));
                        byOrderMole.BidModels[rowIndex].Quantity = (Int32)Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.RegularBidCompanyID))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.RegularBidCompanyID, ""));
                        byOrderMole.BidModels[rowIndex].Company = splitedValues[index];
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialAskPrice))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialAskPrice, ""));
                        // Special-terms fields go to SpecialOfferModels and SpecialBidModels, with
                        // the same row, price, volume and member id handling as the regular ones.
                        byOrderMole.SpecialOfferModels[rowIndex].Price = Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialAskQuantity))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialAskQuantity, ""));
                        byOrderMole.SpecialOfferModels[rowIndex].Quantity = (Int32)Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialAskCompanyID))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialAskCompanyID, ""));
                        byOrderMole.SpecialOfferModels[rowIndex].Company = splitedValues[index];
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialBidPrice))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialBidPrice, ""));
                        byOrderMole.SpecialBidModels[rowIndex].Price = Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialBidQuantity))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialBidQuantity, ""));
                        byOrderMole.SpecialBidModels[rowIndex].Quantity = (Int32)Decimal.Parse(splitedValues[index], CultureInfo.InvariantCulture);
                    }
                    else if (indexMap[index].StartsWith(mBOConfigurationModel.SpecialBidCompanyID))
                    {
                        var rowIndex = Int32.Parse(indexMap[index].Replace(mBOConfigurationModel.SpecialBidCompanyID, ""));
                        byOrderMole.SpecialBidModels[rowIndex].Company = splitedValues[index];
                    }
                }
            }
        }
    }
}
