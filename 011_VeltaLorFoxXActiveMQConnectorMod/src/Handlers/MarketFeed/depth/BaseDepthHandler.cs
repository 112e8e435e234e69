/*
 * Keeps one broker consumer per subscribed symbol on a depth feed, shared by any number of
 * listeners, and turns incoming text messages into depth models pushed to SnapShotHolder.
 * RegisterInFeed and UnRegisterFromFeed count listeners under a lock on RegistrationsMap and hand
 * the subscribe or close work to that symbol's own background worker. Connect records the market's
 * source and prepares the catalog and session. It then lets the subclass configure parsing and
 * resubscribes the symbols already registered for that market. Disconnect closes those consumers
 * but keeps the registrations for the next Connect.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Models;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed.depth
{
    internal abstract class BaseDepthHandler : BaseFeedSubscriber
    {
        /// <summary>
        /// Symbol to its consumer and listener set. An entry lives from the first listener's
        /// registration until the last one leaves, across disconnects. The map is also the lock
        /// object for listener bookkeeping.
        /// </summary>
        protected ConcurrentDictionary<Symbol, ConsumerInfoModel>
             RegistrationsMap =
                new ConcurrentDictionary<Symbol, ConsumerInfoModel>();

        /// <summary>
        /// Latest SourceInfo per logical source id, which is the market id that symbols carry.
        /// </summary>
        protected ConcurrentDictionary<string, SourceInfo> MarketsIdsSrouceInfoMap = new ConcurrentDictionary<string, SourceInfo>();

        public BaseDepthHandler(ActiveMqManager mananger, FeedMessageTypes foxFeedMessageType)
            : base(mananger, foxFeedMessageType)
        {
            RegistrationsMap =
                new ConcurrentDictionary<Symbol, ConsumerInfoModel>();
        }
        /// <summary>
        /// Removes before adding so a newer SourceInfo replaces the old one; TryAdd alone would
        /// keep the stale entry.
        /// </summary>
        private void UpdateMarketTopicsMap(SourceInfo source)
        {
            SourceInfo tempSource;
            MarketsIdsSrouceInfoMap.TryRemove(source.LogicalSourceId, out tempSource);
            MarketsIdsSrouceInfoMap.TryAdd(source.LogicalSourceId, source);
        }

        public override void Connect(SourceInfo sourceInfo, IConnection connection)
        {
            if (connection == null)
                return;

            UpdateMarketTopicsMap(sourceInfo);
            // If the catalog fails, Connect stops before storing the connection, so registered
            // symbols are not resubscribed.
            if (!GetAndInitializeCatalog(connection, sourceInfo, true))
                return;
            ActiveMqConnection = connection;

            if (ActiveMqConnection.IsStarted)
            {
                ActiveMqSession = ActiveMqConnection.CreateSession();
            }

            // Runs before resubscription so the subclass's parsing setup exists when the first
            // snapshot is filled.
            ConfigureDepth(sourceInfo);
            lock (RegistrationsMap)
            {
                // Only symbols of this market are touched; the previous Consumer reference is
                // overwritten here, not closed.
                foreach (var symbol in RegistrationsMap.Keys.ToArray())
                {
                    if (symbol.MarketID == sourceInfo.LogicalSourceId)
                    {
                        RegistrationsMap[symbol].Consumer = GetFullImageAndRegisterInFeed(symbol);
                    }
                }
            }
        }
        /// <summary>
        /// The first listener creates the entry and queues the subscription; later listeners are
        /// only counted. Listeners are tracked by GetHashCode, so the same object registering twice
        /// counts once.
        /// </summary>
        public void RegisterInFeed(Symbol symbol,object listener)
        {
            try
            {
                lock (RegistrationsMap)
                {
                    if (!(RegistrationsMap.ContainsKey(symbol)))
                    {
                        var consumerInfoModel = new ConsumerInfoModel();
                        consumerInfoModel.Listeners.Add(listener.GetHashCode());
                        RegistrationsMap.TryAdd(symbol, consumerInfoModel);

                        consumerInfoModel.QueuedBackgroundWorker.RunAsync(a =>
                        {
                            // Subscribes only while connected and an activated ForeignID source
                            // matches the symbol's market; otherwise Consumer stays null until
                            // Connect resubscribes.
                            var activeSource =
                                ActiveMqManager.FeedServerInfo.SourcesInfos.FirstOrDefault(source => (SourceInfo.IdType.ForeignID.Equals(source.LogicalIdType) && source.Activated && source.LogicalSourceId.Equals(symbol.MarketID)));
                            if (IsConnectionActive && activeSource != null)
                            {
                                consumerInfoModel.Consumer = GetFullImageAndRegisterInFeed(symbol);
                            }
                            return null;
                        }, null, (o, exception) =>
                        {
                            if (exception != null)
                                InfrastructureFacade.Instance.HandleException(exception);
                        });
                    
                    }
                    else if(!RegistrationsMap[symbol].Listeners.Contains(listener.GetHashCode()))
                    {
                        RegistrationsMap[symbol].Listeners.Add(listener.GetHashCode());
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }


        }
        /// <summary>
        /// Returns null without a snapshot when the market has no recorded source or its topic is
        /// unavailable for this message type. Otherwise it creates the live consumer first, then
        /// fetches the full image and pushes it, marked IsSnapShot, to SnapShotHolder.
        /// </summary>
        private IMessageConsumer GetFullImageAndRegisterInFeed(Symbol symbol)
        {
            SourceInfo source;
            MarketsIdsSrouceInfoMap.TryGetValue(symbol.MarketID, out source); 
            if (source == null || !IsAvailable(source.TopicName,MessageType))
            {
                return null;
            }
            var messageConsumer = RegisterInFeed(source, symbol.ID);

            ActiveMQTextMessage message;
            SymbolDepthByPriceFeedModel byPriceFeedModel =
                GetFullImage(source, symbol.ID, out message) as SymbolDepthByPriceFeedModel;
            if (byPriceFeedModel != null)
            {
                FillMarketDepthModel(byPriceFeedModel, message.Text);
                byPriceFeedModel.IsSnapShot = true;
                SnapShotHolder.ReceiveFeed(byPriceFeedModel);
            }


            return messageConsumer;
        }
        /// <summary>
        /// An unknown symbol or listener changes nothing. When the count reaches zero, the entry is
        /// removed at once under the lock. The consumer is closed later, on the same worker that
        /// ran the subscription.
        /// </summary>
        public void UnRegisterFromFeed(Symbol symbol,object listener)
        {
            ConsumerInfoModel consumerInfo;
            try
            {
                lock (RegistrationsMap)
                {
                    if (RegistrationsMap.ContainsKey(symbol))
                    {
                        RegistrationsMap[symbol].Listeners.Remove(listener.GetHashCode());
                        if (RegistrationsMap[symbol].Listeners.Count == 0)
                        {



                            consumerInfo = RegistrationsMap[symbol];
                            ConsumerInfoModel ob;
                            RegistrationsMap.TryRemove(symbol, out ob);

                            consumerInfo.QueuedBackgroundWorker.RunAsync(a =>
                            {
                                if (IsConnectionActive && consumerInfo.Consumer != null)
                                {
                                    CloseConsumer(consumerInfo.Consumer);
                                }
                                return null;
                            }, null, (o, exception) =>
                            {
                                if (exception != null)
                                    InfrastructureFacade.Instance.HandleException(exception);
                            });

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }


        }

        /// <summary>
        /// Closes this market's consumers on a separate named thread, so the call returns at once.
        /// The keys are read without the RegistrationsMap lock.
        /// </summary>
        public override void Disconnect(SourceInfo source)
        {
            new Thread(() =>
            {
                        RegistrationsMap.Keys.Where(symbol => symbol.MarketID.Equals(source.LogicalSourceId)).ToList().ForEach(symbol =>
                        {
                            ConsumerInfoModel consumerInfo;

                            if (RegistrationsMap.TryGetValue(symbol, out consumerInfo) && consumerInfo.Consumer != null)
                            {
                                CloseConsumer(consumerInfo.Consumer);
                            }

                        });
            }) { Name = "BaseDepthHandler.Disconnect" }.Start();
        }

        /// <summary>
        /// Live path: non-text messages are ignored, and text is decrypted and logged before the
        /// empty check. Only SymbolDepthByPriceFeedModel results are filled and pushed, and they
        /// are not marked as snapshots.
        /// </summary>
        public override void HandleMessage(IMessage message)
        {
            var activeMqTextMessage = (message as ActiveMQTextMessage);
            if (activeMqTextMessage == null)
                return;
            Decrypt(activeMqTextMessage);
            
            LogMessage(activeMqTextMessage, false);
            

            if (string.IsNullOrEmpty(activeMqTextMessage.Text))
            {
                return;
            }

            var byPriceFeedModel = TransFormeMessage(message, null) as SymbolDepthByPriceFeedModel;
            

            if (byPriceFeedModel != null)
            {
                FillMarketDepthModel(byPriceFeedModel, activeMqTextMessage.Text);
                SnapShotHolder.ReceiveFeed(byPriceFeedModel);
            }
        }

        /// <summary>
        /// Called by Connect for each connected source before its symbols are resubscribed.
        /// </summary>
        public abstract void ConfigureDepth(SourceInfo sourceInfo);
        /// <summary>
        /// Gets the decrypted raw text and fills the model in place, for both snapshots and live
        /// updates.
        /// </summary>
        public abstract void FillMarketDepthModel(SymbolDepthByPriceFeedModel byPriceMole, string values);
    }
}
