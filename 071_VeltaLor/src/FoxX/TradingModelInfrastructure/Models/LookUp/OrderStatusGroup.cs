/*
 * Domain lookup for ORDER_STATUS_GROUP rows, whose HighValue holds a comma-separated, quoted list
 * of order status codes. PopulateLookupProperties runs the base population first, then parses
 * HighValue into a set stored in OrderStatusList. That set stays null until the method has been
 * called.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;
using System.Collections.Generic;
using VeltaLor.Infrastructure.Localization;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
    /// </summary>
    [Serializable]
    public class OrderStatusGroup : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "ORDER_STATUS_GROUP";
        #endregion
        private HashSet<string> _orderStatusList;

        public OrderStatusGroup()
        {

        }
        public OrderStatusGroup(LocalizationService localizationService)
            : base()
        {

        }

        public HashSet<string> OrderStatusList
        {
            get { return _orderStatusList; }
            set { _orderStatusList = value; }
        }

        #region Methods

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            // HighValue is only read after the base call has loaded it. Each population builds a
            // new set, replacing any earlier one.
            OrderStatusList = PopulateOrderStatusList(HighValue);
        }
        #endregion

        /// <summary>
        /// For example, "'1','2','2'" loses its quotes to become "1,2,2" and splits into the set
        /// {"1","2"}, so duplicates collapse. Spaces are kept, so "1, 2" yields "1" and " 2". An
        /// empty string gives a set holding one empty entry.
        /// </summary>
        private HashSet<string> PopulateOrderStatusList(string orderstatusliststring)
        {
            var result = new HashSet<string>();
            try
            {
                // Remove all the quotes
                orderstatusliststring = orderstatusliststring.Replace("'", string.Empty);

                var orderstatusList = orderstatusliststring.Split(',');

                foreach (var orderstatus in orderstatusList)
                {
                    result.Add(orderstatus);
                }

                return result;
            }
            catch (Exception)
            {

                return result;
            }
        }
    }
}
