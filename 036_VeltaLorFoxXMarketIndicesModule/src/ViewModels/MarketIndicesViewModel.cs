/*
 * Feeds a grid of settlement index feeds, filtered by a chosen market, and holds the view's font
 * and layout state. Changing SelectedMarket clears the cached DataGridCollectionView. The next
 * read of MarketIndices builds it again from the selected market's indices, or from all settlement
 * indices when no market ID is set. Choosing a row in SelectedIndex tells the linking manager, and
 * GetIndex and GetLinkingObjectByType then hand that index to linked views and context-menu
 * commands. GetStatObject writes a seven-entry dictionary. PopulateStateObject reads it back, and
 * IsSameState compares it with the live grid and view-model values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using VeltaLor.FoxX.MarketIndicesModule.Views;
using System.Collections.Generic;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Xceed.Wpf.DataGrid;
using Index = VeltaLor.FoxX.PricingModelInfrastructure.Models.Index;

namespace VeltaLor.FoxX.MarketIndicesModule.ViewModels
{
    /// <summary>
    /// State is saved as a string-keyed dictionary. The class also supplies the selected index to
    /// context menus and to the linking framework.
    /// </summary>
    public sealed class MarketIndicesViewModel : SavableViewModel<Dictionary<string, object>>
        , IIndexProvider, IContextMenuViewer, ILinkable
    {
        private readonly MarketStructureInfrastructure.Services.IMarketStructure _marketStructure;
        private readonly ILinkingManager _linkingManager;

        private MarketModel _selectedMarket;
        /// <summary>
        /// Cached grid view. Null means it is built again on the next read of MarketIndices.
        /// </summary>
        private DataGridCollectionView _marketIndices;
        private IndexFeedModel _selectedIndex;
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12;
        private string _groupHeader;        

        /// <summary>
        /// Sets the default layout region and size, then seeds the group header from the localized
        /// grid header text.
        /// </summary>
        public MarketIndicesViewModel(MarketStructureInfrastructure.Services.IMarketStructure marketStructure, ILinkingManager linkingManager)
        {
            LogicalRegion = LogicalRegion.Top;
            PreferdWidth = 1050;
            PreferdHeight = 300;

            _marketStructure = marketStructure;
            _linkingManager = linkingManager;

            GroupHeader = Header;
        }

        /// <summary>
        /// Builds a new list from the settlement market lookup on every read. When no market is
        /// selected yet, the first one is chosen, and through the SelectedMarket setter this also
        /// clears the indices cache.
        /// </summary>
        public BindingList<MarketModel> Markets
        {
            get
            {
                var markets = new BindingList<MarketModel>(_marketStructure.GetFeedMarketsLookup(FeedMessageTypes.Settlement));

                if (SelectedMarket == null)
                {
                    SelectedMarket = markets[0];
                    OnPropertyChanged("SelectedMarket");
                }

                return markets;
            }
        }

        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            // Dropping the cached view and raising MarketIndices makes the binding read again, and
            // that read builds a view for the new market.
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");                
                _marketIndices = null;
                OnPropertyChanged("MarketIndices");
            }
        }

        private BindingList<IndexFeedModel> IndicesFeedmodels
        {
            get
            {
                // With no market, or a market whose ID is null, every settlement index is listed.
                // Otherwise only that market's indices are listed. Both branches project to their
                // IndexFeedModel.
                if (SelectedMarket == null || SelectedMarket.ID == null)
                    return new BindingList<IndexFeedModel>(_marketStructure.GetFeedIndices(FeedMessageTypes.Settlement).Select((I) => I.IndexFeedModel).ToList());

                return new BindingList<IndexFeedModel>(SelectedMarket.Indices.Select((I) => I.IndexFeedModel).ToList());
            }
        }

        public DataGridCollectionView MarketIndices
        {
            get
            {
                if (_marketIndices == null)
                {
                    _marketIndices = new DataGridCollectionView(IndicesFeedmodels);
                }
                return _marketIndices;
            }
        }

        public IndexFeedModel SelectedIndex
        {
            get { return _selectedIndex; }
            // Each selection change is pushed to the linking manager under the Index identifier so
            // that linked views can follow it.
            set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Index);
            }
        }

        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }

        public double SelectedFontSize
        {
            get { return _selectedFontSize; }
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }

        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        public string Header
        {
            // Read from the module's resources on each access, so a change of language shows after
            // the next read.
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketIndicesModule.Properties.Resources", "gridviewheader", null); }
        }

        public MarketIndicesView View { get; set; }

        internal void RefreshArgs()
        {
            // Raising CommandMenuItems makes the context menu query its commands again, so they
            // use the newly selected row.
            OnPropertyChanged("CommandMenuItems");
        }

        #region IContextMenuViewer implementation

        /// <summary>
        /// Returns the selected index only when the requested type is IIndexProvider or a type it
        /// can be assigned to. Any other command type gets null.
        /// </summary>
        public object GetContextParameterValue(System.Type commandType)
        {
            if (!commandType.IsAssignableFrom(typeof (IIndexProvider)))
                return null;

            return GetIndex();
        }

        #endregion

        #region IViewManager implementation

        #region IViewMetadata implementation

        public override string ViewID
        {
            get
            {
                // Null when no view is attached or its attached metadata is not a ViewMetaData.
                if (View != null)
                {
                    object viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData is ViewMetaData)
                        return (viewMetaData as ViewMetaData).ID;
                }
                return null;
            }
        }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketIndicesModule.Properties.Resources", "Marketindices", null); }
        }

        public override string GetViewId()
        {
            // Returns an empty string when the view carries no metadata.
            var dataModel = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            if (dataModel == null)
                return string.Empty;

            return dataModel.ID;
        }

        #endregion

        #endregion

        #region interface implemetation IStatePersistance

        /// <summary>
        /// On a language change, the group header is refreshed and the market combo is rebound to a
        /// fresh Markets list so its items show the new text.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            GroupHeader = Header;

            if (View == null)
                return;

            // Setting ItemsSource to null clears the selection, so the selected position is saved
            // first and restored by index, not by item.
            int i = View.comboMarkets.SelectedIndex;            
            View.comboMarkets.ItemsSource = null;
            View.comboMarkets.ItemsSource = Markets;
            View.comboMarkets.SelectedIndex = i;

            View.marketIndicesGrid.RowAutoFit();
        }

        /// <summary>
        /// Produces exactly seven entries, and IsSameState relies on that count. The font is stored
        /// in its string form and later matched against system font Source names. Any failure is
        /// reported and null is returned.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                var gridSettigs = XceedGridHelper.SaveXceedGridSettings(View.marketIndicesGrid);

                return new Dictionary<string, object>
                    {
                        {"gridState", gridSettigs},
                        {"GroupHeaderVisibility", View.marketIndicesGrid.GroupByHeaderExpanded},
                        {"SettingVisibility", View.settings_expander.IsExpanded},
                        {"SelectedMarketID", SelectedMarket != null ? SelectedMarket.ID : null},
                        {"SelectedFont", SelectedFont?.ToString() ?? ""},
                        {"SelectedFontSize", SelectedFontSize},
                        {"SelectedLinkContext", SelectedLinkContext}
                    };
            }
            catch(Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// gridState, GroupHeaderVisibility, SelectedFont, SelectedFontSize and SelectedMarketID
        /// are read without a key check. SettingVisibility and SelectedLinkContext are optional. A
        /// missing required key throws, the exception is handled below, and the remaining steps are
        /// skipped.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    var gridSettigs = stateObjetct["gridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.marketIndicesGrid, gridSettigs);

                    bool groupHeaderVisibility = ((bool) stateObjetct["GroupHeaderVisibility"]);
                    // The grid only offers a toggle, so it is toggled only when its current state
                    // differs from the saved one. The filtering expander is then set to the same
                    // value.
                    if (View.marketIndicesGrid.GroupByHeaderExpanded != groupHeaderVisibility)
                    {
                        View.marketIndicesGrid.ToggleGroupByHeader();
                    }
                    View.filteringexpander.IsExpanded = groupHeaderVisibility;

                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settings_expander.IsExpanded = (bool) stateObjetct["SettingVisibility"];
                    }

                    if(!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        // A saved name that matches no system font gives a null SelectedFont.
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }

                    // The saved link context is restored, and the linking manager told, only when
                    // the view is being opened or docked.
                    if(populateStateMode == PopulateStateMode.ViewOpeningOrDocking
                        && stateObjetct.ContainsKey("SelectedLinkContext"))
                    {
                        SelectedLinkContext = (LinkContext)stateObjetct["SelectedLinkContext"];
                        _linkingManager.NotifyLinkContextChange(this);
                    }

                    SelectedFontSize = (double) stateObjetct["SelectedFontSize"];

                    // Example: with a saved ID that no market has, the selection is not changed by
                    // this step. However, reading Markets may already have picked the first market
                    // if none was selected. An empty saved ID selects the first market, or null
                    // when the lookup is empty.
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedMarketID"]))
                    {
                        var market = Markets.FirstOrDefault(m => m.ID == (string)stateObjetct["SelectedMarketID"]);
                        if(market != null)
                        {
                            SelectedMarket = market;
                        }                        
                    }
                    else
                    {
                        SelectedMarket = Markets.FirstOrDefault();
                    }

                    // Raised again so that bindings refresh even if the setters above were
                    // skipped.
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns false at the first difference, checking in this order: grid settings, group
        /// header, font, link context, font size, market. A null dictionary, or one without seven
        /// entries, counts as the same state, and so does any exception. Settings-expander
        /// visibility is not compared.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                if (stateObjetct != null && stateObjetct.Count == 7)
                {
                    object gridSettigs = XceedGridHelper.SaveXceedGridSettings(View.marketIndicesGrid);
                    object savedSettings = stateObjetct["gridState"];

                    if (!XceedGridHelper.XceedGridSettingsEquals(gridSettigs, savedSettings))
                    {
                        return false;
                    }

                    bool groupHeaderVisibility = ((bool)stateObjetct["GroupHeaderVisibility"]);
                    bool actGroupHeaderVisibility = View.marketIndicesGrid.GroupByHeaderExpanded;

                    if (groupHeaderVisibility != actGroupHeaderVisibility)
                    {
                        return false;
                    }

                    FontFamily savedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    // The font is compared only when the saved name still resolves to a system
                    // font.
                    if(savedFont != null && !savedFont.Equals(SelectedFont))
                    {
                        return false;
                    }

                    if((LinkContext)stateObjetct["SelectedLinkContext"] != SelectedLinkContext)
                    {
                        return false;
                    }

                    if((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                    {
                        return false;
                    }

                    var selectedMarketId = (string)stateObjetct["SelectedMarketID"];
                    // The market is compared only when one is currently selected.
                    if(SelectedMarket != null && !(SelectedMarket.ID == selectedMarketId))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        #endregion

        #region interface implementation IIndexProvider

        /// <summary>
        /// Reads the index from the currently selected row.
        /// </summary>
        public Index GetIndex()
        {
            return SelectedIndex.Index;
        }

        #endregion

        #region ILinkable implementation

        /// <summary>
        /// Links only by index.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>
            {
                LinkIdentifiers.Index
            };
        }

        public BaseModel LinkingObject
        {
            // Incoming linking objects are ignored, so this view publishes links but does not
            // follow them.
            set { }
        }

        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            // Returns the selected row's index whatever identifier is asked for, and null when no
            // row is selected.
            return SelectedIndex?.Index;
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class's SelectedLinkContext.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get { return SelectedLinkContext; }
            set { SelectedLinkContext = value; }
        }

        #endregion
    }
}
