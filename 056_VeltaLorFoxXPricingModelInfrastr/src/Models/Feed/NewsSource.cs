using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	/// <summary>
	/// A source of news, registered as a lookup so news carrying its id find it.
	/// </summary>
	[Serializable]
	public class NewsSource : BaseLookup
	{
	}
}
