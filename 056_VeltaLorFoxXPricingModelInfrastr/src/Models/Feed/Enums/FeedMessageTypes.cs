using System;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums
{
	// Each name is a message type a market's server may list (parsed by name into SupportedMessageTypes),
	// so each has its own flag, except an alias of one type (Quote = DepthByPrice): loops over
	// Enum.GetValues that fill dictionaries keyed by the members take distinct values.
	[Flags]
	public enum FeedMessageTypes : long
	{
		SYMBOL_PRICES = 1,
		NEWS = 2,
		DEPTH_BY_ORDER = 4,
		DEPTH_BY_PRICE = 8,
		INDEX = 16,
		SUMMARY = 32,
		STATUS = 64,
		TRADES = 128,
		SymbolPriceFeed = 1L << 8,
		depth_by_order = 1L << 9,
		DepthByPriceFeed = 1L << 10,
		IndexSymbolFeed = 1L << 11,
		MarketStatusFeed = 1L << 12,
		SummaryFeed = 1L << 13,
		TradeFeed = 1L << 14,
		Price = 1L << 15,
		PriceUpdate = 1L << 16,
		PriceFeed = 1L << 17,
		SymbolPricing = 1L << 18,
		Security = 1L << 19,
		INSTRUMENTS_MESSAGE = 1L << 20,
		InstrumentType = 1L << 21,
		Quote = DepthByPrice,
		BasicQuote = 1L << 23,
		FullData = 1L << 24,
		MktData = 1L << 25,
		Real = 1L << 26,
		Snapshot = 1L << 27,
		Settlement = 1L << 28,
		MarketIndex = 1L << 29,
		Status = 1L << 30,
		News = 1L << 31,
		Index = 1L << 32,
		MarketStatus = 1L << 33,
		Trade = 1L << 34,
		BroadcastMessage = 1L << 35,
		DepthByOrder = 1L << 36,
		DepthByPrice = 1L << 37,
		ProjectedOpenPrice = 1L << 38,
		MarketDepthByOrderFeed = 1L << 39,
		MarketByPrice = 1L << 40,
		Trades = 1L << 41,
		Announcement = 1L << 42,
		IndexSnapshot = 1L << 43,
		NewsReport = 1L << 44,
		TradeReport = 1L << 45,
		NewsFeedMessages = 1L << 46,
		TradeFeedMessages = 1L << 47,
		MarketStatisticsFeedMessages = 1L << 48,
		PAW_MSG_PRODUCT = 1L << 49,
		All = -1L,
	}

	public enum DownloadElements
	{
		NONE = 0,
		HISTORY = 1 << 0,
		INTRADAY_AND_TODAY = 1 << 1,
		Market = 1 << 2,
		History = HISTORY,
		HistoryData = HISTORY,
		Intraday = INTRADAY_AND_TODAY,
		IntradayData = INTRADAY_AND_TODAY
	}
}
