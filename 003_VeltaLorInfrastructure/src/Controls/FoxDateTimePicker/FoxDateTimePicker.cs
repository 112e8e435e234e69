using System;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.Controls.FoxDateTimePicker
{
    /// <summary>
    /// Date picker whose chosen date is read as Value.
    /// </summary>
    public class FoxDateTimePicker : DatePicker
    {
        public DateTime? Value
        {
            get { return SelectedDate; }
            set { SelectedDate = value; }
        }
    }
}
