/*
 * Describes a navigation entry that shows a list. Besides labels, category, order and a Prism
 * DelegateCommand, it takes a delegate that supplies the list's items. ListItems calls that
 * delegate on every read, so the items are whatever the delegate returns at that moment, and Name
 * picks the English or Arabic label from the current UI culture.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{

    public class ListNavigationCommandDescryptor : IVisibleNavigationCommandDescryptor
    {
        private BitmapImage _image;
        private Category _cat;
        private SubCategory _subCategory;
        private int _order;
        private readonly Func<BindingList<object>> _getListItemsAction;

        /// <summary>
        /// These labels raise no change event when set; callers must call NotifyAll for bound views
        /// to pick up a new Name.
        /// </summary>
        public string ArName { get; set; }
        public string EnName { get; set; }

        public BitmapImage Image
        {
            get { return _image; }
            // Freezing makes the image read-only; here it happens even under XBAP, unlike the
            // button descriptor.
            set { _image = value; if (value != null) { value.Freeze(); } }
        }

        public Category Cat
        {
            get { return _cat; }
            set { _cat = value; OnPropertyChanged("Cat"); }
        }

        public SubCategory SubCat
        {
            get { return _subCategory; }
            set { _subCategory = value; OnPropertyChanged("SubCat"); }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; OnPropertyChanged("Order"); }
        }

        public object PayLoad { get; set; }

        /// <summary>
        /// No PropertyChanged is raised for ListItems, so a binding sees new items only if the
        /// returned BindingList raises its own list-change events or the property is read again.
        /// </summary>
        public BindingList<object> ListItems
        {
            get { return _getListItemsAction(); }
        }


        public ListNavigationCommandDescryptor(string key, Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute, Type type, Func<BindingList<object>> getListItemsAction)
        {
            Image = Image;

            Key = key;
            Type = type;
            _getListItemsAction = getListItemsAction;
            _command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
        }

        private readonly DelegateCommand<INavigationCommandDescryptorEventArgs> _command;

        public DelegateCommand<INavigationCommandDescryptorEventArgs> Command
        {
            get { return _command; }
        }

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public string Name
        {
            get
            {
                // en-US and any other English culture select EnName; every non-English culture
                // falls back to ArName.
                if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
                {
                    return EnName;
                }
                else
                {
                    return ArName;
                }
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void NotifyAll()
        {
            OnPropertyChanged("Name");
        }
        #endregion

        public Type Type { get; set; }
        public string FunctionCode { get; set; }
        public string Key { get; set; }
    }
}
