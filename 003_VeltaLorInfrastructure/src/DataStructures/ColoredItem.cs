using System;
using System.ComponentModel;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// A displayed value that remembers which way it last moved, so a view can colour it: 1 up,
    /// -1 down, 0 unchanged, null before a comparable change. ExplicitChangeDirection sets the
    /// direction from outside.
    /// </summary>
    [Serializable]
    public class ColoredItem : INotifyPropertyChanged
    {
        private object _value;
        private int? _changeDirection;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public object Value
        {
            get { return _value; }
            set
            {
                object oldValue = _value;
                _value = value;
                IComparable comparable = oldValue as IComparable;
                if (comparable != null && value != null && oldValue.GetType() == value.GetType())
                    ChangeDirection = Math.Sign(((IComparable)value).CompareTo(oldValue));
                OnPropertyChanged("Value");
            }
        }

        public int? ChangeDirection
        {
            get { return _changeDirection; }
            set
            {
                _changeDirection = value;
                OnPropertyChanged("ChangeDirection");
            }
        }

        public int ExplicitChangeDirection
        {
            get { return _changeDirection ?? 0; }
            set { ChangeDirection = value; }
        }

        public void ResetChangeDirection()
        {
            ChangeDirection = null;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
