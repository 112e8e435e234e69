using System.ComponentModel;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// One menu entry: its text, id, check state, command and sub entries.
    /// </summary>
    public class DataItem : INotifyPropertyChanged
    {
        private bool _isChecked;

        public int ID { get; set; }

        public string Name { get; set; }

        public object Icon { get; set; }

        public bool IsCheckable { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsContextual { get; set; }

        public bool IsSelected { get; set; }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public DataItemCollection Children { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
