/*
 * Parameter lookup for parameter 1000. Once the base class has filled its values, it exposes
 * whether editing a client's contact details is enabled.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class ChangeClientContactRequest : BaseParameterLookup
    {
        #region Public Fields
        public const string ConstantName = "1000";
        public const int ConstantInt = 1000;
        #endregion

        #region Properties(1)
        public bool CanEditClientContact { get; set; }
        #endregion

        #region Methods(1)
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            // Appending string.Empty turns a null Value1 into an empty string, so ToUpper cannot
            // throw. After uppercasing, both "A" and "a" enable editing.
            CanEditClientContact = (Value1+string.Empty).ToUpper() == "A";
        }
        #endregion
    }
}
