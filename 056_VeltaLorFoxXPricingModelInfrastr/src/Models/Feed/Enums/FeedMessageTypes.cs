using System;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums
{
	[Flags]
	public enum FeedMessageTypes
	{
		SYMBOL_PRICES = 1,
		NEWS = 2,
		DEPTH_BY_ORDER = 4,
		DEPTH_BY_PRICE = 8,
		INDEX = 16,
		SUMMARY = 32,
		STATUS = 64,
		TRADES = 128,
	}

	public enum DownloadElements
	{
		NONE = 0,
		HISTORY = 1 << 0,
		INTRADAY_AND_TODAY = 1 << 1
	}
}
