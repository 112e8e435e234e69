/*
 * Keeps a logged-in user's watch lists loaded from the persistence service, mirrors their names
 * into several bindable lists, and re-evaluates each list's symbol condition when price feed
 * properties change. A login event, and the constructor for the current user, queues work that
 * first runs the logout reset. That work then hooks PropertyChanged on every price feed symbol and
 * hands the stored identifiers to the WatchListIDs setter on the UI dispatcher, which creates a
 * condition handler per list and rebuilds the derived lists. Price changes are collected per
 * symbol under one lock and flushed by a one-shot one-second timer, which evaluates every
 * registered and temporary handler. Save, delete and temporary-copy calls keep the handler
 * dictionary, the persisted records and the name lists in step.
 */
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Reflection;
using System.Windows;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using Condition = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Condition;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModule.Views.WatchList;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using System.Windows.Threading;
using System.Timers;

namespace VeltaLor.FoxX.PricingModule.Services
{
    #region WatchListService
    public class WatchListService : IWatchListService
    {
        #region Members


        /// <summary>
        /// Guards _updatedSymbols and the timer start check, so each property change lands either
        /// in the batch about to be swapped out or in its replacement.
        /// </summary>
        private readonly object _RefreshWatchListsLockObj = new object();
        /// <summary>
        /// Taken around changes to, and snapshots of, _watchListsDictionary and
        /// _tempWatchlistHandlers, since the timer callback reads both on a thread-pool thread
        /// while login, save and delete change them.
        /// </summary>
        private readonly object _handlersLockObj = new object();
        /// <summary>
        /// Batches price updates: the first change in a quiet period starts it, and it fires once,
        /// one second later.
        /// </summary>
        private readonly Timer _refreshWatchListsTimer;

        private SubscriptionToken _loginSubscriptionToken;
        private SubscriptionToken _logoutSubscriptionToken;

        /// <summary>
        /// Stands for the "all" entry at the head of the lookup lists; GetWatchList returns this
        /// same object for that name, so renaming it is seen wherever it is held.
        /// </summary>
        readonly WatchListItem _allWatchList = new WatchListItem();
        readonly Dictionary<string, IWatchListConditionHandler> _watchListsDictionary = new Dictionary<string, IWatchListConditionHandler>();
        /// <summary>
        /// Changed property names per symbol since the last tick; each tick replaces the dictionary
        /// instead of clearing it in place.
        /// </summary>
        private Dictionary<Symbol, HashSet<string>> _updatedSymbols = new Dictionary<Symbol, HashSet<string>>();
        /// <summary>
        /// Identifiers of the current session's stored lists; its ListChanged handler mirrors
        /// additions and deletions into the other lists.
        /// </summary>
        private BindingList<object> _watchListIDs;
        /// <summary>
        /// Same identifiers with the localized "all" name at index 0, so each entry sits one place
        /// after its match in _watchListIDs.
        /// </summary>
        private BindingList<object> _watchListIDsLookup;
        /// <summary>
        /// Copy of the identifiers whose instance is kept across logins: its setter clears or
        /// appends to it instead of replacing it.
        /// </summary>
        private BindingList<object> _watchListsIDs;

        readonly IUnityContainer _container;
        private IWatchListPersistenceService _watchListPersistenceService;
        /// <summary>
        /// Login processing is handed to this worker through RunAsync rather than running on the
        /// event's thread.
        /// </summary>
        QueuedBackgroundWorker _handelUserLoginWorker = new QueuedBackgroundWorker();
        #endregion Members

        #region Constructor

