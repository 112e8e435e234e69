// Stand-in for the Xceed WPF controls (Xceed.Wpf.Controls), written for this project: a text box
// that keeps a typed Value in step with its Text. Text is parsed into ValueDataType with the active
// format provider (HasParsingError when it does not parse), Value is written back as text with
// FormatSpecifier, and a value outside MinValue..MaxValue sets IsValueOutOfRange.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Controls
{
    public class ValueRangeTextBox : TextBox
    {
        public static readonly DependencyProperty ValueDataTypeProperty =
            DependencyProperty.Register("ValueDataType", typeof(Type), typeof(ValueRangeTextBox),
            new UIPropertyMetadata(null, ValueDataTypeChanged));

        public Type ValueDataType
        {
            get { return (Type)GetValue(ValueDataTypeProperty); }
            set { SetValue(ValueDataTypeProperty, value); }
        }

        private static void ValueDataTypeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
            textBox.ValidateDataType((Type)e.NewValue);
            if (!textBox.IsInitialized)
                return;
            textBox.RefreshConversionHelpers();
            textBox.RefreshValue();
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueRangeTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValueChanged));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void ValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
            textBox.RefreshIsValueOutOfRange();
            if (textBox.m_isSyncing || !textBox.IsInitialized)
                return;
            textBox.RefreshCurrentText(false);
        }

        public static readonly DependencyProperty NullValueProperty =
            DependencyProperty.Register("NullValue", typeof(object), typeof(ValueRangeTextBox), new UIPropertyMetadata(null));

        public object NullValue
        {
            get { return GetValue(NullValueProperty); }
            set { SetValue(NullValueProperty, value); }
        }

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(object), typeof(ValueRangeTextBox), new UIPropertyMetadata(null, RangeChanged));

        public object MinValue
        {
            get { return GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(object), typeof(ValueRangeTextBox), new UIPropertyMetadata(null, RangeChanged));

        public object MaxValue
        {
            get { return GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        private static void RangeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((ValueRangeTextBox)sender).RefreshIsValueOutOfRange();
        }

        public static readonly DependencyProperty BeepOnErrorProperty =
            DependencyProperty.Register("BeepOnError", typeof(bool), typeof(ValueRangeTextBox), new UIPropertyMetadata(false));

        public bool BeepOnError
        {
            get { return (bool)GetValue(BeepOnErrorProperty); }
            set { SetValue(BeepOnErrorProperty, value); }
        }

        public static readonly DependencyProperty FormatProviderProperty =
            DependencyProperty.Register("FormatProvider", typeof(IFormatProvider), typeof(ValueRangeTextBox),
            new UIPropertyMetadata(null, FormatProviderChanged));

        public IFormatProvider FormatProvider
        {
            get { return (IFormatProvider)GetValue(FormatProviderProperty); }
            set { SetValue(FormatProviderProperty, value); }
        }

        private static void FormatProviderChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
            if (textBox.IsInitialized)
                textBox.OnFormatProviderChanged();
        }

        public static readonly DependencyProperty FormatSpecifierProperty =
            DependencyProperty.Register("FormatSpecifier", typeof(string), typeof(ValueRangeTextBox),
            new UIPropertyMetadata(string.Empty, FormatSpecifierChanged));

        public string FormatSpecifier
        {
            get { return (string)GetValue(FormatSpecifierProperty); }
            set { SetValue(FormatSpecifierProperty, value); }
        }

        private static void FormatSpecifierChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
            if (textBox.IsInitialized && !textBox.m_isSyncing)
                textBox.RefreshCurrentText(true);
        }

        private static readonly DependencyPropertyKey HasParsingErrorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasParsingError", typeof(bool), typeof(ValueRangeTextBox),
            new UIPropertyMetadata(false, ErrorStateChanged));

        public static readonly DependencyProperty HasParsingErrorProperty = HasParsingErrorPropertyKey.DependencyProperty;

        public bool HasParsingError
        {
            get { return (bool)GetValue(HasParsingErrorProperty); }
        }

        private static readonly DependencyPropertyKey IsValueOutOfRangePropertyKey =
            DependencyProperty.RegisterReadOnly("IsValueOutOfRange", typeof(bool), typeof(ValueRangeTextBox),
            new UIPropertyMetadata(false, ErrorStateChanged));

        public static readonly DependencyProperty IsValueOutOfRangeProperty = IsValueOutOfRangePropertyKey.DependencyProperty;

        public bool IsValueOutOfRange
        {
            get { return (bool)GetValue(IsValueOutOfRangeProperty); }
        }

        private static readonly DependencyPropertyKey HasValidationErrorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasValidationError", typeof(bool), typeof(ValueRangeTextBox), new UIPropertyMetadata(false));

        public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorPropertyKey.DependencyProperty;

        /// <summary>True while the text does not parse or the value lies outside the range.</summary>
        public bool HasValidationError
        {
            get { return (bool)GetValue(HasValidationErrorProperty); }
        }

        private static void ErrorStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
            textBox.SetValue(HasValidationErrorPropertyKey, textBox.HasParsingError || textBox.IsValueOutOfRange);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            RefreshConversionHelpers();
            if (Value != null)
                RefreshCurrentText(false);
            else
                RefreshValue();
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (IsInitialized && !m_isSyncing)
                RefreshValue();
        }

        /// <summary>
        /// Converts the text with the value type's converter under the active culture; empty text
        /// gives NullValue.
        /// </summary>
        protected virtual bool QueryValueFromTextCore(string text, out object value)
        {
            value = null;
            Type type = ValueDataType;
            if (string.IsNullOrEmpty(text))
            {
                value = NullValue;
                return true;
            }
            if (type == null)
            {
                value = text;
                return true;
            }
            try
            {
                CultureInfo culture = GetActiveFormatProvider() as CultureInfo ?? CultureInfo.CurrentCulture;
                value = TypeDescriptor.GetConverter(type).ConvertFromString(null, culture, text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the value with the cached ToString(format, provider) where there is one, else as
        /// IFormattable or plain ToString; null gives empty text.
        /// </summary>
        protected virtual string QueryTextFromValueCore(object value)
        {
            if (value == null)
                return string.Empty;
            IFormatProvider provider = GetActiveFormatProvider();
            string format = FormatSpecifier;
            if (m_valueToStringMethodInfo != null && m_valueToStringMethodInfo.DeclaringType.IsInstanceOfType(value))
                return (string)m_valueToStringMethodInfo.Invoke(value, new object[] { format, provider });
            IFormattable formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, provider);
            return value.ToString();
        }

        /// <summary>The text a value is parsed from; a mask leaves out its prompts here.</summary>
        internal virtual string GetParsableText()
        {
            return Text;
        }

        /// <summary>Parses the text; hasParsingError tells whether it failed.</summary>
        internal object GetValueFromText(string text, out bool hasParsingError)
        {
            object value;
            hasParsingError = !QueryValueFromTextCore(text, out value);
            return hasParsingError ? null : value;
        }

        /// <summary>Rejects a type that cannot be read from text.</summary>
        internal virtual void ValidateDataType(Type type)
        {
            if (type != null && type != typeof(string) && !TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string)))
                throw new ArgumentException("The ValueDataType " + type.FullName + " cannot be converted from text.", "type");
        }

        internal virtual void RefreshConversionHelpers()
        {
            Type type = ValueDataType;
            m_valueToStringMethodInfo = type == null ? null
                : type.GetMethod("ToString", new Type[] { typeof(string), typeof(IFormatProvider) });
        }

        internal void SetValueToStringMethodInfo(MethodInfo methodInfo)
        {
            m_valueToStringMethodInfo = methodInfo;
        }

        internal IFormatProvider GetActiveFormatProvider()
        {
            return FormatProvider ?? CultureInfo.CurrentCulture;
        }

        internal virtual void OnFormatProviderChanged()
        {
            RefreshConversionHelpers();
            RefreshCurrentText(false);
            RefreshValue();
        }

        /// <summary>Writes Value back into Text.</summary>
        internal virtual void RefreshCurrentText(bool preserveCurrentCaretPosition)
        {
            int caretIndex = CaretIndex;
            m_isSyncing = true;
            try
            {
                SetTextFromValue(QueryTextFromValueCore(Value));
            }
            finally
            {
                m_isSyncing = false;
            }
            SetValue(HasParsingErrorPropertyKey, false);
            if (preserveCurrentCaretPosition)
                CaretIndex = Math.Min(caretIndex, Text.Length);
        }

        internal virtual void SetTextFromValue(string text)
        {
            Text = text;
        }

        /// <summary>Reads Value from Text; text that does not parse keeps Value and sets HasParsingError.</summary>
        internal void RefreshValue()
        {
            bool hasParsingError;
            object value = GetValueFromText(GetParsableText(), out hasParsingError);
            SetValue(HasParsingErrorPropertyKey, hasParsingError);
            if (hasParsingError)
                return;
            m_isSyncing = true;
            try
            {
                Value = value;
            }
            finally
            {
                m_isSyncing = false;
            }
        }

        internal static bool IsNumericType(Type type)
        {
            if (type == null)
                return false;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        private void RefreshIsValueOutOfRange()
        {
            IComparable value = Value as IComparable;
            bool outOfRange = false;
            if (value != null)
            {
                object min = MinValue;
                object max = MaxValue;
                if (min != null && min.GetType() == value.GetType() && value.CompareTo(min) < 0)
                    outOfRange = true;
                if (max != null && max.GetType() == value.GetType() && value.CompareTo(max) > 0)
                    outOfRange = true;
            }
            SetValue(IsValueOutOfRangePropertyKey, outOfRange);
        }

        private MethodInfo m_valueToStringMethodInfo;
        private bool m_isSyncing;
    }
}
