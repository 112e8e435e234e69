using System;
using System.Windows;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Order status domain lookup. The high value holds the actions the status allows:
    /// "E" the order can be modified or cancelled, "A" it can be activated, "S" it can be suspended.
    /// </summary>
    [Serializable]
    public class OrderStatus : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "ORDER_STATUS";
        #endregion

        #region Properties
        public bool IsEditable { get; set; }

        public Visibility IsVisible
        {
            get { return IsEditable ? Visibility.Visible : Visibility.Hidden; }
        }

        public ActivationAction ActivationState { get; set; }

        public bool ActivationSuspensionEnablement { get; set; }
        #endregion

        #region Methods
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            string actions = (HighValue ?? string.Empty).ToUpper();
            IsEditable = actions.Contains("E");
            ActivationState = actions.Contains("A") ? ActivationAction.Activate : ActivationAction.Suspend;
            ActivationSuspensionEnablement = actions.Contains("A") || actions.Contains("S");
        }
        #endregion
    }
}
