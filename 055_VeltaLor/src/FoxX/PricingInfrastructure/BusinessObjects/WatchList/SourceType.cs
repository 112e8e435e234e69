/*
 * Describes a watch list source type for binding. Only TypeName raises PropertyChanged, so a bound
 * view refreshes when the name changes. TypeID and WatchListSource are plain auto-properties that
 * notify no one when they change.
 */
using System;
using System.ComponentModel;

namespace VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList
{
    public class SourceType : INotifyPropertyChanged
    {
        #region Fileds
        private string _typeName;
        #endregion

        #region Properties
        /// <summary>
        /// Name of source type
        /// </summary>
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; OnPropertyChanged("TypeName"); }
        }
        /// <summary>
        /// ID of source Type
        /// </summary>
        public int TypeID { get; set; }

        public WatchListSource WatchListSource { get; set; }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion
    }
}
