/*
 * Defines a serializable bank lookup that carries an owner category and a status string, along
 * with the enum of owner categories it uses. Both setters store the new value first and then raise
 * OnPropertyChanged with the property's name, so bound views refresh after each assignment.
 */
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Bank model
    /// </summary>
    [System.Serializable()]
    public class Bank : BaseLookup
    {
        /// <summary>
        /// Bank owner index
        /// </summary>
        public BankOwnderIndex BankOwnerIndex
        {
            get
            {
                return _bankOwnerIndex;
            }
            set
            {
                _bankOwnerIndex = value;
                // This string is the property's own name; renaming the property without changing
                // it leaves the event announcing the old name.
                OnPropertyChanged("BankOwnerIndex");
            }
        }

        /// <summary>
        /// Status
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        private BankOwnderIndex _bankOwnerIndex;
        private string _status;
    }

    #region BankOwnderIndex

    /// <summary>
    /// BankOwnderIndex's Enum
    /// </summary>
    public enum BankOwnderIndex
    {
        /// <summary>
        /// Only Institutional and Owner carry a StringValue tag; Bank and TransferAgent have none.
        /// </summary>
        [StringValue("T")]
        Institutional = 1,
        [StringValue("O")]
        Owner = 2,
        Bank = 3,
        TransferAgent = 4,
        /// <summary>
        /// InstitutionalOwner and InstOwner are aliases with the value 1, so they compare equal to
        /// Institutional, and calling ToString on the value 1 may return any of the three names.
        /// </summary>
        InstitutionalOwner = Institutional,
        InstOwner = Institutional
    }     
    #endregion
}