        /// <summary>
        /// Ends by handling the user the login state manager already reports, so a user logged in
        /// before construction gets lists without waiting for a login event.
        /// </summary>
        public WatchListService()
        {
            // Stopped and with AutoReset off, the timer runs only when Symbol_PropertyChanged
            // starts it and stops itself after one Elapsed.
            _refreshWatchListsTimer = new Timer(1000);
            _refreshWatchListsTimer.Stop();
            _refreshWatchListsTimer.AutoReset = false;
            _refreshWatchListsTimer.Elapsed += RefreshWatchListsTimerElapsed;

            _container = InfrastructureFacade.Instance.Container;
            _watchListPersistenceService = _container.Resolve<IWatchListPersistenceService>();

            _loginSubscriptionToken = _container.Resolve<IEventAggregator>().GetEvent<UserLogedInEvent>().Subscribe(UserLogInHandler);
            _logoutSubscriptionToken = _container.Resolve<IEventAggregator>().GetEvent<UserLogedOutEvent>().Subscribe(UserLogOutHandler);
            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;

            UserLogInHandler(_container.Resolve<ILogInStateManagerService>().CurrentUser);
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Loads each identifier's record for the logged-in user and registers a handler for it; a
        /// record that no longer loads is deleted through DeleteWatchList. Source symbols the
        /// market structure no longer knows are dropped from the loaded item. If a handler already
        /// exists under that name, the loaded item is discarded and the handler keeps its own. Runs
        /// on every WatchListIDs read as well as in its setter.
        /// </summary>
        private void RefreshIDs()
        {
            for (var i = _watchListIDs.Count - 1; i >= 0; i--)
            {
                var watchListName = _watchListIDs[i] as string;
                WatchListItem watchList = _watchListPersistenceService.GetWatchList(watchListName, typeof(WatchListcondition).Name, Constants.LogedInUserName);
                if (watchList == null)
                {
                    DeleteWatchList(watchListName);
                    continue;
                }

                if (watchList.SourceSymbols != null)
                {
                    var marketStructureService = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();

                    var symbolsToDelete = new List<Symbol>();
                    foreach (var symbol in watchList.SourceSymbols)
                    {
                        // If the market structure service cannot be resolved, no symbol is
                        // removed.
                        if (marketStructureService != null && marketStructureService.GetSymbol(symbol.ID, symbol.MarketID) == null)
                            symbolsToDelete.Add(symbol);
                    }

                    // Removal is deferred to a second loop so the collection is not changed while
                    // the first loop enumerates it.
                    foreach (var symbol in symbolsToDelete)
                        watchList.SourceSymbols.Remove(symbol);
                }

                if (!_watchListsDictionary.ContainsKey(watchList.Name))
                    lock (_handlersLockObj) _watchListsDictionary.Add(watchList.Name, new WatchListConditionHandler(watchList));
            }
        }
        /// <summary>
        /// Handlers for editable copies from GetTempWatchList; the timer evaluates them alongside
        /// the registered ones until ReleaseTempWatchList removes them.
        /// </summary>
        List<IWatchListConditionHandler> _tempWatchlistHandlers = new List<IWatchListConditionHandler>();

        void UserLogInHandler(User user)
        {
            _handelUserLoginWorker.RunAsync<User, object>(UserLogInHandlerAsync, user);
        }
        /// <summary>
        /// The logout reset runs first, so a previous session's handlers and symbol subscriptions
        /// are dropped before the new user's are set up; a null user or empty LoginID therefore
        /// leaves the service empty.
        /// </summary>
        object UserLogInHandlerAsync(User user)
        {
            UserLogOutHandler(null);

            if (user == null || string.IsNullOrEmpty(user.LoginID))
                return null;


            var marketStructure = _container.Resolve<IMarketStructure>();
            // Only symbols with a price feed model are hooked; UserLogOutHandler unhooks the same
            // selection.
            var symbols = marketStructure.GetFeedSymbols(VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes.Price).Where(symbol => symbol.PriceFeedModel != null);
            symbols.ForEach(symbol => symbol.PriceFeedModel.PropertyChanged += Symbol_PropertyChanged);

            var watchlistIds = _watchListPersistenceService.GetAllWatchListsIdentifiers(typeof(WatchListcondition).Name, user.LoginID);
            // The setter rebuilds bound lists, so assignment is posted to the UI dispatcher;
            // BeginInvoke returns at once, so the worker finishes before the lists are built.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                WatchListIDs = watchlistIds;
            }));
            return null;
        }

        /// <summary>
        /// Resetting WatchListIDs to an empty list clears the kept WatchListsIDs instance and
        /// leaves only "all" in the lookup; the user argument is not read.
        /// </summary>
        private void UserLogOutHandler(User user)
        {
            var marketStructure = _container.Resolve<IMarketStructure>();
            var symbols = marketStructure.GetFeedSymbols(VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes.Price).Where(symbol => symbol.PriceFeedModel != null);
            symbols.ForEach(symbol => symbol.PriceFeedModel.PropertyChanged -= Symbol_PropertyChanged);

            WatchListIDs = new BindingList<object>();

            lock (_handlersLockObj)
            {
                _watchListsDictionary.Clear();
                _tempWatchlistHandlers.Clear();
            }
        }

        /// <summary>
        /// Reacts only to an event naming no single property. The "all" entry is swapped for the
        /// newly localized name only while index 0 still holds the old one; _allWatchList is
        /// renamed in place, so WatchListLookups, which holds that same object, needs no change.
        /// </summary>
        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "")
            {
                if (_watchListIDsLookup != null && _watchListIDsLookup.Count > 0 && _allWatchList.Name == (_watchListIDsLookup[0] as string))
                {
                    _watchListIDsLookup.RemoveAt(0);
                    _allWatchList.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", nameof(VeltaLor.FoxX.PricingModule.Properties.Resources.all));
                    _watchListIDsLookup.Insert(0, _allWatchList.Name);
                }
            }
        }

        /// <summary>
        /// Changes arriving while the one-second window is open only join the pending batch: P1
        /// then P2 on symbol S within that second give S -&gt; {P1, P2} and a single evaluation.
        /// </summary>
        void Symbol_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var symbol = (sender as SymbolPriceFeedModel)?.SymbolModel;
            if (symbol != null)
            {
                lock (_RefreshWatchListsLockObj)
                {
                    if (!_updatedSymbols.ContainsKey(symbol))
                        _updatedSymbols.Add(symbol, new HashSet<string>());
                    _updatedSymbols[symbol].Add(e.PropertyName);

                    if (!_refreshWatchListsTimer.Enabled)
                        _refreshWatchListsTimer.Start();
                }
            }
        }


        /// <summary>
        /// Swaps the pending batch for a new dictionary and snapshots temporary plus registered
        /// handlers, with Union dropping duplicates. Each handler then re-evaluates only the
        /// changed symbols its condition can depend on; other symbols keep their place in its
        /// results.
        /// </summary>
        private void RefreshWatchListsTimerElapsed(object sender, ElapsedEventArgs e)
        {
            var symbolDic = default(Dictionary<Symbol, HashSet<string>>);
            lock (_RefreshWatchListsLockObj)
            {
                symbolDic = _updatedSymbols;
                _updatedSymbols = new Dictionary<Symbol, HashSet<string>>();
            }

            List<IWatchListConditionHandler> handlers;
            lock (_handlersLockObj)
                handlers = _tempWatchlistHandlers.Union(_watchListsDictionary.Values).ToList();

            foreach (var handler in handlers)
            {
                var watchList = handler.WatchList;

                // Lists with no source symbols or no expressions are skipped, so their results
                // stay as they are.
                if (watchList == null ||
                    watchList.SourceSymbols == null ||
                    watchList.ExpressionList == null ||
                    watchList.ExpressionList.Count == 0)
                    continue;


                // A symbol qualifies only if it is a source symbol of this list and some
                // expression's Field.ID is among its changed names: with expressions on P1 and P3,
                // a batch entry {P1, P2} is checked, {P2} is not.
                var symbolsToCheck = symbolDic.Keys
                    .Select(symbol => new { symbol, changedProperties = symbolDic[symbol] })
                    .Where(c => watchList.SourceSymbols.Contains(c.symbol) &&
                        watchList.ExpressionList.FirstOrDefault(item => item.Field != null && c.changedProperties.Contains(item.Field.ID)) != null)
                    .Select(c => c.symbol)
                    .ToList();

                if (symbolsToCheck.Count == 0)
                    continue;

                var conditionManager = new ConditionManager<Symbol>(watchList.SourceSymbols, new Condition()
                {
                    ExpressionList = watchList.ExpressionList
                });

                // One incomplete expression (no field, operand type or operator type, or an empty
                // watched value) skips the whole list for this tick.
                var cannotRunTheCondition = false;
                foreach (var expression in watchList.ExpressionList)
                {
                    if (expression.Field == null ||
                    expression.OperandType == null ||
                    expression.OperatorType == null ||
                    string.IsNullOrEmpty(expression.WatchedValue))
                    {
                        cannotRunTheCondition = true;
                        break;
                    }
                }

                if (cannotRunTheCondition)
                    continue;

                // The condition is rendered to a string and applied with System.Linq.Dynamic's
                // string Where over all source symbols; the result only decides membership of the
                // changed symbols below.
                var filteredSymbols = new HashSet<Symbol>(watchList.SourceSymbols.AsQueryable().Where(conditionManager.ConvertConditionToString(conditionManager.Condition)));
                foreach (var symbol in symbolsToCheck)
                {
                    if (filteredSymbols.Contains(symbol))
                        handler.AddSymbolToResults(symbol);
                    else
                        handler.RemoveSymbolFromResults(symbol);
                }
            }

            // Symbol_PropertyChanged writes only to the replacement dictionary by now, so this
            // batch has no other writer.
            symbolDic.Clear();
        }


        /// <summary>
        /// Added items are appended to each mirror, not inserted at NewIndex; ItemChanged and other
        /// kinds are ignored. The lookup lists carry "all" at index 0, so deleting index 2 removes
        /// lookup entry 3, and only when the lookup has at least 4 entries.
        /// </summary>
        private void _watchListIDs_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (WatchLists != null)
                        WatchLists.Add(GetWatchList(_watchListIDs[e.NewIndex] as string));
                    if (_watchListIDsLookup != null)
                        _watchListIDsLookup.Add(_watchListIDs[e.NewIndex]);
                    if (WatchListLookups != null)
                        WatchListLookups.Add(GetWatchList(_watchListIDs[e.NewIndex] as string));

                    if (WatchListsIDs != null)
                        WatchListsIDs.Add(_watchListIDs[e.NewIndex]);
                    break;
                case ListChangedType.ItemDeleted:
                    if (WatchLists != null && WatchLists.Count > e.NewIndex)
                        WatchLists.RemoveAt(e.NewIndex);
                    if (_watchListIDsLookup != null && _watchListIDsLookup.Count > e.NewIndex + 1)
                        _watchListIDsLookup.RemoveAt(e.NewIndex + 1);
                    if (WatchListLookups != null && WatchListLookups.Count > e.NewIndex + 1)
                        WatchListLookups.RemoveAt(e.NewIndex + 1);

                    if (WatchListsIDs != null)
                        WatchListsIDs.RemoveAt(e.NewIndex);
                    break;
            }
        }


        /// <summary>
        /// A null value is ignored. The first assignment creates the instance; later ones keep it
        /// and, synchronously on the UI dispatcher, clear it for an empty value or append the
        /// value's items otherwise.
        /// </summary>
        public BindingList<object> WatchListsIDs
        {
            get
            {
                return _watchListsIDs;
            }
            private set
            {
                if (value == null)
                    return;


                if (_watchListsIDs == null)
                {
                    _watchListsIDs = new BindingList<object>(value);
                }
                else if (value.Count == 0)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _watchListsIDs.Clear();
                    });
                }
                else if (value.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _watchListsIDs.AddRange(value);
                    });
                }
            }
        }

        public BindingList<WatchListItem> WatchLists { get; private set; }
        public BindingList<WatchListItem> WatchListLookups { get; private set; }

        /// <summary>
        /// Each read re-runs RefreshIDs, querying persistence for every identifier and possibly
        /// deleting lists that no longer load.
        /// </summary>
        public BindingList<object> WatchListIDs
        {
            get
            {
                RefreshIDs();
                return _watchListIDs;
            }
            // Handlers must be registered by RefreshIDs before WatchLists is filled, because
            // GetWatchList returns null for names without a handler. The lookup lists are then
            // rebuilt with the freshly localized "all" name in front.
            private set
            {
                if (_watchListIDs != null)
                    _watchListIDs.ListChanged -= _watchListIDs_ListChanged;

                _watchListIDs = value;
                if (_watchListIDs != null)
                {
                    _watchListIDs.ListChanged += _watchListIDs_ListChanged;
                    RefreshIDs();

                    WatchLists = new BindingList<WatchListItem>();
                    WatchLists.AddRange(_watchListIDs.Select(item => GetWatchList(item as string)).ToList());

                    _allWatchList.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", nameof(VeltaLor.FoxX.PricingModule.Properties.Resources.all));
                    var watchListIDsLookup = new List<object>() { _allWatchList.Name };
                    watchListIDsLookup.AddRange(_watchListIDs);

                    WatchListIDsLookup = new BindingList<object>(watchListIDsLookup);
                    WatchListsIDs = new BindingList<object>(_watchListIDs);
                }

            }
        }

        /// <summary>
        /// Setting it rebuilds WatchListLookups from scratch; "all" resolves to _allWatchList and a
        /// name without a handler to null.
        /// </summary>
        public BindingList<object> WatchListIDsLookup
        {
            get
            {
                return _watchListIDsLookup;
            }
            private set
            {
                _watchListIDsLookup = value;

                WatchListLookups = new BindingList<WatchListItem>();
                WatchListLookups.AddRange(_watchListIDsLookup.Select(item => GetWatchList(item as string)).ToList());
            }
        }
        /// <summary>
        /// Holds the message of the last failed save or delete that returned one; successful calls
        /// leave it unchanged.
        /// </summary>
        public string ReplyErrorMessage { get; set; }

        #region function
        /// <summary>
        /// The handler is disposed and unregistered only after persistence reports success; a null
        /// or empty name returns false without a call.
        /// </summary>
        public bool DeleteWatchList(string watchListName)
        {
            if (string.IsNullOrEmpty(watchListName))
                return false;

            string replyErrorMessage;
            var result = _watchListPersistenceService.DeleteWatchList(watchListName, typeof(WatchListcondition).Name, Constants.LogedInUserName, out replyErrorMessage);

            if (result && HasWatchList(watchListName))
            {
                _watchListsDictionary[watchListName].Dispose();
                lock (_handlersLockObj) _watchListsDictionary.Remove(watchListName);
            }

            if (result == false && !string.IsNullOrEmpty(replyErrorMessage))
            {
                ReplyErrorMessage = replyErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Serializes SaveWatchList calls across the renaming of list entries and the persistence
        /// round-trip.
        /// </summary>
        readonly object _saveWatchListLockObj = new object();

        /// <summary>
        /// An empty originalName whose new name is already registered counts as an update of that
        /// list. An update reuses the existing handler and renames entries in place; otherwise a
        /// new handler is created. After a successful rename the old key is removed and the old
        /// record deleted, ignoring that delete's error message.
        /// </summary>
        public bool SaveWatchList(WatchListItem watchList, string originalName = "")
        {
            lock (_saveWatchListLockObj)
            {
                var result = false;
                var isWatchListEventReset = false;

                if (string.IsNullOrEmpty(originalName) && HasWatchList(watchList.Name))
                    originalName = watchList.Name;

                IWatchListConditionHandler watchListConditionHandler;
                if (HasWatchList(originalName))
                {
                    watchListConditionHandler = _watchListsDictionary[originalName];

                    if (_watchListIDs != null)
                    {
                        // Detached for the rename and reattached at the end only when detached
                        // here.
                        _watchListIDs.ListChanged -= _watchListIDs_ListChanged;
                        isWatchListEventReset = true;

                        // Invoke waits for the UI thread. An original name at index 0 of
                        // _watchListIDs and WatchListsIDs sits at index 1 of WatchListIDsLookup,
                        // after "all".
                        var index = _watchListIDs.IndexOf(originalName);
                        if (index > -1)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _watchListIDs[index] = watchList.Name;

                                if (_watchListsIDs != null)
                                    _watchListsIDs[index] = watchList.Name;

                                index++;
                                if (WatchListIDsLookup != null && WatchListIDsLookup.Count > index)
                                    WatchListIDsLookup[index] = watchList.Name;
                            });
                        }
                    }

                    watchListConditionHandler.UpdateWatchList(watchList);

                    // Temporary copies of this list with no unsaved edits are brought up to date;
                    // copies with HasChanges keep their edits.
                    _tempWatchlistHandlers.ForEach(item =>
                    {
                        if (item.WatchList.Name == originalName && !item.HasChanges)
                            item.UpdateWatchList(watchList);
                    });

                }
                else
                {
                    watchListConditionHandler = new WatchListConditionHandler(watchList);
                }

                // Nothing is persisted for an empty name, and the result stays false.
                if (watchList != null && !string.IsNullOrEmpty(watchList.Name))
                    result = SendSaveWatchlistRequest(watchList, watchListConditionHandler);

                if (result && originalName != watchList.Name && HasWatchList(originalName))
                {
                    lock (_handlersLockObj) _watchListsDictionary.Remove(originalName);
                    string deleteErrorMessage;
                    _watchListPersistenceService.DeleteWatchList(originalName, typeof(WatchListcondition).Name, Constants.LogedInUserName, out deleteErrorMessage);
                }

                if (_watchListIDs != null && isWatchListEventReset)
                    _watchListIDs.ListChanged += _watchListIDs_ListChanged;

                return result;
            }

        }

        /// <summary>
        /// A handler for a new name is registered before the persistence call and removed if the
        /// save fails, so a failed save leaves no entry. When the name is already registered, the
        /// passed handler is not stored and the existing one stays.
        /// </summary>
        public bool SendSaveWatchlistRequest(WatchListItem watchList, IWatchListConditionHandler watchListConditionHandler)
        {
            var isNewHandler = !_watchListsDictionary.ContainsKey(watchList.Name);
            if (isNewHandler)
                lock (_handlersLockObj) _watchListsDictionary.Add(watchList.Name, watchListConditionHandler);

            string replyErrorMessage;
            var result = _watchListPersistenceService.SaveWatchList(watchList.Name, typeof(WatchListcondition).Name, Constants.LogedInUserName, watchList, out replyErrorMessage);

            if (result == false)
            {
                if (isNewHandler)
                    lock (_handlersLockObj) _watchListsDictionary.Remove(watchList.Name);

                if (!string.IsNullOrEmpty(replyErrorMessage))
                {
                    ReplyErrorMessage = replyErrorMessage;
                }
            }

            return result;
        }
        /// <summary>
        /// The localized "all" name maps to the shared _allWatchList; unregistered names give null.
        /// </summary>
        public WatchListItem GetWatchList(string watchListName)
        {
            if (watchListName == _allWatchList.Name)
                return _allWatchList;

            if (!HasWatchList(watchListName))
                return null;

            return _watchListsDictionary[watchListName].WatchList;
        }

        /// <summary>
        /// Returns the handler's FilteredSymbols list, or null for an unregistered name.
        /// </summary>
        public FoxBindingList<Symbol> GetFilteredSymbols(string watchListName)
        {
            if (!HasWatchList(watchListName))
                return null;

            return _watchListsDictionary[watchListName].FilteredSymbols;
        }

        /// <summary>
        /// Null and empty names count as absent, so a null never reaches ContainsKey, which throws
        /// on null.
        /// </summary>
        public bool HasWatchList(string watchListName)
        {
            return !string.IsNullOrEmpty(watchListName) && _watchListsDictionary.ContainsKey(watchListName);
        }

        /// <summary>
        /// For a registered list the handler wraps a new WatchListItem filled by Update from the
        /// registered one, not the registered item itself. Any other name gets a new item owned by
        /// the logged-in user, marked HasChanges so SaveWatchList never overwrites it. Either stays
        /// among the handlers evaluated on each tick until ReleaseTempWatchList.
        /// </summary>
        public IWatchListConditionHandler GetTempWatchList(string watchListName)
        {
            WatchListConditionHandler result = null;
            if (HasWatchList(watchListName))
            {
                var tempWatchList = new WatchListItem();
                tempWatchList.Update(GetWatchList(watchListName));

                result = new WatchListConditionHandler(tempWatchList);
            }
            else
            {
                result = new WatchListConditionHandler(new WatchListItem()
                {
                    Name = watchListName,
                    UserName = Constants.LogedInUserName
                })
                {
                    HasChanges = true
                };
            }

            lock (_handlersLockObj) _tempWatchlistHandlers.Add(result);

            return result;
        }

        /// <summary>
        /// Disposes the handler and ends its evaluation on timer ticks; a handler not from
        /// GetTempWatchList is only disposed.
        /// </summary>
        public void ReleaseTempWatchList(IWatchListConditionHandler tempWatchlistHandler)
        {
            tempWatchlistHandler.Dispose();
            lock (_handlersLockObj) _tempWatchlistHandlers.Remove(tempWatchlistHandler);
        }
        #endregion
        #endregion Methods
    }
    #endregion
}
