/*
 * Keeps a watch list's filtered symbol results in step with its source symbols and filter
 * settings. UpdateWatchList adopts or merges a WatchListItem. SetSourceFromFilters then rebuilds
 * WatchList.SourceSymbols from the sector, market, index, trading session and portfolio
 * selections, using a Dynamic LINQ string. RefreshFilteredList applies the watch list's expression
 * conditions to fill FilteredSymbols and FilteredPriceFeedModels, which are kept index-aligned,
 * with each symbol's PriceFeedModel at the same position. Event handlers move the subscription to
 * a replaced source list and patch the results when source items are added or removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.PricingModule.Services
{
    public class WatchListConditionHandler : IWatchListConditionHandler
    {
        public bool HasChanges { get; set; }

        public WatchListItem WatchList { get; private set; }

        public FoxBindingList<Symbol> FilteredSymbols { get; private set; }

        public BindingList<SymbolPriceFeedModel> FilteredPriceFeedModels { get; private set; }

        private BindingList<Symbol> _sourceSymbols;
        /// <summary>
        /// The setter moves the ListChanged handler so only the current list is observed. Assigning
        /// null detaches from the old list and attaches to nothing.
        /// </summary>
        private BindingList<Symbol> SourceSymbols
        {
            get { return _sourceSymbols; }
            set
            {
                if (_sourceSymbols != null)
                {
                    _sourceSymbols.ListChanged -= SourceSymbols_ListChanged;
                }

                _sourceSymbols = value;

                if (_sourceSymbols != null)
                {
                    _sourceSymbols.ListChanged += SourceSymbols_ListChanged;
                }
            }
        }

        /// <summary>
        /// Only AddSymbolToResults and RemoveSymbolFromResults take this lock. The refresh and
        /// ListChanged paths write the same lists without it.
        /// </summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Both result lists are created before UpdateWatchList, because its refresh writes into
        /// them. A null watchList leaves WatchList unset.
        /// </summary>
        public WatchListConditionHandler(WatchListItem watchList)
        {
            FilteredSymbols = new FoxBindingList<Symbol>();
            FilteredPriceFeedModels = new BindingList<SymbolPriceFeedModel>();

            this.UpdateWatchList(watchList);
        }

        /// <summary>
        /// Detaches the handlers attached by UpdateWatchList and by the SourceSymbols setter.
        /// </summary>
        public void Dispose()
        {
            if (_sourceSymbols != null)
            {
                _sourceSymbols.ListChanged -= SourceSymbols_ListChanged;
            }
            this.WatchList.PropertyChanged -= WatchList_PropertyChanged;
        }

        /// <summary>
        /// Only rebinds the ListChanged subscription to the new list. The filtered results are not
        /// recomputed here.
        /// </summary>
        private void WatchList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SourceSymbols")
            {
                this.SourceSymbols = this.WatchList.SourceSymbols;
            }
        }

        private void SourceSymbols_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                // Re-runs the whole filter and keeps the new symbol only if the result contains
                // it, so a symbol that fails the conditions is ignored. Matching uses Contains, so
                // it depends on Symbol equality.
                case ListChangedType.ItemAdded:
                    Symbol newSymbol = SourceSymbols[e.NewIndex];
                    var freshList = GetFreshFilteredList();
                    if (freshList != null && freshList.Contains(newSymbol))
                    {
                        this.FilteredSymbols.Add(newSymbol);
                        this.FilteredPriceFeedModels.Add(newSymbol.PriceFeedModel);
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    // Walks backwards so RemoveAt does not shift indexes still to be visited. The
                    // same index is removed from both lists, which relies on their alignment.
                    for (int i = this.FilteredSymbols.Count - 1; i >= 0; i--)
                    {
                        Symbol existingSymbol = this.FilteredSymbols[i];
                        if (!this.SourceSymbols.Contains(existingSymbol))
                        {
                            this.FilteredSymbols.RemoveAt(i);
                            this.FilteredPriceFeedModels.RemoveAt(i);
                        }
                    }
                    break;
            }
        }

       

        /// <summary>
        /// Clears both lists and then refills them. If GetFreshFilteredList returns null (no
        /// source, or the condition query threw), the results stay empty.
        /// </summary>
        private void RefreshFilteredList()
        {
            this.FilteredPriceFeedModels.Clear();
            this.FilteredSymbols.Clear();

            var freshList = GetFreshFilteredList();
            if (freshList != null)
            {
                FilteredSymbols.AddRange(freshList);
                FilteredPriceFeedModels.AddRange(freshList.Select(s => s.PriceFeedModel));
            }
        }

        /// <summary>
        /// Returns null when there is no watch list or source list, or when the condition query
        /// throws. Returns every source symbol when the expression list is empty or fails
        /// validation. ToList forces evaluation inside the try, so query errors are caught there.
        /// </summary>
        private IEnumerable<Symbol> GetFreshFilteredList()
        {
            IEnumerable<Symbol> list = null;
            if (this.WatchList != null && this.WatchList.SourceSymbols != null)
            {
                var expressionList = this.WatchList.ExpressionList;
                if (expressionList != null && expressionList.Count > 0 && IsValidExpressionList(expressionList))
                {
                    // ConditionManager turns the expression list into a Dynamic LINQ predicate
                    // string for Where.
                    var cm = new ConditionManager<Symbol>(this.WatchList.SourceSymbols, new Condition { ExpressionList = expressionList });
                    try
                    {
                        list = this.WatchList.SourceSymbols.AsQueryable().Where(cm.ConvertConditionToString(cm.Condition)).ToList();
                    }
                    catch { list = null; }
                }
                else
                {
                    list = this.WatchList.SourceSymbols.ToList();
                }
            }
            return list;
        }

        private bool IsValidExpressionList(BindingList<Expression> expressionList)
        {
            foreach (var ex in expressionList)
            {
                // Rejects an expression that is null, has no Field, has Index -1, or lacks
                // OperatorType or WatchedValue. OperandType may be missing only on the expression
                // with Index 0.
                if (ex == null || ex.Field == null || ex.Index == -1 || ((ex.OperandType == null && ex.Index != 0) || (ex.OperatorType == null || ex.WatchedValue == null)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs only for DataBase-sourced watch lists. It builds one Dynamic LINQ where-clause from
        /// the selected filters and replaces WatchList.SourceSymbols with the symbols that match
        /// it.
        /// </summary>
        private void SetSourceFromFilters()
        {
            if (this.WatchList == null || this.WatchList.ListSource != WatchListSource.DataBase)
            {
                return;
            }

            // Portfolio symbols are keyed as "ID_MarketID". Portfolio ID "-1" gathers keys from
            // all of the client's portfolios with duplicates skipped, and "-2" skips portfolio
            // filtering entirely.
            List<string> portfolioSymbolIds = new List<string>();
            if (this.WatchList.Portfolio != null && this.WatchList.Portfolio.ID != "-2")
            {
                if (this.WatchList.Portfolio.ID != "-1")
                {
                    portfolioSymbolIds.AddRange(this.WatchList.Portfolio.PortfolioSymbols.Where(symbol => symbol != null && symbol.MarketID != null).Select((symbol) => symbol.ID + "_" + symbol.MarketID));
                }
                else
                {
                    foreach (var symbolColl in this.WatchList.Client.Portfolios.Select(c => c.PortfolioSymbols))
                    {
                        foreach (var symbol in symbolColl)
                        {
                            if (symbol != null && symbol.MarketID != null)
                            {
                                var symbolId = symbol.ID + "_" + symbol.MarketID;
                                if (!portfolioSymbolIds.Contains(symbolId))
                                {
                                    portfolioSymbolIds.Add(symbolId);
                                }
                            }
                        }
                    }
                }
            }

            // hasConditionBefore puts " AND " only between clauses. For example, sector S1 with
            // market M1 yields ` Sector.ID = "S1" AND  MarketID = "M1"`.
            StringBuilder queryText = new StringBuilder();
            bool hasConditionBefore = false;
            if (this.WatchList.Sector != null && this.WatchList.Sector.ID != "-1")
            {
                queryText.Append(" Sector.ID = \"" + this.WatchList.Sector.ID + "\"");
                hasConditionBefore = true;
            }
            if (this.WatchList.Market != null && this.WatchList.Market.ID != null)
            {
                if (hasConditionBefore)
                {
                    queryText.Append(" AND ");
                }
                queryText.Append(" MarketID = \"" + this.WatchList.Market.ID + "\"");
                hasConditionBefore = true;
            }
            if (this.WatchList.Index != null && this.WatchList.Index.ID != "-1")
            {
                if (hasConditionBefore)
                {
                    queryText.Append(" AND ");
                }
                // Index symbol IDs become one OR group. For example, IDs A and B give `(ID = "A"
                // OR ID = "B")`. An index with no symbols appends a fixed ID clause instead.
                if (this.WatchList.Index.Symbols != null && this.WatchList.Index.Symbols.Any())
                {
                    List<string> indexSymbolIds = this.WatchList.Index.Symbols.Select(s => s.ID).ToList();
                    StringBuilder indexText = new StringBuilder();
                    int i = 0;

                    indexText.Append("(");
                    foreach (string temp in indexSymbolIds)
                    {
                        indexText.Append("ID = \"" + temp + "\"");
                        if (i != indexSymbolIds.Count - 1)
                        {
                            indexText.Append(" OR ");
                        }
                        i++;
                    }
                    indexText.Append(")");
                    queryText.Append(indexText.ToString());
                }
                else
                {
                    queryText.Append("ID = \"NOSYMBOL\"");
                }
                hasConditionBefore = true;
            }
            if (this.WatchList.TradingSession != null && this.WatchList.TradingSession.ID != "-1")
            {
                if (hasConditionBefore)
                {
                    queryText.Append(" AND ");
                }
                // The null test comes before TradingSession.ID, so symbols without a session are
                // excluded rather than failing on member access.
                queryText.Append(" TradingSession != null AND TradingSession.ID = \"" + this.WatchList.TradingSession.ID + "\"");
                hasConditionBefore = true;
            }
            if (this.WatchList.Portfolio != null && this.WatchList.Portfolio.ID != "-2")
            {
                if (hasConditionBefore)
                {
                    queryText.Append(" AND ");
                }

                if (portfolioSymbolIds != null && portfolioSymbolIds.Count > 0)
                {
                    bool isAppended = false;
                    queryText.Append("(");
                    // Keys are split on '_' and kept only when they give exactly two parts, so an
                    // ID with extra underscores is dropped. For example, "X_M1" becomes `( ID =
                    // "X" AND MarketID = "M1")`.
                    var portfolioQueryList = portfolioSymbolIds.Where(symbolId => symbolId.IndexOf("_") != -1).Select(symbolId => symbolId.Split('_')).Where(ds => ds.Length == 2);
                    foreach (var ids in portfolioQueryList)
                    {
                        if (isAppended)
                        {
                            queryText.Append(" OR ");
                        }

                        queryText.Append("( ID = \"" + ids[0] + "\"");
                        queryText.Append(" AND MarketID = \"" + ids[1] + "\")");
                        isAppended = true;
                    }
                    queryText.Append(")");
                }
                else
                {
                    queryText.Append("ID = \"NOSYMBOL\"");
                }

            }

            // Filters the existing source symbols when there are any. Otherwise it starts from the
            // quote feed symbols resolved from the container.
            var workingSymbolList = this.WatchList.SourceSymbols != null && this.WatchList.SourceSymbols.Count > 0 ? this.WatchList.SourceSymbols : InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>().GetFeedSymbols(FeedMessageTypes.Quote);
            // A new BindingList is assigned on each call. With no filter clauses it holds the
            // whole working list.
            this.WatchList.SourceSymbols = queryText.Length > 0 ? new BindingList<Symbol>(workingSymbolList.AsQueryable().Where(queryText.ToString()).ToList()) : new BindingList<Symbol>(workingSymbolList);
        }

        /// <summary>
        /// Ignores null. Otherwise it strips deleted symbols from the incoming list, then either
        /// adopts it on the first call and subscribes to it, or merges it into the existing
        /// WatchList through Update, keeping the current subscriptions. Filters run before the
        /// refresh, because the refresh reads the SourceSymbols that SetSourceFromFilters writes.
        /// </summary>
        public void UpdateWatchList(WatchListItem newWatchList)
        {
            if (newWatchList == null)
            {
                return;
            }

            if (newWatchList.SourceSymbols != null)
            {
                // ToList snapshots the deleted symbols so the source list is not modified while it
                // is being enumerated.
                newWatchList.SourceSymbols.Where(symbol => symbol != null && symbol.IsDeleted).ToList().ForEach(symbol => { if (symbol != null) { newWatchList.SourceSymbols.Remove(symbol); } });
            }

            if (this.WatchList == null)
            {
                this.WatchList = newWatchList;
                this.WatchList.PropertyChanged += WatchList_PropertyChanged;
                this.SourceSymbols = WatchList.SourceSymbols;
            }
            else
            {
                this.WatchList.Update(newWatchList);    
            }

            SetSourceFromFilters();
            RefreshFilteredList();            
        }

        /// <summary>
        /// Skips symbols already present, and adds to both lists together to keep them aligned.
        /// </summary>
        public void AddSymbolToResults(Symbol symbol)
        {
            lock (_lockObj)
            {
                if (!FilteredSymbols.Contains(symbol))
                {
                    FilteredSymbols.Add(symbol);
                    FilteredPriceFeedModels.Add(symbol.PriceFeedModel);
                }
            }
        }

        /// <summary>
        /// Removes by value from each list. A symbol that is not present leaves FilteredSymbols
        /// unchanged.
        /// </summary>
        public void RemoveSymbolFromResults(Symbol symbol)
        {
            lock (_lockObj)
            {
                FilteredSymbols.Remove(symbol);
                FilteredPriceFeedModels.Remove(symbol.PriceFeedModel);
            }
        }
    }
}
