/*
 * Represents a client with a base currency ID and a list of portfolios. Assigning Portfolios sorts
 * the list, removes market accounts that have no market from active portfolios, and rebuilds three
 * derived lists: active, active-online and active-offline portfolios. Those lists are therefore
 * correct only after going through that setter. PortfoliosLookup puts an all-portfolios entry in
 * front of the list, CopyClient merges one client into another, and equality and hashing follow
 * ID.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class Client : BaseBusiness
    {
        public string _baseCurrencyID;
        protected BindingList<Portfolio> _portfolios;

        public Client()
        {
            // Goes through the setter so the derived lists start as empty lists rather than null.
            Portfolios = new BindingList<Portfolio>();
        }

        #region Properties
        public override string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        public override string ArabicFullName
        {
            get { return this._arabicFullName; }
            set
            {
                this._arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
                // ArabicShortName reads the full name, so it changes too and is notified here.
                OnPropertyChanged("ArabicShortName");
            }
        }

        public override string ArabicShortName
        {
            get { return this.ArabicFullName; }
            set { this.ArabicFullName = value; }
        }

        public override string EnglishFullName
        {
            get { return this._englishFullName; }
            set
            {
                this._englishFullName = value;
                OnPropertyChanged("EnglishFullName");
                OnPropertyChanged("EnglishShortName");
            }
        }

        public override string EnglishShortName
        {
            get { return this.EnglishFullName; }
            set { this.EnglishFullName = value; }
        }

        public string BaseCurrencyID
        {
            get { return _baseCurrencyID; }
            set
            {
                _baseCurrencyID = value;
                OnPropertyChanged("BaseCurrencyID");
            }
        }


        public BindingList<Portfolio> Portfolios
        {
            get { return _portfolios; }
            set
            {
                // Stores a new list ordered by IdAsInt. A null value leaves Portfolios and all
                // three derived lists null.
                _portfolios = value != null ? new BindingList<Portfolio>(value.OrderBy(x => x.IdAsInt).ToList()) : null;
                OnPropertyChanged("Portfolios");

                ActivePortfolios = value != null ? new BindingList<Portfolio>(_portfolios.Where(x => x.IsActive == true).ToList()) : null;
                ActiveOnlinePortfolios = null;
                ActiveOfflinePortfolios = null;
                if (ActivePortfolios != null && ActivePortfolios != null)
                {
                    foreach (Portfolio item in ActivePortfolios)
                    {
                        try
                        {
                            // Market accounts with a null Market are removed from each active
                            // portfolio before the filters below read
                            // market.Market.IsOfflineMarket. ToList takes a snapshot, so removing
                            // items inside the loop is allowed. Any exception is written to the
                            // console and the loop moves on to the next portfolio.
                            foreach (var marketAccount in item.MarketAccounts.ToList())
                            {
                                if (marketAccount.Market == null)
                                {
                                    item.MarketAccounts.Remove(marketAccount);
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine(ex);
                        }
                    }
                    // A portfolio counts as online if any of its accounts is on a non-offline
                    // market, and as offline if any account is on an offline market. A portfolio
                    // with both kinds appears in both lists, and one with no accounts appears in
                    // neither.
                    ActiveOnlinePortfolios = ActivePortfolios != null ? new BindingList<Portfolio>(ActivePortfolios.
                       Where(x => x.MarketAccounts.FirstOrDefault(market => market.Market.IsOfflineMarket == false) != null).ToList()) : null;
                    ActiveOfflinePortfolios = ActivePortfolios != null ? new BindingList<Portfolio>(ActivePortfolios
                       .Where(x => x.MarketAccounts.FirstOrDefault(market => market.Market.IsOfflineMarket == true) != null).ToList()) : null;
                }
                 // Notifications are raised only after all three lists are rebuilt, so listeners
                 // see a consistent set.
                 OnPropertyChanged("ActivePortfolios");
                OnPropertyChanged("ActiveOnlinePortfolios");
                OnPropertyChanged("ActiveOfflinePortfolios");

            }
        }

        public BindingList<Portfolio> ActivePortfolios { get; private set; }
        public BindingList<Portfolio> ActiveOnlinePortfolios { get; private set; }
        public BindingList<Portfolio> ActiveOfflinePortfolios { get; private set; }

        public BindingList<Portfolio> PortfoliosLookup
        {
            get
            {
                // Builds a fresh list on each read. It starts with a container-resolved entry
                // whose ID is "-1" and whose English names are "<All>" with an Arabic label,
                // followed by every portfolio in sorted order, inactive ones included.
                BindingList<Portfolio> portfolios = new BindingList<Portfolio>();
                Portfolio emptyPortfolio = InfrastructureFacade.Instance.Container.Resolve<Portfolio>();
                emptyPortfolio.ID = "-1";
                emptyPortfolio.ArabicFullName = "<الكل>";
                emptyPortfolio.ArabicShortName = "<الكل>";
                emptyPortfolio.EnglishFullName = "<All>";
                emptyPortfolio.EnglishShortName = "<All>";
                portfolios.Add(emptyPortfolio);
                foreach (Portfolio portfolio in _portfolios)
                {
                    portfolios.Add(portfolio);
                }

                return portfolios;
            }
        }

        public DateTime LastUpdateTime { get; set; }

        public DateTime LastUpdatePortfoliosProductsTime { get; set; }

        #endregion

        #region Static Methodes
        public static void CopyClient(Client client, Client clientToUpdate)
        {
            if (clientToUpdate == null || client == null)
            {
                return;
            }

            // Identity and names are filled only where the target's are empty, so existing values
            // win. Because short names alias full names, copying ArabicFullName already fills
            // ArabicShortName unless the source name is empty.
            if (string.IsNullOrEmpty(clientToUpdate.ID)) {
                clientToUpdate.ID = client.ID;
            }

            if (string.IsNullOrEmpty(clientToUpdate.ArabicFullName)) {
                clientToUpdate.ArabicFullName = client.ArabicFullName;
            }
            if (string.IsNullOrEmpty(clientToUpdate.ArabicShortName)) {
                clientToUpdate.ArabicShortName = client.ArabicShortName;
            }
            if (string.IsNullOrEmpty(clientToUpdate.EnglishFullName)) {
                clientToUpdate.EnglishFullName = client.EnglishFullName;
            }
            if (string.IsNullOrEmpty(clientToUpdate.EnglishShortName))
            {
                clientToUpdate.EnglishShortName = client.EnglishShortName;
            }


            // The remaining values always overwrite the target. Portfolios goes through the
            // setter, so the target gets its own sorted list and recomputed derived lists.
            clientToUpdate.HideID = client.HideID;
           clientToUpdate.IdCanBeInt = client.IdCanBeInt;
            clientToUpdate.LastUpdatePortfoliosProductsTime = client.LastUpdatePortfoliosProductsTime;
            clientToUpdate.LastUpdateTime = client.LastUpdateTime;
            clientToUpdate.Portfolios = client.Portfolios;
            clientToUpdate.BaseCurrencyID = client.BaseCurrencyID;
        }
        #endregion

        #region Methodes
        public override string ToString()
        {
            return this.ID + ", " + this.ShortName;
        }
        #endregion

        #region Overridden Virtual Methodes

        /// <summary>
        /// Hashes by ID when one is present, and a client with no ID falls back to the base hash.
        /// ID must therefore stay unchanged while the client sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            if (string.IsNullOrEmpty(ID))
            {
                return base.GetHashCode();
            }

            return ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            Client compObj = obj as Client;

            // A client without an ID is equal only to itself. Otherwise two clients with ID "7"
            // are equal whatever their other data.
            if (compObj == null || string.IsNullOrEmpty(compObj.ID) || string.IsNullOrEmpty(this.ID))
            {
                return false;
            }

            return ID.Equals(compObj.ID);
        }
        #endregion
    }
}
