/*
 * Describes a navigation entry that shows progress: it holds a minimum, current and maximum value
 * together with labels, an icon, a category placement and a Prism DelegateCommand. Each numeric
 * setter raises a change under its own property name, so a bound progress bar updates as soon as
 * the owner assigns a new value. Labels raise a change for Name, which is picked by the current UI
 * culture, and NotifyAll raises it again after a language change.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{
    public class ProgressNavigationCommandDescryptor : IVisibleNavigationCommandDescryptor
    {
        private readonly DelegateCommand<INavigationCommandDescryptorEventArgs> _command;
        private Category _cat;
        private SubCategory _subCategory;
        private int _order;
        private string _arName;
        private string _enName;
        private double _progreesMinValue;
        private double _progressValue;
        private double _progressMaxValue;
        private BitmapImage _image;

        public event PropertyChangedEventHandler PropertyChanged;

        public ProgressNavigationCommandDescryptor(string key, string enName, string arName, double progreesMinValue,
            double progressValue, double progressMaxValue, BitmapImage image,
            Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute, Type type)
        {
            // The setters called here raise PropertyChanged, but nothing can have subscribed yet,
            // so construction fires no events.
            Key = key;
            EnName = enName;
            ArName = arName;
            // The three values are stored as given: nothing checks that the minimum is below the
            // maximum or that the current value lies between them, so a caller passing 0, 150 and
            // 100 gets a value above the maximum.
            ProgreesMinValue = progreesMinValue;
            ProgressValue = progressValue;
            ProgressMaxValue = progressMaxValue;
            Image = image;
            Type = type;

            _command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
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

        /// <summary>
        /// Setting either label raises Name, the derived property views bind to, not ArName or
        /// EnName.
        /// </summary>
        public string ArName
        {
            get { return _arName; }
            set { _arName = value; OnPropertyChanged("Name"); }
        }

        public string EnName
        {
            get { return _enName; }
            set { _enName = value; OnPropertyChanged("Name"); }
        }

        public string Name
        {
            get
            {
                // Only the two-letter code en selects EnName; any other culture gets ArName.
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

        public double ProgreesMinValue
        {
            get { return _progreesMinValue; }
            set { _progreesMinValue = value; OnPropertyChanged("ProgreesMinValue"); }
        }

        /// <summary>
        /// Raised under its own name so a bound progress bar redraws on each update; a caller that
        /// updates often raises one event per assignment.
        /// </summary>
        public double ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; OnPropertyChanged("ProgressValue"); }
        }

        public double ProgressMaxValue
        {
            get { return _progressMaxValue; }
            set { _progressMaxValue = value; OnPropertyChanged("ProgressMaxValue"); }
        }

        public BitmapImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                // Frozen images are read-only and may be used from other threads; a null image is
                // stored without freezing.
                if (value != null)
                {
                    value.Freeze();
                }
            }
        }

        public string Key { get; set; }
        public Type Type { get; set; }
        public string FunctionCode { get; set; }

        public DelegateCommand<INavigationCommandDescryptorEventArgs> Command
        {
            get
            {
                return _command;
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

    }
}
