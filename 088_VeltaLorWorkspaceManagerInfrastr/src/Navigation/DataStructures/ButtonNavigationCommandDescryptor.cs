/*
 * Describes one clickable navigation command: it holds the Arabic and English labels, an icon, a
 * category, sub-category and order used to place it, and a Prism DelegateCommand built from the
 * execute and canExecute delegates the caller supplies. Name picks a label from the current UI
 * culture. Changing either label, or calling NotifyAll, raises a change for Name so bound views
 * read it again. The two constructors differ only in whether the target is given as a Type or as a
 * function code, and the other one is left null.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{
    public class ButtonNavigationCommandDescryptor : IVisibleNavigationCommandDescryptor
    {
        private string _arName;
        private string _enName;

        private BitmapImage _image;

        private Catogory.Category _cat;
        private Catogory.SubCategory _subCategory;
        private int _order;

        /// <summary>
        /// Both label setters raise Name rather than their own property name, because views bind to
        /// Name and Name is derived from these two.
        /// </summary>
        public string ArName { get { return _arName; } set { _arName = value; OnPropertyChanged("Name"); } }

        public string EnName { get { return _enName; } set { _enName = value; OnPropertyChanged("Name"); } }

        public BitmapImage Image
        {
            get { return _image; }
            // The image is frozen so WPF can use it read-only across threads; under XBAP the
            // freeze is skipped and the image stays mutable.
            set { _image = value; if (value != null && !InfrastructureFacade.IsXbap) { value.Freeze(); } }
        }

        public Catogory.Category Cat
        {
            get { return _cat; }
            set { _cat = value; OnPropertyChanged("Cat"); }
        }

        public Catogory.SubCategory SubCat
        {
            get { return _subCategory; }
            set { _subCategory = value; OnPropertyChanged("SubCat"); }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; OnPropertyChanged("Order"); }
        }

        /// <summary>
        /// ShortcutKey defaults to Key.None when no keyboard key is given.
        /// </summary>
        public ButtonNavigationCommandDescryptor(string key, BitmapImage image, Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute, Type type, Key shortcutKey = System.Windows.Input.Key.None)
        {
            Image = image;
            Type = type;
            Key = key;

            _command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
            ShortcutKey = shortcutKey;
        }
        public ButtonNavigationCommandDescryptor(string key, BitmapImage image, Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute, string functionCode, Key shortcutKey = System.Windows.Input.Key.None)
        {
            Image = image;
            FunctionCode = functionCode;
            Key = key;
            _command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
            ShortcutKey = shortcutKey;
        }


        public string FunctionCode { get; set; }

        public Key ShortcutKey { get; set; }


        public string Name
        {
            get
            {
                // Only the two-letter language en selects the English label, so en-US or en-GB
                // gives EnName and every other culture, not just Arabic, gives ArName; the culture
                // is read on each get, so the shown label changes only when Name is queried again.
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






        #region INotifyPropertyChanged Members


        private Type _type;

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Call this after the UI language changes so bindings read Name again; nothing else in
        /// this class reacts to a culture switch.
        /// </summary>
        public void NotifyAll()
        {
            OnPropertyChanged("Name");
        }

        #endregion

        private readonly DelegateCommand<INavigationCommandDescryptorEventArgs> _command;

        public DelegateCommand<INavigationCommandDescryptorEventArgs> Command
        {
            get { return _command; }
        }
    }
}
