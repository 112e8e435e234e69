// Stand-in for the Infragistics WPF control Infragistics.Windows.Editors.XamMaskedEditor, written for this project from its callers.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Controls.Events;

namespace Infragistics.Windows.Editors
{
    /// <summary>
    /// A text box editing a Value. Typing sets Value from the text, converted to ValueType when one
    /// is given (the text itself otherwise, null when empty); setting Value rewrites the text, and
    /// each change raises ValueChanged. A numeric Mask made of digit places (n, # or 9), an optional
    /// decimal point and an optional minus sign limits what can be typed. SpinUp and SpinDown (Up
    /// and Down keys, or the spin buttons shown when SpinButtonStyle is set) raise ExecutingCommand
    /// and, unless a handler cancels, add one to the value or take one off.
    /// </summary>
    public class XamMaskedEditor : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(XamMaskedEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register(
            "ValueType", typeof(Type), typeof(XamMaskedEditor), new PropertyMetadata(null, OnValueTypeChanged));

        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(XamMaskedEditor), new PropertyMetadata(null, OnMaskChanged));

        public static readonly DependencyProperty SpinButtonStyleProperty = DependencyProperty.Register(
            "SpinButtonStyle", typeof(Style), typeof(XamMaskedEditor));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(XamMaskedEditor));

        private bool synchronizing;
        private Regex maskPattern;

        static XamMaskedEditor()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamMaskedEditor), new FrameworkPropertyMetadata(typeof(XamMaskedEditor)));
            foreach (var command in new[] { MaskedEditorCommands.SpinUp, MaskedEditorCommands.SpinDown })
                CommandManager.RegisterClassCommandBinding(typeof(XamMaskedEditor), new CommandBinding(command, OnSpin));
            // Registered on this class, so they come before the text box's own Up and Down keys.
            CommandManager.RegisterClassInputBinding(typeof(XamMaskedEditor), new KeyBinding(MaskedEditorCommands.SpinUp, Key.Up, ModifierKeys.None));
            CommandManager.RegisterClassInputBinding(typeof(XamMaskedEditor), new KeyBinding(MaskedEditorCommands.SpinDown, Key.Down, ModifierKeys.None));
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Type ValueType
        {
            get { return (Type)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public Style SpinButtonStyle
        {
            get { return (Style)GetValue(SpinButtonStyleProperty); }
            set { SetValue(SpinButtonStyleProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// Raised before SpinUp or SpinDown runs; setting Cancel keeps the value as it is.
        /// </summary>
        public event EventHandler<ExecutingCommandEventArgs> ExecutingCommand;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (synchronizing)
                return;

            var parsed = ParseText(Text);
            if (parsed == DependencyProperty.UnsetValue)
                return;
            synchronizing = true;
            try
            {
                SetCurrentValue(ValueProperty, parsed);
            }
            finally
            {
                synchronizing = false;
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (maskPattern != null)
            {
                var proposed = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
                if (!maskPattern.IsMatch(proposed))
                    e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }

        private object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            if (ValueType == null || ValueType == typeof(string))
                return text;
            return ConvertTo(text, ValueType);
        }

        private static object ConvertTo(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            try
            {
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var editor = (XamMaskedEditor)d;
            if (editor.ValueType == null || baseValue == null)
                return baseValue;
            var converted = ConvertTo(baseValue, editor.ValueType);
            return converted == DependencyProperty.UnsetValue ? baseValue : converted;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (XamMaskedEditor)d;
            if (!editor.synchronizing)
            {
                editor.synchronizing = true;
                try
                {
                    var formattable = e.NewValue as IFormattable;
                    editor.SetCurrentValue(TextProperty, formattable != null
                        ? formattable.ToString(null, CultureInfo.CurrentCulture)
                        : e.NewValue == null ? string.Empty : e.NewValue.ToString());
                }
                finally
                {
                    editor.synchronizing = false;
                }
            }
            editor.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static void OnValueTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnMaskChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamMaskedEditor)d).maskPattern = BuildPattern((string)e.NewValue);
        }

        /// <summary>
        /// The pattern of what a numeric mask lets be typed: at most as many digits before and after
        /// the decimal point as the mask has digit places there. Null, so nothing is refused, for any
        /// other mask.
        /// </summary>
        private static Regex BuildPattern(string mask)
        {
            if (string.IsNullOrEmpty(mask) || mask.Any(c => "n#9.,-".IndexOf(c) < 0))
                return null;

            var point = mask.IndexOf('.');
            var whole = mask.Substring(0, point < 0 ? mask.Length : point).Count(c => "n#9".IndexOf(c) >= 0);
            var fraction = point < 0 ? 0 : mask.Substring(point).Count(c => "n#9".IndexOf(c) >= 0);
            var separator = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return new Regex("^" + (mask.IndexOf('-') >= 0 ? "-?" : string.Empty) + "\\d{0," + whole + "}"
                + (fraction > 0 ? "(" + separator + "\\d{0," + fraction + "})?" : string.Empty) + "$");
        }

        private static void OnSpin(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = (XamMaskedEditor)sender;
            var command = (RoutedCommand)e.Command;
            e.Handled = true;

            var args = new ExecutingCommandEventArgs(command);
            if (editor.ExecutingCommand != null)
                editor.ExecutingCommand(editor, args);
            if (args.Cancel)
                return;

            decimal current;
            if (!decimal.TryParse(editor.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out current))
                current = 0;
            object next = current + (command == MaskedEditorCommands.SpinUp ? 1 : -1);
            // Without a ValueType the value keeps the type it had.
            if (editor.ValueType == null && editor.Value != null)
            {
                var converted = ConvertTo(next, editor.Value.GetType());
                if (converted != DependencyProperty.UnsetValue)
                    next = converted;
            }
            editor.SetCurrentValue(ValueProperty, next);
        }
    }
}
