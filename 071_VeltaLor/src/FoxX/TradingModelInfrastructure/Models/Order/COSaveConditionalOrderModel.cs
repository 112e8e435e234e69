/*
 * Serializable data holder for saving a conditional order. It groups the order's details, an
 * observable list of its conditions, and the level, active flag, expiry date and validity period,
 * all kept as plain strings.
 */
using System;
using System.Collections.ObjectModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    [Serializable]
    public class COSaveConditionalOrderModel : BaseBusiness
    {
        public OrderDetails OrderDetails { get; set; }
        public ObservableCollection<COGlobalConditionModel> conditionsListModel { get; set; }
        public string ioLevel { get; set; }
        public string isActive { get; set; }
        public string itemExpiryDate { get; set; }
        public string validityPeriod { get; set; }
    }
}
