/*
 * Shows a +/- glyph that opens a popup list of signed steps on hover; clicking a step adds it to
 * Value, and clicking 0 resets Value. Setting ValuesList builds the shown list from the steps in
 * descending order, then 0, then their negatives. ValuePropertyChanged reverts any negative result
 * unless AllowNegative is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.Buttons
{
    public partial class NumericSplitButton : UserControl
    {
        public NumericSplitButton()
        {
            InitializeComponent();
            SignsTextBlock.Text = "+\n-";
            IsEnabledChanged += NumericSplitButtonIsEnabledChanged;
        }

        private void NumericSplitButtonIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ListValues.IsEnabled = (bool)e.NewValue;
        }

        /// <summary>
        /// Handles leaving both the glyph panel and the popup. The popup stays open while the
        /// pointer is over the list, so moving from the glyph into the popup doesn't close it.
        /// Closing also clears the selection.
        /// </summary>
        private void ControlCanvasMouseLeave(object sender, MouseEventArgs e)
        {
            if (!ListValues.IsMouseOver)
            {
                MenuPopup.IsOpen = false;
                ListValues.SelectedItem = null;
            }
        }

        private void ControlCanvasMouseEnter(object sender, MouseEventArgs e)
        {
            MenuPopup.IsOpen = true;
            // Forces a layout pass so the list's ActualHeight, which ListStartPosition uses, is
            // current once the popup opens.
            ListValues.UpdateLayout();
        }

        private void ListValuesItemPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            var li = sender as ListBoxItem;
            if (li == null)
                return;

            var v = (double) li.Content;
            // Value 10 with step -5 gives 5, and step 0 resets Value to 0.
            Value = v == 0 ? 0 : Value + v;
        }

        private static void ValuesListPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FillSingedValuesList(d as NumericSplitButton);
        }

        public double ListStartPosition
        {
            // Offset that centres the list on the glyph: a list 200 high and a glyph 30 high give
            // -(100 - 15) = -85.
            get { return -(ListValues.ActualHeight/2 - SignsTextBlock.ActualHeight/2); }
        }

        #region Value

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof (double), typeof (NumericSplitButton),
              new PropertyMetadata(0.0, ValuePropertyChanged));

        public double Value
        {
            get { return (double) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nsButton = d as NumericSplitButton;
            if (nsButton == null)
                return;

            // Reverting re-enters this callback with the old, non-negative value: Value 3 with
            // step -5 gives -2, which is set back to 3.
            if (!nsButton.AllowNegative && (double) e.NewValue < 0)
                nsButton.Value = (double) e.OldValue;
        }

        #endregion

        #region AllowNegative

        public static readonly DependencyProperty AllowNegativeProperty =
            DependencyProperty.Register("AllowNegative", typeof (bool), typeof (NumericSplitButton),
              new PropertyMetadata(false));

        public bool AllowNegative
        {
            get { return (bool) GetValue(AllowNegativeProperty); }
            set { SetValue(AllowNegativeProperty, value); }
        }

        #endregion

        #region DisplayValue

        public static readonly DependencyProperty DisplayValueProperty =
            DependencyProperty.Register("DisplayValue", typeof (double), typeof (NumericSplitButton));

        public double DisplayValue
        {
            get { return (double) GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        #endregion

        #region ValuesList

        public static readonly DependencyProperty ValuesListProperty =
            DependencyProperty.Register("ValuesList", typeof (List<double>), typeof (NumericSplitButton), new PropertyMetadata(null, ValuesListPropertyChanged));

        public List<double> ValuesList
        {
            get { return (List<double>) GetValue(ValuesListProperty); }
            set { SetValue(ValuesListProperty, value); }
        }

        private static void FillSingedValuesList(NumericSplitButton button)
        {
            // A null or empty ValuesList leaves the list empty.
            button._signedValuesList.Clear();
            if (button.ValuesList == null || button.ValuesList.Count <= 0)
                return;

            // Positive steps go in descending order, then 0, then the negatives in descending
            // order: {1, 5, 2} gives 5, 2, 1, 0, -1, -2, -5.
            button.ValuesList.OrderByDescending(v => v).ToList().ForEach(v => button._signedValuesList.Add(v));
            button._signedValuesList.Add(0);
            button.ValuesList.OrderBy(v => v).ToList().ForEach(v => button._signedValuesList.Add(-v));
            // As a BindingList, the source lets the list box pick up later Clear and Add calls
            // when the list is rebuilt.
            button.ListValues.ItemsSource = button.SingedValuesList;
        }

        private readonly BindingList<double> _signedValuesList = new BindingList<double>();

        public BindingList<double> SingedValuesList
        {
            get
            {
                // Builds the list on first read when ValuesList has entries but nothing has been
                // filled yet.
                if ((_signedValuesList.Count == 0)
                    && (ValuesList != null && ValuesList.Any()))
                {
                    FillSingedValuesList(this);
                }
                return _signedValuesList;
            }
        }

        #endregion
    }
}
