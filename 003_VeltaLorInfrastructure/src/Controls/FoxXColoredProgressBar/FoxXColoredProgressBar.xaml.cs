/*
 * A user control whose look is driven by five dependency properties: a text value, an inner
 * colour, an outer colour, a colour ratio and the brush for the value text. Each property is
 * registered without metadata, so it starts at its type's default and no code runs when it
 * changes. The class only loads its XAML and exposes these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.Controls.FoxXColoredProgressBar
{
    /// <summary>
    /// Interaction logic for FoxXColoredProgressBar.xaml
    /// </summary>
    public partial class FoxXColoredProgressBar : UserControl
    {
        /// <summary>
        /// Value is plain text, not a number, so nothing here parses, formats or clamps it, and it
        /// starts as null.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(FoxXColoredProgressBar));
        public static readonly DependencyProperty InnerColorProperty = DependencyProperty.Register("InnerColor", typeof(Color), typeof(FoxXColoredProgressBar));
        public static readonly DependencyProperty OuterColorProperty = DependencyProperty.Register("OuterColor", typeof(Color), typeof(FoxXColoredProgressBar));
        /// <summary>
        /// ColorRatio starts at 0, and this class never checks its range.
        /// </summary>
        public static readonly DependencyProperty ColorRatioProperty = DependencyProperty.Register("ColorRatio", typeof(double), typeof(FoxXColoredProgressBar));
        public static readonly DependencyProperty ValueForegroundProperty = DependencyProperty.Register("ValueForeground", typeof(Brush), typeof(FoxXColoredProgressBar));


        public FoxXColoredProgressBar()
        {
            // InitializeComponent builds the element tree from the XAML, so it must run before any
            // named child is used.
            InitializeComponent();  
        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings and styles set the
        /// dependency property directly, so logic added to a setter would be skipped.
        /// </summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Color InnerColor
        {
            get { return (Color)(GetValue(InnerColorProperty)); }
            set { SetValue(InnerColorProperty, value); }
        }

        public Color OuterColor
        {
            get { return (Color)(GetValue(OuterColorProperty)); }
            set { SetValue(OuterColorProperty, value); }
        }

        public double ColorRatio
        {
            get { return (double)(GetValue(ColorRatioProperty)); }
            set { SetValue(ColorRatioProperty, value); }
        }
        
        public Brush ValueForeground
        {
            get { return (Brush)GetValue(ValueForegroundProperty); }
            set { SetValue(ValueForegroundProperty, value); }
        }
       
    }
}
