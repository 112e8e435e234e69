/*
 * Tracks the trading session status of one market from the feed and resolves the status code to a
 * lookup entry. SessionStatusAsString holds the code. MarketSessionStatus finds the matching entry
 * in a list loaded once per instance from the lookups service, falling back to the "CL" entry when
 * no code is set. Updates copy the code only when the incoming message carries one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    [Serializable]
    public class MarketStatusFeedModel : BaseFeedModel
    {
        #region Fields

        private IList<MarketSessionStatus> _marketSessionStatuses;
        private string _sessionStatusAsString;

        #endregion Fields

        #region Properties

        public MarketSessionStatus MarketSessionStatus
        {
            get
            {
                // With no code, either never set or cleared, it falls back to the entry with ID
                // "CL". Either lookup returns null when no entry matches.
                if (string.IsNullOrEmpty(SessionStatusAsString))
                    return MarketSessionStatuses.FirstOrDefault(status => status.ID == "CL");

                return MarketSessionStatuses.FirstOrDefault(status => status.ID == SessionStatusAsString);
            }
        }

        public IList<MarketSessionStatus> MarketSessionStatuses
        {
            // Loaded on first read and cached for the life of the instance. The lookups service
            // must be resolvable from the container by then.
            get { return _marketSessionStatuses ?? (_marketSessionStatuses = GetMarketSessionStatuses()); }
        }

        #endregion Properties

        #region Properties

        /// <summary>
        /// Returns MarketID, so this model is keyed by market rather than by symbol.
        /// </summary>
        public override string ID
        {
            get { return MarketID; }
        }

        public override FeedMessageTypes MessageType
        {
            get { return FeedMessageTypes.MarketStatusFeed; }
        }

        public string SessionStatusAsString
        {
            get { return _sessionStatusAsString; }
            set
            {
                _sessionStatusAsString = value;
                // Also raises MarketSessionStatus, since that value is derived from this code.
                OnPropertyChanged("MarketSessionStatus");
                OnPropertyChanged("SessionStatusAsString");
            }
        }

        #endregion Properties

        #region Methods

        public override void ClearFeedProperties()
        {
            base.ClearFeedProperties();
            // After clearing, MarketSessionStatus resolves to the "CL" entry.
            SessionStatusAsString = null;
        }

        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            // The base update runs before the type check, so it applies to any model passed in,
            // unlike in the index and depth models.
            base.UpdateFeedProperties(updateModel);

            
            var marketStatusModel = updateModel as MarketStatusFeedModel;
            if (marketStatusModel == null)
                return;
            // An empty or missing code in the message leaves the current status unchanged.
            if (!string.IsNullOrEmpty(marketStatusModel.SessionStatusAsString))
                SessionStatusAsString = marketStatusModel.SessionStatusAsString;
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Resolves the lookups service from the shared container and requests the
        /// MarketSessionStatus lookup. It returns the entries cast to MarketSessionStatus in a new
        /// list.
        /// </summary>
        private IList<MarketSessionStatus> GetMarketSessionStatuses()
        {
            var lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();
            var allMarketTypes = lookupsService.GetLookup<MarketSessionStatus>("").ToList();
            return new List<MarketSessionStatus>(allMarketTypes.ConvertAll(item => (MarketSessionStatus)item));
        }



        #endregion Private Methods
        }
    }
