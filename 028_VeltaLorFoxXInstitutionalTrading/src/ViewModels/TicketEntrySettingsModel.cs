/*
 * Holds the defaults a user picks for ticket entry: the institution owner, the default buy and
 * sell order types, the buy and sell colors, and whether a success message is shown. It is marked
 * serializable, and Equals treats two instances as equal when all six values match.
 */
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    [System.Serializable]
    public class TicketEntrySettingsModel
    {
        #region properties

        public Bank DefaultInstOwner { get; set; }
        private OrderType _defaultBuyOrderType;
        public OrderType DefaultBuyOrderType
        {
            get
            {
                return _defaultBuyOrderType;
            }
            set
            {
                _defaultBuyOrderType = value;
            }
        }
        public OrderType DefaultSellOrderType { get; set; }
        public ColorInfo ColorBuyOrder { get; set; }
        public ColorInfo ColorSellOrder { get; set; }
        public bool ShowMessageSuccess { get; set; }

        #endregion properties

        #region override
        /// <summary>
        /// Returns false for null or any other type, then compares the six settings one by one;
        /// object.Equals accepts nulls on either side, so two models that both have no buy color
        /// still compare equal on that value.
        /// </summary>
        public override bool Equals(object obj)
        {
            var settingsModel = obj as TicketEntrySettingsModel;

            if (settingsModel == null)
                return false;

            if (!object.Equals(settingsModel.ColorBuyOrder, ColorBuyOrder))
                return false;
            if (!object.Equals(settingsModel.ColorSellOrder, ColorSellOrder))
                return false;
            if (!object.Equals(settingsModel.DefaultSellOrderType, DefaultSellOrderType))
                return false;
            if (!object.Equals(settingsModel.DefaultBuyOrderType, DefaultBuyOrderType))
                return false;
            if (!object.Equals(settingsModel.DefaultInstOwner, DefaultInstOwner))
                return false;
            if (!settingsModel.ShowMessageSuccess.Equals(ShowMessageSuccess))
                return false;

            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion override
    }
}
