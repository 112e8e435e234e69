/*
 * Where a watch list takes its symbols from. The pricing views name the three kinds a user builds
 * (AllSymbols, Filteration, Selection) under several names, and the web persistence connector
 * stores them as DEFAULT/FIXED/CUSTOM lists, so each of those names stands for the same value.
 */
namespace VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList
{
    public enum WatchListSource
    {
        AllSymbols,
        Filteration,
        Selection,
        General,
        Manual,
        MarketMap,
        FullMarketChecking,

        All = AllSymbols,
        DEFAULT_SYMBOL_LIST = AllSymbols,
        FilteredWatchList = Filteration,
        DataBase = Filteration,
        FIXED_SYMBOL_LIST = Filteration,
        MyList = Selection,
        CustomWatchList = Selection,
        CUSTOM_SYMBOL_LIST = Selection
    }
}
