/*
 * A user control that holds two text labels plus a numeric value with its minimum and maximum, all
 * as dependency properties. They are registered without metadata, so the text starts as null, the
 * numbers start at 0, and no callbacks run on change.
 */
using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.Controls.FoxNatMidProgressBar
{
    /// <summary>
    /// Interaction logic for FoxNatMidProgressBar.xaml
    /// </summary>
    public partial class FoxNatMidProgressBar : UserControl
    {
        /// <summary>
        /// Value1 and Value2 are shown as given. Nothing here formats them or ties them to MyValue.
        /// </summary>
        public static readonly DependencyProperty Value1Property = DependencyProperty.Register("Value1", typeof(string), typeof(FoxNatMidProgressBar));
        public static readonly DependencyProperty Value2Property = DependencyProperty.Register("Value2", typeof(string), typeof(FoxNatMidProgressBar));
        /// <summary>
        /// Nothing in this class keeps MyValue between MyMin and MyMax, or MyMin below MyMax.
        /// </summary>
        public static readonly DependencyProperty MyValueProperty = DependencyProperty.Register("MyValue", typeof(double), typeof(FoxNatMidProgressBar));
        public static readonly DependencyProperty MyMinProperty = DependencyProperty.Register("MyMin", typeof(double), typeof(FoxNatMidProgressBar));
        public static readonly DependencyProperty MyMaxProperty = DependencyProperty.Register("MyMax", typeof(double), typeof(FoxNatMidProgressBar));

        public string Value1
        {
            get { return (string)GetValue(Value1Property); }
            set { SetValue(Value1Property, value); }
        }

        public string Value2
        {
            get { return (string)GetValue(Value2Property); }
            set { SetValue(Value2Property, value); }
        }

        public double MyValue
        {
            get { return (double)GetValue(MyValueProperty); }
            set { SetValue(MyValueProperty, value); }
        }

        public double MyMin
        {
            get { return (double)GetValue(MyMinProperty); }
            set { SetValue(MyMinProperty, value); }
        }

        public double MyMax
        {
            get { return (double)GetValue(MyMaxProperty); }
            set { SetValue(MyMaxProperty, value); }
        }
        
        public FoxNatMidProgressBar()
        {
            // Builds the children from the XAML before the control is used.
            InitializeComponent();
        }
    }
}
