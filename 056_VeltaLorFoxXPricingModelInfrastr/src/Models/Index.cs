/*
 * Index entry used in autocomplete search, with IndexName as its search ID. It holds the index
 * name, owning market, rank, member symbols and latest index feed, and maps the ACS_ members onto
 * them.
 */
using System;
using System.ComponentModel;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class Index : AutoCompleSearchableBase
    {
        public string IndexName { get; set; }

        /// <summary>
        /// Excluded from formatter-based serialization, so Market comes back null after such a
        /// round trip, and ACS_MarketName then returns null.
        /// </summary>
        [NonSerialized]
        MarketModel _market;

        public MarketModel Market {
            get { return _market; }
            set { _market = value;  }
        }

        public int Rank { get; set; }

        public bool IsRankSpecified { get; set; }


        public BindingList<Symbol> Symbols { get; set; }

        public IndexFeedModel IndexFeedModel { get; set; }

        #region "AutoCompleSearchableBase"
        public override string ACS_ID {
            get { return this.IndexName; }
        }

        public override string ACS_Name {
            get { return base.ShortName; }
        }

        public override string ACS_MarketName {
            get {
                if (this.ACS_Market == null)
                    return null;

                return this.ACS_Market.ShortName;
            }
        }

        public override string ACS_CurrencyName {
            get {
                // Indices carry no currency, so this returns an empty string, unlike Symbol, which
                // returns null when it has none.
                return "";
            }
        }

        public override MarketModel ACS_Market {
            get { return this.Market; }
        }
        #endregion
    }
}
