using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Base lookup for everything
    /// </summary>
    [System.Serializable()]
    public class BaseLookup : BaseModel
    {
        /// <summary>
        /// Constant ID
        /// </summary>
        public virtual string ConstantID
        {
            get
            {
                return _constantID;
            }
        }

        /// <summary>
        /// populate Lookup Properties
        /// </summary>
        public virtual void PopulateLookupProperties()
        {
        }

        #region Private Members

        private string _constantID;

        #endregion
    }
}
