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
        public override bool Equals(object obj)
        {
            var settingsModel = obj as TicketEntrySettingsModel;

            if (settingsModel == null)
                return false;

            if (!settingsModel.ColorBuyOrder.Equals(ColorBuyOrder))
                return false;
            if (!settingsModel.ColorSellOrder.Equals(ColorSellOrder))
                return false;
            if (!settingsModel.DefaultSellOrderType.Equals(DefaultSellOrderType))
                return false;
            if (!settingsModel.DefaultBuyOrderType.Equals(DefaultBuyOrderType))
                return false;
            if (!settingsModel.DefaultInstOwner.Equals(DefaultInstOwner))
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
