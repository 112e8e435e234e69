/*
 * Keeps a watch list's settings and its instruments in two synchronized forms: a serializable
 * cache of symbol/market id pairs and a non-serialized BindingList of Symbol objects. Assigning
 * SourceSymbols rebuilds the cache from the list. Reading it with no list but a filled cache, as
 * after deserialization, rebuilds the list through the market structure service. AddNewSymbols
 * appends unseen symbols to both forms, Update copies another item, and ProductIDsString flattens
 * the list to text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Container;
using Microsoft.Practices.ObjectBuilder2;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList
{
    [Serializable]
    public class WatchListItem : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Resolved from the container on the first rebuild of SourceSymbols and kept. It is typed
        /// as object, so GetSymbol is reached only by reflection.
        /// </summary>
        protected object _marketStructureService;
        private string _name;
        private string _userName;
        private WatchListSource _listSource;
        /// <summary>
        /// Not serialized, so after deserialization the SourceSymbols getter rebuilds this list
        /// from _SymbolsInfos.
        /// </summary>
        [NonSerialized]
        private BindingList<Symbol> _sourceSymbols;
        private List<SymbolInfo> _SymbolsInfos;
        private BindingList<Expression> _expressionList;
        private MarketModel _market;
        private Sector _sector;
        private Index _index;
        private TradingSession _tradingSession;
        private Client _client;
        private Portfolio _portfolio;
        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        public string WatchlistNewName { get; set; }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged("UserName"); }
        }

        public WatchListSource ListSource
        {
            get { return _listSource; }
            set { _listSource = value; }
        }

        /// <summary>
        /// List of symbols shown in Watch List
        /// </summary>
        public BindingList<Symbol> SourceSymbols
        {
            get
            {
                // Rebuild only when the list is missing and the cache has entries. With a null or
                // empty cache and no list, the getter returns null.
                if ((_SymbolsInfos != null && _SymbolsInfos.Count > 0) && _sourceSymbols == null)
                {
                    // The service is resolved by the name "IMarketStructure", and
                    // GetSymbol(string, string) is found by reflection, public or not. Each cached
                    // pair is passed as (SymbolID, MarketID). OfType drops null or non-Symbol
                    // results, so the rebuilt list can be shorter than the cache.
                    _sourceSymbols = new BindingList<Symbol>();
                    //resolve service
                    _marketStructureService = InfrastructureFacade.Instance.Container.Resolve("IMarketStructure");
                    //get "GetSymbol" method of _marketStructureService  
                    var method = _marketStructureService.GetType().GetMethod("GetSymbol",
                                    BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                    null, new Type[] { typeof(string), typeof(string) }, null);
                    //fill SourceSymbols from cache
                    _sourceSymbols.AddRange(_SymbolsInfos
                        .Select(symbolInfo => method.Invoke(_marketStructureService, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.InvokeMethod,
                                                null, new object[] { symbolInfo.SymbolID, symbolInfo.MarketID }, null))
                        .OfType<Symbol>());
                    OnPropertyChanged("SourceSymbols");
                }
                return _sourceSymbols;
            }
            set
            {
                _sourceSymbols = value;
                // Setting replaces both forms. The cache is cleared and, for a non-null list,
                // refilled with one pair per symbol from symbol.ID and symbol.Market.ID; null
                // leaves both null. Edits made directly on the returned BindingList do not reach
                // the cache, but AddNewSymbols updates both.
                _SymbolsInfos = null;
                //fill cache with updated list
                if (value != null)
                {
                    _SymbolsInfos = new List<SymbolInfo>();

                    _SymbolsInfos.AddRange(_sourceSymbols
                       .Select(symbol => new SymbolInfo { SymbolID = symbol.ID, MarketID = symbol.Market.ID }));
                }
                OnPropertyChanged("SourceSymbols");
            }
        }

        public BindingList<Expression> ExpressionList
        {
            get { return _expressionList; }
            set { _expressionList = value; OnPropertyChanged("ExpressionList"); }
        }

        public MarketModel Market
        {
            get { return _market; }
            set { _market = value; }
        }
        public Index Index
        {
            get { return _index; }
            set { _index = value; OnPropertyChanged("Index"); }
        }

        public Sector Sector
        {
            get { return _sector; }
            set { _sector = value; }
        }

        public TradingSession TradingSession
        {
            get { return _tradingSession; }
            set { _tradingSession = value; }
        }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set { _portfolio = value; }
        }

        public Client Client
        {
            get { return _client; }
            set { _client = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add new products list to existing list
        /// </summary>
        /// <param name="newRows"></param>
        public void AddNewSymbols(BindingList<Symbol> newRows)
        {
            // Reading SourceSymbols may trigger the service rebuild. If it is still null,
            // assigning an empty list also creates an empty cache, so the _SymbolsInfos.Add below
            // has a list.
            if (SourceSymbols == null)
            {
                SourceSymbols = new BindingList<Symbol>();
            }
            if (newRows != null)
            {
                //check either typed product is already exist or not
                newRows.ForEach(
                    symbol =>
                    {
                        // Duplicates are found by BindingList.Contains, which uses Symbol's own
                        // equality. Each new symbol goes into both the list and the cache, keeping
                        // the two matched.
                        if (!SourceSymbols.Contains(symbol))
                        {
                            SourceSymbols.Add(symbol);
                            _SymbolsInfos.Add(new SymbolInfo { SymbolID = symbol.ID, MarketID = symbol.Market.ID });
                        }
                    }
                    );
            }
        }

        public override int GetHashCode()
        {
            // Identity rests on Name, and Equals compares names, so two lists with the same
            // name compare equal. A null name falls back to the reference hash.
            if (this.Name != null)
            {
                return this.Name.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as WatchListItem;
            if (other == null)
            {
                return false;
            }
            return this.Name != null ? string.Equals(this.Name, other.Name) : ReferenceEquals(this, other);
        }
        public void Update(WatchListItem newItem)
        {
            var type = this.GetType();
            var properties = type.GetProperties();
            foreach (var info in properties)
            {
                // Copies every public property that has a setter and is declared on a type newItem
                // belongs to. The copy goes through the setters, so change events fire.
                // SourceSymbols is skipped here and handled below.
                if (info.DeclaringType.IsInstanceOfType(newItem))
                {
                    if (info.Name != "SourceSymbols")
                    {
                        var value = info.GetValue(newItem, null);
                        if (info.GetSetMethod() != null)
                        {
                            info.SetValue(this, value, null);
                        }
                    }
                }
            }

            List<Symbol> tempList = new List<Symbol>();
            if (newItem.SourceSymbols != null)
            {
                tempList.AddRange(newItem.SourceSymbols);
            }
            // A fresh BindingList is assigned so the two items share no list, and the setter
            // rebuilds the cache. A null source list yields an empty list.
            this.SourceSymbols = new BindingList<Symbol>(tempList);
        }

        public string ProductIDsString()
        {
            string standardString = string.Empty;
            // SourceSymbols must be non-null. Each symbol adds "ID,MarketID;", so (A, M1) and (B,
            // M2) give "A,M1;B,M2;", and an empty list gives an empty string.
            var productIDsString = this.SourceSymbols.Aggregate(standardString,
                (current, symbol) => current + (symbol.ID + "," + symbol.MarketID + ";"));
            return productIDsString;
        }
        #endregion

        #region Events
        /// <summary>
        /// Subscribers are not serialized with the item.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Helpers
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion
    }
}
