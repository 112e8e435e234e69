/*
 * Extends the standard date picker so that its direction follows the shared localization setting,
 * its empty-text hint appears in English or Arabic according to that direction, and Enter in the
 * text box still reaches handlers. The constructor subscribes to selection and localization
 * changes, Unloaded removes both subscriptions and Loaded restores them. The hint is refreshed
 * when the template is applied and after every date change.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.FoxDatePicker
{
    public class FoxDatePicker : DatePicker
    {
        public FoxDatePicker()
        {            
            this.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(DateChanged);
            this.Unloaded += new RoutedEventHandler(FoxDatePickerUnloaded);
            this.Loaded += new RoutedEventHandler(FoxDatePickerLoaded);
            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
        }

        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Clearing and restoring the selected date makes the displayed text re-render under
            // the new direction. It also raises SelectedDateChanged twice, which refreshes the
            // hint.
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            var selectedDate = this.SelectedDate;

            this.SelectedDate = null;
            this.SelectedDate = selectedDate;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateWatermark();
                        
            if (this.Template != null)
            {                
                System.Windows.Controls.TextBox textBox = this.Template.FindName("PART_TextBox", this) as System.Windows.Controls.TextBox;
                if (textBox != null)
                {
                    // Passing true for handledEventsToo makes this handler run even after the text
                    // box has already marked the key as handled.
                    textBox.AddHandler(KeyDownEvent, new KeyEventHandler(OnTextBoxKeyDown), true);
                }
            }
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // allow commit by pressing Enter
                e.Handled = false;
            }
        }

        private void DateChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateWatermark();
        }

        private void FoxDatePickerLoaded(object sender, RoutedEventArgs e)
        {
            SelectedDateChanged -= new EventHandler<SelectionChangedEventArgs>(DateChanged);
            SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(DateChanged);
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
        }

        private void FoxDatePickerUnloaded(object sender, RoutedEventArgs e)
        {
            SelectedDateChanged -= new EventHandler<SelectionChangedEventArgs>(DateChanged);
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
        }

        private void UpdateWatermark()
        {
            // The hint is written by reflection into the private text box field and the non-public
            // Watermark property. If either lookup returns null, for example before the template
            // exists, nothing changes.
            FieldInfo dateTxtBoxFieldInfo = typeof(DatePicker).GetField("_textBox", BindingFlags.NonPublic | BindingFlags.Instance);
            if (dateTxtBoxFieldInfo != null)
            {
                DatePickerTextBox txtbox = (DatePickerTextBox)dateTxtBoxFieldInfo.GetValue(this);
                PropertyInfo pi = typeof(DatePickerTextBox).GetProperty("Watermark", BindingFlags.NonPublic | BindingFlags.Instance);
                if (pi != null && txtbox != null)
                {                    
                    pi.SetValue(txtbox, this.FlowDirection == FlowDirection.LeftToRight ? "Select Date" : "ادخل التاريخ", null);
                }
            }
        }
    }
}
