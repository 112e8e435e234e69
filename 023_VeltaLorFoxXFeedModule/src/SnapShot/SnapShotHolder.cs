/*
 * Keeps the latest feed model for each message type, market ID and item ID in a three-level
 * dictionary, and routes incoming feeds to it through one blocking queue per message type.
 * ReceiveFeed enqueues a model, and a background thread for each queue calls UpdateSnapShot. That
 * method merges the model into the dictionary under a lock on this instance or, for news and
 * trades, stores history and publishes aggregator events. LoadSnapShot must run before any update
 * because it creates or loads the dictionary, and it also starts the 30-second writer.
 * PopulateMarketStructure rebuilds the dictionary from the market structure, and the exit command
 * completes the queues so their threads end.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Xml.Linq;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.LogInInfrastructure.Events;
namespace VeltaLor.FoxX.FeedModule.SnapShot
{
	public class SnapShotHolder:ISnapShotService
	{
		/// <summary>
		/// Nested as message type, then market ID, then item ID. It stays null until LoadSnapShot
		/// runs, and PopulateMarketStructure replaces it wholesale.
		/// </summary>
		private Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>> _snapShot;
        /// <summary>
        /// The interval is in milliseconds, so the timer fires every 30 seconds once LoadSnapShot
        /// starts it. Each tick persists a copy of the snapshot.
        /// </summary>
        private readonly Timer _snapShotWriterTimer = new Timer(30000);
		/// <summary>
		/// Filled with one queue per FeedMessageTypes value in the constructor. ReceiveFeed looks
		/// queues up by the model's MessageType, so every enum value must have an entry.
		/// </summary>
		readonly IDictionary<FeedMessageTypes, BlockingCollection<BaseFeedModel>> updatesMap = new Dictionary<FeedMessageTypes, BlockingCollection<BaseFeedModel>>();
        /// <summary>
        /// Rotating index shared by GetNewsFromXml and GetNextSequence. A value of -1 means the
        /// next call returns element 0.
        /// </summary>
        private int newsCounter = -1;
        private const string SNAP_SHOT_FILE_NAME = "SnapShot.xml";
	    private readonly IEventAggregator _evantAggregator;
        
	    private readonly ILoggerFacade _logger;
        private readonly IMarketStructure _marketStructureService;
        private readonly IHistoricalDataService _historyDataService;
        private readonly ILookupsService _lookupsService;
        /// <summary>
        /// Set by AppExit. After that, ReceiveFeed drops feeds, so nothing is added to queues that
        /// have already been marked complete; adding to them would throw.
        /// </summary>
        private bool _appExiting;
	    /// <summary>
	    /// Loaded on the first GetNewsFromXml call and reused after that.
	    /// </summary>
	    System.Xml.Linq.XDocument document;
        /// <summary>
        /// generateTestFeed2 polls this once a second and only starts sending once it is true.
        /// </summary>
        private bool StartFeedLoad = false;
        /// <summary>
        /// Feeds received since the last tracing tick. ReceiveFeed increments it and timer_Elapsed
        /// resets it.
        /// </summary>
        private int _feedCounter ;
        /// <summary>
        /// The queues and their consumer threads are created before anything else, so ReceiveFeed
        /// always finds a queue. Distinct drops enum members that share a numeric value; without
        /// it, updatesMap.Add would throw on the duplicate key.
        /// </summary>
        public SnapShotHolder(IEventAggregator eventAggregator, ILoggerFacade logger,ILookupsService lookupsService, IMarketStructure marketStructureService, IHistoricalDataService historyDataService)
        {
            _evantAggregator = eventAggregator;
            _marketStructureService = marketStructureService;
            _historyDataService = historyDataService;
            _lookupsService = lookupsService;
            foreach (var item in Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct())
            {
                // The queue is declared inside the loop, so each lambda captures its own queue and
                // each thread drains only that one.
                var updates = new BlockingCollection<BaseFeedModel>();
                updatesMap.Add(item, updates);
                // IsBackground lets the process end even while a thread is still blocked in Take.
                new System.Threading.Thread(() =>
                                            {
                                                FetchUpdates(updates);
                                            })
                {
                    Name = "Fetching Thread For " + item,
                    IsBackground = true
                }.Start();
            }

            _logger = logger;

            _snapShotWriterTimer.Elapsed += HandleSnapShotWritingEvent;
            // The exit command can always execute. Executing it runs AppExit, which ends the
            // consumer threads.
            var exitCommand = new DelegateCommand<object>(AppExit, CanAppExit);

            // On logout the periodic writer stops, and one final write persists the snapshot as it
            // is at that moment.
            _evantAggregator.GetEvent<UserLogedOutEvent>().Subscribe(user =>
            {
                _snapShotWriterTimer.Stop();
                WriteSnapShot();
            });
            GlobalCommands.ExitCommand.RegisterCommand(exitCommand);
            // In tracing mode a throughput counter logs the number of messages per second.
            if (Constants.TracingMode)
            {
                new System.Threading.Thread(FeedCounter) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Starts a one-second timer and returns. The starting thread ends at once, while the timer
        /// keeps raising Elapsed on thread-pool threads.
        /// </summary>
        public void FeedCounter()
        {
            System.Timers.Timer timer = new Timer(1000);
            timer.Elapsed += timer_Elapsed;
            timer.Start();
        }

        /// <summary>
        /// Logs and resets only when at least one feed arrived since the last tick, so idle seconds
        /// write no log line. For example, 250 feeds in a second log "Messages per second : #250"
        /// and set the counter back to 0.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(_feedCounter>0)
            {
                // The console echo appears only while a debugger is attached; the log-file entry
                // is written either way.
                if (Debugger.IsAttached)
                {
                    Console.WriteLine("Messages per second : #" + _feedCounter);
                }
                InfrastructureFacade.Instance.Logger.Log("Messages per second : #" + _feedCounter, Category.Info, Priority.Medium, "FeedSpeedTest.log");
                _feedCounter = 0;
            }
        }
		/// <summary>
		/// Endless loop that builds a trade model for one fixed symbol, with values derived from an
		/// incrementing sequence, and passes one to ReceiveFeed each second.
		/// </summary>
		private void generateTestFeed()
		{
			int sequence = 0;
			while (true)
			{
				// Exceptions from any step are swallowed, so the loop never stops. If the symbol
				// lookup throws, the sequence is not advanced for that pass.
				try
				{
					var symbol = _marketStructureService.GetSymbol("1010","1");
					// ChangeDirection alternates with the sequence: 0 gives "+", 1 gives "-", 2
					// gives "+" again.
					TradeFeedModel feed = new TradeFeedModel()
					{
						Symbol = symbol,
						SequenceNumber = sequence,
						ID = symbol.ID,
						MarketID = symbol.Market.ID,
						ChangeDirection = sequence % 2 == 0 ? "+" : "-",
						Splits = sequence,
						Change = 20,
						ChangePercentage = 3,
						TradePrice = 33 + sequence,
						LastTradeVolume = 323,
						OpenPrice = 3,
						HighPrice = 33,
						LowPrice = 3123,
						ClosePrice = 387,
						ExecutionTime = DateTime.Now
					};
					sequence++;

					System.Threading.Thread.Sleep(1000);
					ReceiveFeed(feed);
				}
				catch (Exception) { }
			}
		
		}
        /// <summary>
        /// Returns the next Table element under NewDataSet as XML text, cycling through the
        /// elements in order with newsCounter. With 3 tables the counter goes 0, 1, 2, then wraps
        /// from 2 to -1 and back to 0.
        /// </summary>
        string GetNewsFromXml()
        {
            if (document==null)
            {
                // The path is relative, so it resolves against the current working directory. The
                // document is loaded once, but the element query runs again on each call.
                document = System.Xml.Linq.XDocument.Load(@"ArabFinance.xml");
               
            }
            var _tableElements = document.Descendants("NewDataSet").Descendants("Table");
            int eleCount = _tableElements.Count();
            // Wrapping before the increment keeps ElementAt within range. With no Table elements
            // the counter still becomes 0, and ElementAt throws ArgumentOutOfRangeException.
            if (newsCounter == eleCount-1)
            {
                newsCounter = -1;
            }
            newsCounter++;
            return _tableElements.ElementAt(newsCounter).ToString();
        }

        /// <summary>
        /// Builds a new dictionary of twelve fixed string keys, each mapped to a flag, on every
        /// call.
        /// </summary>
        Dictionary<string, bool> CreateZdjFeeds()
        {
            Dictionary<string, bool> dicSeq = new Dictionary<string, bool>()
                                                  {
                                                      {"1329752178093508600", false},
                                                      {"1329751047013464100", false},
                                                      {"1329748047182985400", false},
                                                      {"1329746169012864700", false},
                                                      {"1329752610813513100", true},
                                                      {"1329748567843000200", true},
                                                      {"1329747753082979200", true},
                                                      {"1329746339752868900", true},
                                                      {"1329725238019787700", false},
                                                      {"1329510396024906900", false},
                                                      {"1329461907023611600", false},
                                                      {"1329376098033556700", false},
                                                  };
            return dicSeq;
        }
        /// <summary>
        /// Same shape as CreateZdjFeeds: a new dictionary of twelve fixed string keys mapped to
        /// flags.
        /// </summary>
        Dictionary<string, bool> CreateAFSquences()
        {
            Dictionary<string, bool> dicSeq = new Dictionary<string, bool>()
                                                  {
                                                      {"219747", true},
                                                      {"219742", true},
                                                      {"219749", true},
                                                      {"219748", true},
                                                      {"219750", true},
                                                      {"219751", true},
                                                      {"219466", true},
                                                      {"219757", false},
                                                      {"219759", false},
                                                      {"219760", false},
                                                      {"219755", false},
                                                      {"219754", false},
                                                  };
            
            return dicSeq;
        }
        /// <summary>
        /// Returns the entry at newsCounter and advances it cyclically. The counter is shared with
        /// GetNewsFromXml, so calling one method moves the position seen by the other. With 12
        /// entries, the call after index 11 wraps the counter to -1 and returns index 0.
        /// </summary>
        KeyValuePair<string, bool> GetNextSequence(Dictionary<string, bool> zdjSequences)
        {

            if (newsCounter == zdjSequences.Count - 1)
            {
                newsCounter = -1;
            }
            newsCounter++;
            return zdjSequences.ElementAt(newsCounter);
        }
		private void generateTestFeed3()
		{
		}

        /// <summary>
        /// Endless loop that sends a price model with random values for one fixed symbol, pausing
        /// 500 to 1999 ms between sends.
        /// </summary>
        private void GenerateTestFeedSypecificSymbol()
        {
            Random rand=new Random();
            _marketStructureService.GetFeedSymbols(FeedMessageTypes.SymbolPriceFeed).ToArray();

            while (true)
            {
                SymbolPriceFeedModel priceFeedModel=new SymbolPriceFeedModel()
                {
                    ID = "1010",
                    MarketID = "1"
                };

	            var symboks = _marketStructureService.GetSymbol("1010","1");

                // Each Next(2, 1000) call gives an integer from 2 to 999, because the upper bound
                // is exclusive.
                priceFeedModel.TotalOfferQuantity = rand.Next(2, 1000);
                    priceFeedModel.TotalBidQuantity = rand.Next(2, 1000);
                    priceFeedModel.BidPrice = rand.Next(2, 1000);
                    priceFeedModel.BidQuantity = rand.Next(2, 1000);
                    priceFeedModel.OfferPrice = rand.Next(2, 1000);
                    priceFeedModel.OfferQuantity = rand.Next(2, 1000);
                    priceFeedModel.LastPrice = rand.Next(2, 1000);
                    priceFeedModel.ChangePercentage = rand.Next(2, 1000);
                    priceFeedModel.NetChange = rand.Next(2, 1000);
                    priceFeedModel.TotalTradeValue = rand.Next(2, 1000);
                    priceFeedModel.NumberOfTrades = rand.Next(2, 1000);

                    priceFeedModel.TolerancePriceHigh = rand.Next(2, 1000);
                    priceFeedModel.TolerancePriceLow = rand.Next(2, 1000);
                    priceFeedModel.SymbolModel = symboks;
                    ReceiveFeed(priceFeedModel);

                System.Threading.Thread.Sleep(rand.Next(500, 2000));
            }
        }

        /// <summary>
        /// Fetches the trade-feed symbols once and waits, polling every second, until StartFeedLoad
        /// is true. It then sends random price models for those symbols in a loop with no delay.
        /// </summary>
        private void generateTestFeed2()
		{
			Random rand = new global::System.Random();
			var symboks = _marketStructureService.GetFeedSymbols(FeedMessageTypes.TradeFeed).ToArray();

			while (!StartFeedLoad)
			{
			    System.Threading.Thread.Sleep(1000);
			}
			while (true)
			{
				var index = rand.Next(0, symboks.Length - 1);
				var symbol = symboks[index];
				SymbolPriceFeedModel priceFeedModel = new SymbolPriceFeedModel()
				{
					ID = symbol.ID,
					MarketID = symbol.MarketID,
					TotalOfferQuantity = rand.Next(2, 1000),
					TotalBidQuantity = rand.Next(2, 1000),
					BidPrice = rand.Next(2, 1000),
					BidQuantity = rand.Next(2, 1000),
					OfferPrice = rand.Next(2, 1000),
					OfferQuantity = rand.Next(2, 1000),
					LastPrice = rand.Next(2, 1000),
					ChangePercentage = rand.Next(2, 1000),
					NetChange = rand.Next(2, 1000),
					TotalTradeValue = rand.Next(2, 1000),
					NumberOfTrades = rand.Next(2, 1000),
					SymbolModel = symbol
				};
				ReceiveFeed(priceFeedModel);
			}
		}
	   /// <summary>
	   /// Starts the periodic writer first, then fills _snapShot. Under XBAP, or when the per-user
	   /// cache holds no saved snapshot, it creates an empty inner dictionary for every message
	   /// type and writes that out. Otherwise it uses the cached dictionary as it is.
	   /// </summary>
	   public void LoadSnapShot()
	   {
           _snapShotWriterTimer.Start();
           // WriteSnapShot returns at once under XBAP, so this branch builds the empty dictionary
           // but persists nothing.
           if (InfrastructureFacade.IsXbap)
           {
               _snapShot = new Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>();
                foreach (var item in Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct())
                {
                    _snapShot.Add(item, new Dictionary<string, Dictionary<string, BaseFeedModel>>());
                }
                WriteSnapShot();
                return;
           }
           // The cache is keyed by file name, class name and logged-in user. It is read twice:
           // once to test for null and once to assign.
           if (CacheManager<Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>>.LoadByContext(SNAP_SHOT_FILE_NAME,
                                                                         typeof(SnapShotHolder).Name, Constants.LogedInUserName) == null)
           {
               _snapShot = new Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>();
               foreach (var item in Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct())
               {
                   _snapShot.Add(item, new Dictionary<string, Dictionary<string, BaseFeedModel>>());
               }
               WriteSnapShot();
               return;
           }
           _snapShot = CacheManager<Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>>.LoadByContext(SNAP_SHOT_FILE_NAME,
                                                                          typeof(SnapShotHolder).Name, Constants.LogedInUserName);
       }
       /// <summary>
       /// Runs on a thread-pool thread on each 30-second tick.
       /// </summary>
       void HandleSnapShotWritingEvent(object sender, ElapsedEventArgs e)
       {
           WriteSnapShot();
       }
		/// <summary>
		/// Persists a per-user copy of the snapshot without the depth_by_order and DepthByPriceFeed
		/// entries, so LoadSnapShot never restores depth models. Under XBAP it does nothing.
		/// </summary>
		void WriteSnapShot()
		{

            if (InfrastructureFacade.IsXbap)
            {
                return;
            }
		    try
		    {
                Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>> snapShotCopy;
                // The copy is taken under the same lock that UpdateSnapShot and
                // PopulateMarketStructure hold, so the save reads dictionaries that no merge is
                // changing. Only the dictionaries are copied; the model objects are the same
                // references.
                lock (this)
                {
                    snapShotCopy = _snapShot
                        .Where(p => p.Key != FeedMessageTypes.depth_by_order && p.Key != FeedMessageTypes.DepthByPriceFeed)
                        .ToDictionary(p => p.Key, p => p.Value.ToDictionary(m => m.Key, m => new Dictionary<string, BaseFeedModel>(m.Value)));
                }
                CacheManager<Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>>.SaveByContext(SNAP_SHOT_FILE_NAME,
                                                                             typeof(SnapShotHolder).Name, snapShotCopy,
                                                                             username: Constants.LogedInUserName);

		    }
		    catch(Exception ex)
		    {
                // Failures are reported and logged but not rethrown, so a failed save on the timer
                // thread leaves the timer running.
                InfrastructureFacade.Instance.HandleException(ex);
                _logger.Log("exception while writting snap shot", Category.Exception, Priority.High);
		    }
		   


		}

       /// <summary>
       /// Applies one feed model; the queue threads call this, and ResetNewsSnapShot calls it
       /// directly. Null is ignored. News goes to history and is published without touching the
       /// dictionary. After that, models with an empty ID or empty market ID are dropped. Trades
       /// are handled separately, and every other type is merged into _snapShot.
       /// </summary>
       public void UpdateSnapShot(BaseFeedModel feedModel)
        {
           if (feedModel == null)
           {
               return;
           }

           if (feedModel is NewsFeedModel)
           {
               var newsFeed = feedModel as NewsFeedModel;

               string text = newsFeed.Text;
               string url = newsFeed.Url;
               // History receives the escaped Text and Url. The original values are then restored
               // before publishing, so subscribers see the unescaped text.
               newsFeed.Text = InfrastructureFacade.Instance.EscapeCharacters(newsFeed.Text);
               newsFeed.Url = InfrastructureFacade.Instance.EscapeCharacters(newsFeed.Url);
               _historyDataService.InsertItem<NewsFeedModel>(newsFeed, RequestType.add, null);
               newsFeed.Text = text;
               newsFeed.Url = url;

               newsFeed.Market = _marketStructureService.GetMarketByID(feedModel.MarketID);
               // The symbol is looked up only for symbol news, using the news ID as the symbol ID.
               if (newsFeed.IsSymbolNews)
               {
                    newsFeed.Symbol = _marketStructureService.GetSymbol(newsFeed.ID, newsFeed.MarketID);
               }
                newsFeed.SourceModel =
                    (NewsSource)_lookupsService.GetLookupItem(newsFeed.NewsSourceType, newsFeed.Source);
                _evantAggregator.GetEvent<NewsReceivedEvent>().Publish(newsFeed);

               return;

           }
	       if (string.IsNullOrEmpty(feedModel.ID))
	       {
		       return;
	       }
            // Trades never enter the dictionary. A trade whose symbol does not resolve is dropped
            // without a log entry or event.
            if (feedModel is TradeFeedModel)
            {
                var trade = feedModel as TradeFeedModel;

                trade.Symbol = _marketStructureService.GetSymbol(trade.ID, trade.MarketID);
	            if (trade.Symbol != null)
	            {

	                _historyDataService.InsertItem<TradeFeedModel>(trade, RequestType.add, null);
	                _evantAggregator.GetEvent<TradeModelUpdatedEvent>().Publish(trade);
	            }
	            return;
	        }
            if (string.IsNullOrEmpty(feedModel.MarketID))
            {
                return;
            }
            // Merge rules: the first model for a market creates that market's inner dictionary. An
            // existing ID is updated in place through UpdateFeedProperties, so objects linked onto
            // the market structure by PopulateMarketStructure, such as symbol.PriceFeedModel, see
            // the change. A new ID stores the incoming object itself.
            lock (this)
            {
            if (!_snapShot[feedModel.MessageType].ContainsKey(feedModel.MarketID))
            {
                Dictionary<string, BaseFeedModel> dic = new Dictionary<string, BaseFeedModel>();
                dic.Add(feedModel.ID, feedModel);
                _snapShot[feedModel.MessageType].Add(feedModel.MarketID, dic);
            }
            else
            {
                if (_snapShot[feedModel.MessageType][feedModel.MarketID].ContainsKey(feedModel.ID))
                {
                    BaseFeedModel feed = _snapShot[feedModel.MessageType][feedModel.MarketID][feedModel.ID];
                    if (feed != null)
                    {
                        feed.UpdateFeedProperties(feedModel);
                    }

	                // For live index updates (not snapshots), a clone is stored in history and
	                // published only when the merged DeltaTotalVolume is positive. Snapshot loads
	                // and zero-volume changes raise no index event.
	                if (!feedModel.IsSnapShot && feed is IndexFeedModel)
	                {
                        var indexFeed = (IndexFeedModel) feed;
	                    if (indexFeed.DeltaTotalVolume.HasValue)
	                    {
	                        if (indexFeed.DeltaTotalVolume.Value > 0)
	                        {
	                            var clonedIndex = indexFeed.Clone() as IndexFeedModel;
	                            clonedIndex.Index = _marketStructureService.GetIndex(clonedIndex.ID, clonedIndex.MarketID);
	                            _historyDataService.InsertItem<IndexFeedModel>(clonedIndex, RequestType.add, null);	                            
                                _evantAggregator.GetEvent<IndexUpdatedEvent>().Publish(clonedIndex);
	                        }
	                    }
	                }
                }
                else
                {
                    _snapShot[feedModel.MessageType][feedModel.MarketID].Add(feedModel.ID, feedModel);
                }
            }
            }
			if (string.IsNullOrEmpty(feedModel.ID))
			{
				_logger.Log("feedModel with null id",Category.Warn,Priority.Medium);
			}
        }

       /// <summary>
       /// Clears the properties of one model when id is given, or of every model in the market
       /// otherwise. An unknown type, market or id does nothing, and the models stay in the
       /// dictionary. ToArray iterates over a copy of the values.
       /// </summary>
       public void ClearFeedModels(FeedMessageTypes messageType, string marketId, string id = null)
       {
           if (_snapShot.ContainsKey(messageType))
           {
               if (_snapShot[messageType].ContainsKey(marketId))
               {
                   if (!string.IsNullOrEmpty(id))
                   {
                       BaseFeedModel feedModel;
                       if (_snapShot[messageType][marketId].TryGetValue(id, out feedModel))
                       {
                           feedModel.ClearFeedProperties();
                       }
                   }
                   else
                   {
                       foreach (var model in _snapShot[messageType][marketId].Values.ToArray())
                       {
                           model.ClearFeedProperties();
                       }
                   }
               }
           }
       }

        /// <summary>
        /// Synchronized locks on this instance, the same lock used by UpdateSnapShot and
        /// WriteSnapShot. The method rebuilds _snapShot from the market structure. Index, status,
        /// summary and price models are reused from the old snapshot when present, or created
        /// otherwise, then linked onto the structure objects. Depth models are always new, and
        /// items no longer in the structure are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PopulateMarketStructure()
        {
            var marketModels = _marketStructureService.MarketModels; //market structure models
       
            Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>> updatedSnapShot = new Dictionary<FeedMessageTypes, Dictionary<string, Dictionary<string, BaseFeedModel>>>();
            // Every message type gets an empty dictionary for each market. A market ID that
            // appears twice in MarketModels makes Add throw ArgumentException.
            foreach (var item in Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct())
            {
                updatedSnapShot.Add(item, new Dictionary<string, Dictionary<string, BaseFeedModel>>());
                foreach (var marketModel in marketModels)
                {
                    updatedSnapShot[item].Add(marketModel.ID, new Dictionary<string, BaseFeedModel>());
                }
            }
            foreach (var marketModel in marketModels)
            {
                foreach (Index index in marketModel.Indices)
                {
                    IndexFeedModel indexFeedModel;
                    
                    // Index models are keyed by IndexName, both in the snapshot lookup and in the
                    // rebuilt dictionary.
                    if (_snapShot[FeedMessageTypes.IndexSymbolFeed].ContainsKey(marketModel.ID) && _snapShot[FeedMessageTypes.IndexSymbolFeed][marketModel.ID].ContainsKey(index.IndexName))
                    {
                        indexFeedModel = (IndexFeedModel)_snapShot[FeedMessageTypes.IndexSymbolFeed][marketModel.ID][index.IndexName];
                    }
                    else
                    {
                        indexFeedModel = new IndexFeedModel()
                        {
                            ID =index.IndexName,
                            MarketID = marketModel.ID
                        };
                    }
                    // IsMainIndex is left as it was when the market has no main index.
                    if (marketModel.MainIndex != null)
                    {
                        indexFeedModel.IsMainIndex = marketModel.MainIndex.IndexName == index.IndexName;
                    }
                    indexFeedModel.Index = _marketStructureService.GetIndex(indexFeedModel.ID, indexFeedModel.MarketID);
                    updatedSnapShot[FeedMessageTypes.IndexSymbolFeed][marketModel.ID].Add(indexFeedModel.ID, indexFeedModel);
	                index.IndexFeedModel = indexFeedModel;
                }
                MarketStatusFeedModel statusFeedModel;
                // Status and summary models use the market ID as both the market key and the item
                // key.
                if (_snapShot[FeedMessageTypes.MarketStatusFeed].ContainsKey(marketModel.ID) && _snapShot[FeedMessageTypes.MarketStatusFeed][marketModel.ID].ContainsKey(marketModel.ID))
                {
                    statusFeedModel = (MarketStatusFeedModel)_snapShot[FeedMessageTypes.MarketStatusFeed][marketModel.ID][marketModel.ID];
                }
                else
                {
                    statusFeedModel = new MarketStatusFeedModel()
                    {
                        ID = marketModel.ID,
                        MarketID = marketModel.ID
                    };
                }
                updatedSnapShot[FeedMessageTypes.MarketStatusFeed][marketModel.ID].Add(statusFeedModel.ID, statusFeedModel);
                marketModel.StatusFeedModel = statusFeedModel;


                MarketSummaryFeedModel marketSummaryFeedModel;
                if (_snapShot[FeedMessageTypes.SummaryFeed].ContainsKey(marketModel.ID) && _snapShot[FeedMessageTypes.SummaryFeed][marketModel.ID].ContainsKey(marketModel.ID))
                {
                    marketSummaryFeedModel = (MarketSummaryFeedModel)_snapShot[FeedMessageTypes.SummaryFeed][marketModel.ID][marketModel.ID];
                }
                else
                {
                    marketSummaryFeedModel = new MarketSummaryFeedModel()
                    {
                        ID = marketModel.ID,
                        MarketID = marketModel.ID
                    };
                }
                updatedSnapShot[FeedMessageTypes.SummaryFeed][marketModel.ID].Add(marketSummaryFeedModel.ID, marketSummaryFeedModel);
                marketModel.SummaryFeedModel = marketSummaryFeedModel;



                foreach (var symbol in marketModel.Symbols)
                {
                    // Depth models are created fresh on each rebuild rather than carried over, in
                    // line with WriteSnapShot, which never saves them.
                    var orderFeedModel = new SymbolDepthByOrderFeedModel()
                                             {
                                                 ID = symbol.ID,
                                                 MarketID = marketModel.ID,
                                                 IsTotalsCalculated = marketModel.CalculateMarketDepthTotals,
                                                 RowCount = marketModel.MboRowCount
                                             };
                    updatedSnapShot[FeedMessageTypes.depth_by_order][marketModel.ID].Add(orderFeedModel.ID, orderFeedModel);
                    symbol.DepthByOrderFeedModel = orderFeedModel;

                    var priceFeedModel = new SymbolDepthByPriceFeedModel()
                    {
                        ID = symbol.ID,
                        MarketID = marketModel.ID,
                        IsTotalsCalculated = marketModel.CalculateMarketDepthTotals,
                        RowCount = marketModel.MbpRowCount
                    };
                    updatedSnapShot[FeedMessageTypes.DepthByPriceFeed][marketModel.ID].Add(priceFeedModel.ID, priceFeedModel);
                    symbol.DepthByPriceFeedModel = priceFeedModel;
                    SymbolPriceFeedModel symbolPriceFeedModel;
                    if (_snapShot[FeedMessageTypes.SymbolPriceFeed].ContainsKey(marketModel.ID) && _snapShot[FeedMessageTypes.SymbolPriceFeed][marketModel.ID].ContainsKey(symbol.ID))
                    {
                        symbolPriceFeedModel = (SymbolPriceFeedModel)_snapShot[FeedMessageTypes.SymbolPriceFeed][marketModel.ID][symbol.ID];
                    }
                    else
                    {
                        symbolPriceFeedModel = new SymbolPriceFeedModel()
                        {
                            ID = symbol.ID,
                            MarketID = marketModel.ID
                        };
                    }
                    // A reused model gets its status, sector and symbol link refreshed from the
                    // current structure.
                    symbolPriceFeedModel.MarketActiveSymbolStatus = marketModel.ActiveSymbolStatus;
                    if (symbol.Sector != null)
                    {
                        symbolPriceFeedModel.SectorID = symbol.Sector.ID;
                    }

                    symbolPriceFeedModel.SymbolModel = symbol;

                    updatedSnapShot[FeedMessageTypes.SymbolPriceFeed][marketModel.ID].Add(symbolPriceFeedModel.ID, symbolPriceFeedModel);
                    // ClearFeedProperties runs on every price model, reused or new, after it has
                    // been linked into the new snapshot.
                    symbolPriceFeedModel.ClearFeedProperties();
                    symbol.PriceFeedModel = symbolPriceFeedModel;
                }
            }
            // A single reference assignment at the end replaces the whole snapshot.
            _snapShot = updatedSnapShot;

        }

        /// <summary>
        /// Marks the exit, then completes every queue. Each consumer drains what is left, and once
        /// its queue is empty, Take throws InvalidOperationException, which ends that thread's
        /// loop.
        /// </summary>
        void AppExit(object commandArg)
        {
            _appExiting = true;
            foreach (BlockingCollection<BaseFeedModel> queue in updatesMap.Values)
            {
                queue.CompleteAdding();
            }

        }
        bool CanAppExit(object commandArg)
        {
            return true;
        }
	    /// <summary>
	    /// Marks each model as a snapshot and applies it synchronously on the caller's thread,
	    /// bypassing the queues.
	    /// </summary>
	    public void ResetNewsSnapShot(string marketId, List<NewsFeedModel> snapShot)
	    {
	        foreach (var newsFeedModel in snapShot)
	        {
	            newsFeedModel.IsSnapShot = true;
                UpdateSnapShot(newsFeedModel);
	        }
	    }
        /// <summary>
        /// Blocks in Take until a model arrives. The InvalidOperationException raised after
        /// CompleteAdding ends the loop.
        /// </summary>
        private void FetchUpdates(BlockingCollection<BaseFeedModel> feedModels)
        {


            while (true)
            {
                try
                {
                    UpdateSnapShot(feedModels.Take());
                 
                }
                catch (InvalidOperationException)
                {
                    break;
                }
            }

        }

        /// <summary>
        /// Enqueues the model by its MessageType and returns at once. Order is kept only within a
        /// message type, since each type has its own queue and thread. A null model throws
        /// NullReferenceException.
        /// </summary>
        public void ReceiveFeed(BaseFeedModel feedModel)
        {
            

            if (_appExiting)
            {
		        return;
	        }
	        updatesMap[feedModel.MessageType].Add(feedModel);
	        _feedCounter++;
        }

        public void ValidateMarkets()
        {

        }
    }
}
