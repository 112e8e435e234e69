/*
 * Defines Prism event-aggregator events, one per notification, each carrying a typed payload:
 * finished download elements, index, session status, news, news opening, read news or trade
 * updates.
 */
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events
{
	/// <summary>
	/// Payload is a DownloadElements value naming which downloads finished.
	/// </summary>
	public class DownloadFinishedEvent : CompositePresentationEvent<DownloadElements> { }
	public class IndexUpdatedEvent : CompositePresentationEvent<IndexFeedModel> { }
	public class MarketSesionStatusChangedEvent : CompositePresentationEvent<MarketSessionStatus> { }
	public class NewsReceivedEvent : CompositePresentationEvent<NewsFeedModel> { }
	public class NewsOpeningEvent : CompositePresentationEvent<NewsFeedEventModel> { }
	public class NewsReadEvent : CompositePresentationEvent<NewsFeedModel> { }
	public class TradeModelUpdatedEvent : CompositePresentationEvent<TradeFeedModel> { }
}
