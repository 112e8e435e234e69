using System;
using VeltaLor.Infrastructure.Models;


namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    
    [Serializable]
    public class Custodian : BaseBusiness
    {
        #region Fields

        /// <summary>
        /// The _avaialable for buy
        /// </summary>
        private bool _avaialableForBuy;

        /// <summary>
        /// The _avaialable for sell
        /// </summary>
        private bool _avaialableForSell;

        /// <summary>
        /// The _default custodian
        /// </summary>
        protected bool _defaultCustodian;

        #endregion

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
            get { return _arabicFullName; }
            set
            {
                _arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
                OnPropertyChanged("ArabicShortName");
            }
        }

        public override string ArabicShortName
        {
            get { return ArabicFullName; }
            set { ArabicFullName = value; }
        }

        public override string EnglishFullName
        {
            get { return _englishFullName; }
            set
            {
                _englishFullName = value;
                OnPropertyChanged("EnglishFullName");
                OnPropertyChanged("EnglishShortName");
            }
        }

        public override string EnglishShortName
        {
            get { return EnglishFullName; }
            set { EnglishFullName = value; }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [avaialable for buy].
        /// </summary>
        /// <value><c>true</c> if [avaialable for buy]; otherwise, <c>false</c>.</value>
        public bool AvaialableForBuy
        {
            get { return _avaialableForBuy; }
            set
            {
                _avaialableForBuy = value;
                OnPropertyChanged("AvaialableForBuy");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [avaialable for sell].
        /// </summary>
        /// <value><c>true</c> if [avaialable for sell]; otherwise, <c>false</c>.</value>
        public bool AvaialableForSell
        {
            get { return _avaialableForSell; }
            set
            {
                _avaialableForSell = value;
                OnPropertyChanged("AvaialableForSell");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [default custodian].
        /// </summary>
        /// <value><c>true</c> if [default custodian]; otherwise, <c>false</c>.</value>
        public bool DefaultCustodian
        {
            get { return _defaultCustodian; }
            set
            {
                _defaultCustodian = value;
                OnPropertyChanged("DefaultCustodian");
            }
        }
    }
}
