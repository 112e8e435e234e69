/*
 * Fills market-by-price depth models from '*'-separated value strings. For each source,
 * ConfigureDepth builds a map from field position to field name, using the service catalog entry
 * whose message type matches the configured MarketByPrice feed type. It also builds a set of
 * field-name prefixes and takes the market's row count, and caches both per logical source id.
 * FillMarketDepthModel then reads them by the model's MarketID and routes each value to an ask or
 * bid row by prefix. Connect drops the cached entries so that the next ConfigureDepth rebuilds
 * them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed.depth
{
    class DepthByPriceHandler : BaseDepthHandler
    {
        /// <summary>
        /// Both caches are keyed by LogicalSourceId when written and by MarketID when read, so the
        /// two ids must agree for a market.
        /// </summary>
        private readonly ConcurrentDictionary<string, MBPConfigurationModel> mBPConfigurationModels;
        private readonly ConcurrentDictionary<string, Dictionary<int, string>> mBPIndexMaps;
        public DepthByPriceHandler(ActiveMqManager mananger) : base(mananger, FeedMessageTypes.MarketByPrice)
        {
            mBPConfigurationModels = new ConcurrentDictionary<string, MBPConfigurationModel>();
            mBPIndexMaps = new ConcurrentDictionary<string, Dictionary<int, string>>();
        }

        public override void Connect(SourceInfo sourceInfo, Apache.NMS.IConnection connection)
        {
            // TryAdd in ConfigureDepth does not overwrite. Without this removal, a reconnect would
            // keep the old map and row count.
            mBPConfigurationModels.TryRemove(sourceInfo.LogicalSourceId, out MBPConfigurationModel removedModel);
            mBPIndexMaps.TryRemove(sourceInfo.LogicalSourceId, out Dictionary<int, string> removedIndexMap);
            base.Connect(sourceInfo, connection);
        }

        public override void ConfigureDepth(SourceInfo sourceInfo)
        {
            var market = ActiveMqManager.MarketStructureService.GetMarketByID(sourceInfo.LogicalSourceId);
            // When there is no market, nothing is cached, and a later FillMarketDepthModel for it
            // throws KeyNotFoundException at the cache lookup.
            if (market == null)
            {
                return;
            }

            // Field names are matched by these prefixes followed by a numeric row suffix; for
            // example, REGULAR_BID_PRICE_2 targets bid row 2.
            var mbpConfigurationModel = new MBPConfigurationModel
            {
                AskPrice = "REGULAR_ASK_PRICE_",
                AskQuantity = "REGULAR_ASK_VOLUME_",
                AskSplit = "TOTAL_ORDERS_ASK_",
                BidPrice = "REGULAR_BID_PRICE_",
                BidQuantity = "REGULAR_BID_VOLUME_",
                BidSplit = "TOTAL_ORDERS_BID_",
                RowsNumber = market.MbpRowCount
            };
            Dictionary<int, string> indexNameDictionary = new Dictionary<int, string>();
            try
            {
                serviceCatalogBean catalogBean = DssCatalogs[sourceInfo.TopicName];
                Message feedMessage = ActiveMqManager.ActiveMqConfigurationModel.Messages.First(message => message.type == (FeedMessageTypes.MarketByPrice.ToString() ?? ""));
                adaptorServiceDetails details = catalogBean.adaptorServiceDetails.First(message => message.messageType == feedMessage.feedType);

                // Keys are positions in the catalog's field order, and these must match the
                // positions of values in the incoming '*'-separated string.
                int i = 0;
                foreach (messageField field in details.messgeFields)
                {
                    string name = field.fieldName;
                    indexNameDictionary.Add(i++,name);
                }

                // Both caches are written only after the whole map is built. Any failure above,
                // such as a missing catalog or no matching message for First, lands in the catch
                // and leaves this source unconfigured.
                mBPIndexMaps.TryAdd(sourceInfo.LogicalSourceId, indexNameDictionary);
                mBPConfigurationModels.TryAdd(sourceInfo.LogicalSourceId, mbpConfigurationModel);
            }
            catch
            {
                ActiveMqManager.Logger.Log($"Topice Name= {sourceInfo.TopicName}Error in mbp configurations", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }

        public override void FillMarketDepthModel(SymbolDepthByPriceFeedModel byPriceMole, string values)
        {


            MBPConfigurationModel mBPConfigurationModel = mBPConfigurationModels[byPriceMole.MarketID];
            Dictionary<int, string> mBPIndexMap = mBPIndexMaps[byPriceMole.MarketID];
            byPriceMole.RowCount = mBPConfigurationModel.RowsNumber;
            // If the string has fewer '*' pieces than the map has entries, mbpValues[index] throws
            // IndexOutOfRangeException. Empty pieces are skipped, so that cell is left unchanged.
            var mbpValues = values.Split("*".ToCharArray());
            foreach (var index in mBPIndexMap.Keys)
            {
                if (String.IsNullOrEmpty(mbpValues[index]))
                {
                    continue;
                }

                // Prefixes are tested in this fixed order, and a name that matches none of them is
                // ignored. The suffix after the prefix must parse as an int.
                if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.AskPrice))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.AskPrice, ""));
                    // Prices parse with the invariant culture, so '.' is the decimal separator.
                    byPriceMole.OfferModels[rowIndex].Price = decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
                else if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.AskQuantity))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.AskQuantity, ""));
                    // Quantities and splits parse as decimal and are then cast to int, which
                    // truncates: '150.9' becomes 150.
                    byPriceMole.OfferModels[rowIndex].Quantity = (int)decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
                else if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.AskSplit))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.AskSplit, ""));
                    byPriceMole.OfferModels[rowIndex].Split = (int)decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
                else if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.BidPrice))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.BidPrice, ""));
                    byPriceMole.BidModels[rowIndex].Price = decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
                else if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.BidQuantity))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.BidQuantity, ""));
                    byPriceMole.BidModels[rowIndex].Quantity = (int)decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
                else if (mBPIndexMap[index].StartsWith(mBPConfigurationModel.BidSplit))
                {
                    int rowIndex = int.Parse(mBPIndexMap[index].Replace(mBPConfigurationModel.BidSplit, ""));
                    byPriceMole.BidModels[rowIndex].Split = (int)decimal.Parse(mbpValues[index], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
