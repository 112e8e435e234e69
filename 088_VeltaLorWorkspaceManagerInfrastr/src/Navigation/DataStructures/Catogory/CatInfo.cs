/*
 * Base for category entries: it stores a key, an order and Arabic and English names, exposes the
 * display name chosen by the application's localization setting, and orders entries by Order so a
 * sorted list shows categories in their intended sequence.
 */
using System;
using System.ComponentModel;
using VeltaLor.Infrastructure;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory
{
    public abstract class CatInfo : INotifyPropertyChanged, IComparable<CatInfo>
    {
        public int Order { get; set; }
        public string Key { get; set; }
        private string _arabicName;
        private string _englishName;
        public string ArabicName { get { return _arabicName; } set { _arabicName = value; OnPropertyChanged("Name"); } }
        public string EnglishName { get { return _englishName; } set { _englishName = value; OnPropertyChanged("Name"); } }
        private string _name;

        public CatInfo(string key, string arabicName, string englishNAme, int order)
        {
            Key = key;
            ArabicName = arabicName;
            EnglishName = englishNAme;
            Order = order;
        }


        public string Name
        {
            get
            {
                // The choice comes from the localization service's IsEnglish flag, not from the UI
                // culture the command descriptors use.
                if (!InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return ArabicName;
                }
                else
                {
                    return EnglishName;
                }
            }
        }

        #region INotifyPropertyChanged Members

        public void NotifyAll()
        {
            OnPropertyChanged("Name");
        }

        public int CompareTo(CatInfo other)
        {
            // Compares Order only, so entries with orders 2 and 5 sort as 2 then 5, and equal
            // orders compare as 0; other must not be null because its Order is read.
            return Order.CompareTo(other.Order);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
