/*
 * Turns a date/time pattern into an input mask and a normalized format string, and parses masked
 * text back into a DateTime. The pattern comes either from the culture's short or long patterns
 * chosen by DateTimeMaskMode, or from CustomFormatSpecifier. GetFormatSpecifierMaskPair scans that
 * pattern once to build both strings and records which date and time parts are absent in
 * m_missingPartsFlags. RefreshMaskFromFormatSpecifier pushes the mask into the base control on
 * initialization and whenever the mode, custom pattern or format provider changes, while
 * RefreshConversionHelpers stores the normalized format in FormatSpecifier. Parsing first tries
 * that exact format, and parts the mask lacks are copied from the previous value.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Threading;

namespace Xceed.Wpf.Controls
{
  public class DateTimeTextBox : MaskedTextBox
  {
    /// <summary>
    /// Returns the normalized format that GetFormatSpecifierMaskPair derives from the culture
    /// patterns of a mode, for example "M/d/yyyy" becomes "MM/dd/yyyy"; the mask and missing-part
    /// flags it also computes are discarded. Custom throws because it has no culture pattern to
    /// start from.
    /// </summary>
    public static string GetFullFormatSpecifier( DateTimeMaskMode dateTimeMaskMode, IFormatProvider formatProvider )
    {
      DateTimeFormatInfo dateTimeFormatInfo = DateTimeFormatInfo.GetInstance( formatProvider );

      if( dateTimeMaskMode == DateTimeMaskMode.Custom )
        throw new NotSupportedException( "DateTimeMaskMode.Custom is not a supported value." );

      // The DateTimeFormatInfo is passed on as the provider; since it is not a CultureInfo, any
      // fallback in GetRectifiedDateTimePattern uses the current culture's name.
      string standardFormatSpecifier = DateTimeTextBox.CreateStandardFormatSpecifier( dateTimeMaskMode, dateTimeFormatInfo );
      BitVector32 bitVector;
      return DateTimeTextBox.GetFormatSpecifierMaskPair( standardFormatSpecifier, dateTimeFormatInfo, out bitVector ).FormatSpecifier;
    }

    #region Static Constructor

    /// <summary>
    /// Registers type-wide defaults: Mask and ValueDataType get coercion callbacks that reject
    /// outside changes, so the mask can only follow the format specifier and the value type stays
    /// DateTime.
    /// </summary>
    static DateTimeTextBox()
    {
      MaskedTextBox.MaskProperty.OverrideMetadata( typeof( DateTimeTextBox ),
        new UIPropertyMetadata( "09/09/9900", null, new CoerceValueCallback( DateTimeTextBox.MaskCoerceValueCallback ) ) );

      ValueRangeTextBox.ValueDataTypeProperty.OverrideMetadata( typeof( DateTimeTextBox ),
        new UIPropertyMetadata( typeof( DateTime ), null, new CoerceValueCallback( DateTimeTextBox.ValueDataTypeCoerceValueCallback ) ) );

      AutomationProperties.AutomationIdProperty.OverrideMetadata( typeof( DateTimeTextBox ), new UIPropertyMetadata( "DateTimeTextBox" ) );
    }

    /// <summary>
    /// Any assignment to Mask throws unless IsForcingMask is set; RefreshMaskFromFormatSpecifier
    /// changes the mask through ForceMask instead.
    /// </summary>
    private static object MaskCoerceValueCallback( DependencyObject sender, object value )
    {
      DateTimeTextBox dateTimeTextBox = ( DateTimeTextBox )sender;

      if( !dateTimeTextBox.IsForcingMask )
        throw new InvalidOperationException( "An attempt was made to set the Mask property of a DateTimeTextBox. The DateMaskMode property should be used to specify a mask." );

      return value;
    }

    /// <summary>
    /// Accepts only typeof(DateTime); any other type, or null, throws ArgumentException.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly" )]
    private static object ValueDataTypeCoerceValueCallback( DependencyObject sender, object value )
    {
      Type type = value as Type;

      if( type == typeof( DateTime ) )
        return value;

      throw new ArgumentException( "The ValueDataType property of a DateTimeTextBox cannot be set.", "ValueDataType" );
    }

    #endregion

    #region Public DateTimeMaskMode Property

    /// <summary>
    /// Defaults to ShortDate, so an untouched control uses the culture's short date pattern.
    /// </summary>
    public static readonly DependencyProperty DateTimeMaskModeProperty =
      DependencyProperty.Register( "DateTimeMaskMode", typeof( DateTimeMaskMode ), typeof( DateTimeTextBox ),
      new UIPropertyMetadata( DateTimeMaskMode.ShortDate, new PropertyChangedCallback( DateTimeTextBox.DateTimeMaskModePropertyChangedCallback ) ) );

    public DateTimeMaskMode DateTimeMaskMode
    {
      get
      {
        return ( DateTimeMaskMode )this.GetValue( DateTimeTextBox.DateTimeMaskModeProperty );
      }
      set
      {
        this.SetValue( DateTimeTextBox.DateTimeMaskModeProperty, value );
      }
    }

    /// <summary>
    /// Before initialization the change is ignored, since OnInitialized builds the mask once all
    /// properties are set. Only the mask and missing-part flags are rebuilt here; FormatSpecifier
    /// is recomputed in RefreshConversionHelpers.
    /// </summary>
    private static void DateTimeMaskModePropertyChangedCallback( object sender, DependencyPropertyChangedEventArgs e )
    {
      DateTimeTextBox dateTimeTextBox = ( DateTimeTextBox )sender;
      if( !dateTimeTextBox.IsInitialized )
        return;

      dateTimeTextBox.RefreshMaskFromFormatSpecifier();
    }

    #endregion

    #region Public CustomFormatSpecifier Property

    /// <summary>
    /// Dependency Property  for <see cref="CustomFormatSpecifier" />
    /// </summary>
    public static readonly DependencyProperty CustomFormatSpecifierProperty =
        DependencyProperty.Register( "CustomFormatSpecifier", typeof( string ), typeof( DateTimeTextBox ),
        new UIPropertyMetadata( null, new PropertyChangedCallback( DateTimeTextBox.CustomFormatSpecifierPropertyChangedCallback ), new CoerceValueCallback( DateTimeTextBox.CustomFormatSpecifierCoerceValueCallback ) ) );

    /// <summary>
    /// A string containing custom date/time format which will be matched against
    /// when parsing or converting a string into DateTime.
    /// </summary>
    public string CustomFormatSpecifier
    {
      get
      {
        return ( string )this.GetValue( DateTimeTextBox.CustomFormatSpecifierProperty );
      }
      set
      {
        this.SetValue( DateTimeTextBox.CustomFormatSpecifierProperty, value );
      }
    }

    /// <summary>
    /// Null passes through and makes GetActiveFormatSpecifier yield an empty pattern; any other
    /// string goes through ValidateFormatSpecifier, which throws NotSupportedException for a single
    /// character or an unsupported specifier, so such a value is never stored.
    /// </summary>
    private static object CustomFormatSpecifierCoerceValueCallback( DependencyObject sender, object value )
    {
      if( value == null )
        return null;

      string formatSpecifier = value as string;

      DateTimeTextBox.ValidateFormatSpecifier( formatSpecifier, DateTimeMaskMode.Custom );

      return formatSpecifier;
    }

    /// <summary>
    /// Once initialized, refreshes in this order: the mask and missing-part flags, then
    /// FormatSpecifier, then the displayed text, then Value.
    /// </summary>
    private static void CustomFormatSpecifierPropertyChangedCallback( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      DateTimeTextBox dateTimeTextBox = sender as DateTimeTextBox;

      if( !dateTimeTextBox.IsInitialized )
        return;

      dateTimeTextBox.RefreshMaskFromFormatSpecifier();
      dateTimeTextBox.RefreshConversionHelpers();
      dateTimeTextBox.RefreshCurrentText( true );
      dateTimeTextBox.RefreshValue();
    }

    #endregion

    #region Private static methods

    /// <summary>
    /// Bit values match the masks used with m_missingPartsFlags and the MaskIsMissing properties.
    /// </summary>
    [Flags]
    private enum DateTimeTextBoxMissingPartsFlags
    {
      Year = 1,
      Month = 2,
      Day = 4,
      Hours = 8,
      Minutes = 16,
      Seconds = 32,
      Milliseconds = 64,
    }

    #endregion

    /// <summary>
    /// Builds the mask before base initialization, since the property change callbacks skip their
    /// work until IsInitialized is true.
    /// </summary>
    protected override void OnInitialized( EventArgs e )
    {
      this.RefreshMaskFromFormatSpecifier();

      base.OnInitialized( e );
    }

    /// <summary>
    /// Returns true with a DateTime when the text parses, otherwise false with null. The current
    /// Value is cached first so parts the mask lacks can be merged from it; if Value is null, the
    /// previously cached value remains.
    /// </summary>
    protected override bool QueryValueFromTextCore( string text, out object value )
    {
      object lastValue = this.Value;
      if( lastValue != null )
      {
        m_lastValidDateTime = ( DateTime? )lastValue;
      }

      value = null;

      DateTimeFormatInfo dateTimeFormatInfoInstance = DateTimeFormatInfo.GetInstance( this.GetActiveFormatProvider() );

      string activeFormatSpecifier = this.FormatSpecifier;

      DateTime inputDateTime;
      // Exact parse against the normalized FormatSpecifier, such as "HH:mm".
      if( DateTime.TryParseExact( text, activeFormatSpecifier, dateTimeFormatInfoInstance, DateTimeStyles.None, out inputDateTime ) )
      {
        // Example: with an "HH:mm" mask the year, month, day and seconds bits stay set, so parsing
        // "14:05" keeps those parts from the last value and takes only hour and minute from the
        // text. Milliseconds always come from the last value, because no specifier in
        // GetFormatSpecifierMaskPair clears that bit.
        value = ( m_lastValidDateTime != null ) ? this.MergeDatetime( m_lastValidDateTime.Value, inputDateTime ) : inputDateTime;
        return true;
      }

      DateTimeMaskMode dateTimeMaskMode = this.DateTimeMaskMode;
      if( dateTimeMaskMode == DateTimeMaskMode.ShortDateAndShortTime
        || dateTimeMaskMode == DateTimeMaskMode.ShortDateAndLongTime )
      {
        // If the time component part of the mask is not edit position, then we need
        // to remove the invalid string from text.

        MaskedTextProvider mtp = this.MaskedTextProvider;

        // makeParse stays true only if, for every 'm', 'h' or 's' in the format specifier, the
        // mask position at the same index is still unfilled; the text is then cut after its first
        // space so only the date part is parsed.
        bool makeParse = true;
        for( int i = 0; i < activeFormatSpecifier.Length; i++ )
        {
          char c = activeFormatSpecifier[ i ];
          if( c == 'm' || c == 'h' || c == 's' )
          {
            if( !mtp.IsAvailablePosition( i ) )
            {
              makeParse = false;
              break;
            }
          }
        }

        if( makeParse )
        {
          // If the text has no space, index is -1 and the substring is empty, so the general parse
          // below returns false.
          int index = text.IndexOf( ' ' );

          //parse the date part
          text = text.Substring( 0, index + 1 );
        }
      }

      // General culture parse, reached in every mode when the exact parse fails; merging works as
      // above.
      if( DateTime.TryParse( text, dateTimeFormatInfoInstance, DateTimeStyles.None, out inputDateTime ) )
      {
        value = m_lastValidDateTime.HasValue ? this.MergeDatetime( m_lastValidDateTime.Value, inputDateTime ) : inputDateTime;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Completes the field around the caret when it is left partly typed. The section runs from
    /// just after the previous literal to the next literal; FindNonEditPositionFrom returns -1 when
    /// no literal precedes, so the start becomes 0 at the beginning of the mask. The local cancel
    /// means "apply the completion" and is inverted into e.Cancel.
    /// </summary>
    protected override void OnAutoCompletingMask( AutoCompletingMaskEventArgs e )
    {
      StringBuilder autoCompleteText = new StringBuilder();
      MaskedTextProvider mtp = e.MaskedTextProvider;
      int startPosition = e.StartPosition;
      // Try to automatically figure out the start position.
      e.AutoCompleteStartPosition = mtp.FindNonEditPositionFrom( startPosition, false ) + 1;
      int endPosition = mtp.FindNonEditPositionFrom( startPosition, true );

      bool cancel = false;

      // A four-wide section is the year from the "0099" mask. Typed digits are gathered; one digit
      // is padded, and two digits become a four-digit year through the calendar, e.g. "5" becomes
      // "05" and then 2005 when the calendar's two-digit-year maximum is 2029. Three or four typed
      // digits leave e.Cancel true.
      if( ( endPosition - e.AutoCompleteStartPosition ) == 4 )
      {
        for( int i = e.AutoCompleteStartPosition; i < endPosition; i++ )
        {
          if( !mtp.IsAvailablePosition( i ) )
          {
            autoCompleteText.Append( mtp[ i ] );
          }
        }

        if( autoCompleteText.Length == 1 )
          autoCompleteText.Insert( 0, '0' );

        if( autoCompleteText.Length == 2 )
        {
          int temp = int.Parse( autoCompleteText.ToString() );
          DateTimeFormatInfo dateTimeFormatInfo = DateTimeFormatInfo.GetInstance( this.GetActiveFormatProvider() );
          autoCompleteText = new StringBuilder( dateTimeFormatInfo.Calendar.ToFourDigitYear( temp ).ToString() );
          cancel = true;
        }
      }
      else
      {
        // Other sections: each empty position prepends a '0' and each typed character is appended,
        // so "9" typed in a two-wide day becomes "09". The completion applies only if some typed
        // character is not '0'; a lone "0" would give "00" and is cancelled.
        for( int i = e.AutoCompleteStartPosition; i < endPosition; i++ )
        {
          if( mtp.IsAvailablePosition( i ) )
          {
            autoCompleteText.Insert( 0, '0' );
          }
          else
          {
            char c = mtp[ i ];
            if( c != '0' )
            {
              cancel = true;
            }
            autoCompleteText.Append( c );
          }
        }
      }

      e.AutoCompleteText = autoCompleteText.ToString();
      e.Cancel = !cancel;

      base.OnAutoCompletingMask( e );
    }

    /// <summary>
    /// Culture patterns and separators depend on the provider, so the mask is rebuilt before the
    /// base handling runs.
    /// </summary>
    internal override void OnFormatProviderChanged()
    {
      this.RefreshMaskFromFormatSpecifier();

      base.OnFormatProviderChanged();
    }

    /// <summary>
    /// Sets DateTime.ToString(string, IFormatProvider) as the value-to-text method and stores the
    /// normalized format as FormatSpecifier; m_missingPartsFlags is rewritten as a side effect.
    /// </summary>
    internal override void RefreshConversionHelpers()
    {
      if( this.ValueDataType != typeof( DateTime ) )
        throw new InvalidOperationException( "An attempt was made to set the ValueDataType property to a type other than DateTime." );

      this.SetValueToStringMethodInfo( typeof( DateTime ).GetMethod( "ToString", new Type[] { typeof( string ), typeof( IFormatProvider ) } ) );

      IFormatProvider temp_provider = this.GetActiveFormatProvider();
      DateTimeFormatInfo dtfi = DateTimeFormatInfo.GetInstance( temp_provider );

      string newFormatSpecifier = DateTimeTextBox.GetFormatSpecifierMaskPair( this.GetActiveFormatSpecifier(), dtfi, out m_missingPartsFlags ).FormatSpecifier;
      this.FormatSpecifier = newFormatSpecifier;
    }

    #region Course Fix

    /// <summary>
    /// Clears the target range before the base check: with no selection only the character at
    /// startPosition is removed, otherwise startPosition through startPosition + selectionLength -
    /// 1, e.g. start 3 and length 2 removes positions 3 and 4. RemoveAt shifts later characters
    /// left, and its caret index is overwritten by the base call.
    /// </summary>
    internal override bool CanReplace( System.ComponentModel.MaskedTextProvider provider, string text, int startPosition, int selectionLength, bool rejectInputOnFirstFailure, out int tentativeCaretIndex )
    {


      int endPos = ( selectionLength == 0 ) ? startPosition : startPosition + selectionLength - 1;
      MaskedTextResultHint hint;

      provider.RemoveAt( startPosition, endPos, out tentativeCaretIndex, out hint );



      return base.CanReplace( provider, text, startPosition, selectionLength, rejectInputOnFirstFailure, out tentativeCaretIndex );
    }

    #endregion

    #region Private static methods

    /// <summary>
    /// Holds the normalized format and the mask built from the same pattern.
    /// </summary>
    private struct FormatSpecifierMaskPair
    {
      private string m_formatSpecifier;
      private string m_mask;

      public FormatSpecifierMaskPair( string formatSpecifier, string mask )
      {
        m_formatSpecifier = formatSpecifier;
        m_mask = mask;
      }

      public string FormatSpecifier
      {
        get { return m_formatSpecifier; }
        set { m_formatSpecifier = value; }
      }

      public string Mask
      {
        get { return m_mask; }
        set { m_mask = value; }
      }
    }

    /// <summary>
    /// Scans the pattern left to right, emitting a normalized format and a MaskedTextProvider mask
    /// in step. Flags start with every bit set, meaning all parts are missing, and each date or
    /// time field clears its bit. Example with DateSeparator "/": "M/d/yyyy" yields format
    /// "MM/dd/yyyy" and mask "09\/09\/0099", clearing month, day and year. Both results are
    /// trimmed.
    /// </summary>
    private static DateTimeTextBox.FormatSpecifierMaskPair GetFormatSpecifierMaskPair( string activeFormatSpecifier, DateTimeFormatInfo dateTimeFormatInfo, out BitVector32 missingPartsFlags )
    {
      int length = activeFormatSpecifier.Length;
      StringBuilder formatBuilder = new StringBuilder( length );
      StringBuilder maskBuilder = new StringBuilder();
      missingPartsFlags = new BitVector32( int.MaxValue );
      int position = 0;
      while( position < length )
      {
        char character = activeFormatSpecifier[ position ];
        switch( character )
        {
          // These specifiers are dropped from both outputs; ValidateFormatSpecifier rejects them
          // outside quotes.
          case '%':
          case 'F':
          case 'G':
          case 'K':
          case 'f':
          case 'g':
          case 'z':
            ++position;
            continue;

          // A lone trailing or unclosed quote becomes an escaped literal, an empty pair '' is
          // dropped, and quoted text stays quoted in the format while each of its characters is
          // escaped in the mask, so 'at' gives mask "\a\t".
          case '\'':
            {
              int startPosition = position + 1;
              if( startPosition < length )
              {
                int closingQuoteIndex = activeFormatSpecifier.IndexOf( '\'', startPosition );
                if( closingQuoteIndex == -1 )
                {
                  formatBuilder.Append( character );
                  ++position;
                  maskBuilder.Append( '\\' );
                  maskBuilder.Append( character );
                }
                else if( closingQuoteIndex == startPosition )
                {
                  position = startPosition + 1;
                }
                else
                {
                  formatBuilder.Append( character );
                  int count = closingQuoteIndex - position - 1;
                  string literal = activeFormatSpecifier.Substring( startPosition, count );
                  formatBuilder.Append( literal );
                  for( int i = 0; i < count; ++i )
                  {
                    maskBuilder.Append( '\\' );
                    maskBuilder.Append( literal[ i ] );
                  }
                  formatBuilder.Append( character );
                  position = closingQuoteIndex + 1;
                }
              }
              else
              {
                formatBuilder.Append( character );
                ++position;
                maskBuilder.Append( '\\' );
                maskBuilder.Append( character );
              }
            }
            break;

          // The format keeps '/', which formatting replaces with the culture separator; the mask
          // gets that separator as escaped literals so the literal widths match.
          case '/':
            {
              formatBuilder.Append( character );
              ++position;
              string dateSeparator = dateTimeFormatInfo.DateSeparator;
              for( int i = 0; i < dateSeparator.Length; i++ )
              {
                maskBuilder.Append( "\\" );
                maskBuilder.Append( dateSeparator[ i ] );
              }
            }
            break;

          case ':':
            {
              formatBuilder.Append( character );
              ++position;
              string timeSeparator = dateTimeFormatInfo.TimeSeparator;
              for( int i = 0; i < timeSeparator.Length; i++ )
              {
                maskBuilder.Append( "\\" );
                maskBuilder.Append( timeSeparator[ i ] );
              }
            }
            break;

          // A backslash keeps its escaped character in the format and makes it a mask literal; a
          // trailing backslash is kept in the format only.
          case '\\':
            formatBuilder.Append( character );
            ++position;
            if( position < length )
            {
              char escapedCharacter = activeFormatSpecifier[ position ];
              formatBuilder.Append( escapedCharacter );
              ++position;
              maskBuilder.Append( '\\' );
              maskBuilder.Append( escapedCharacter );
            }
            break;

          // Each field jumps past the last occurrence of its letter in the whole pattern and
          // always emits two letters, so "d" and "dd" both give "dd". "09" makes the first digit
          // optional and the second required.
          case 'D':
          case 'd':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( "09" );
              missingPartsFlags[ 4 ] = false;
            }
            break;

          case 'M':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( "09" );
              missingPartsFlags[ 2 ] = false;
            }
            break;

          // Hours, minutes and seconds use "99", so both digits are optional.
          case 'H':
          case 'h':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( "99" );
              missingPartsFlags[ 8 ] = false;
            }
            break;

          case 'm':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( "99" );
              missingPartsFlags[ 16 ] = false;
            }
            break;

          case 's':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( "99" );
              missingPartsFlags[ 32 ] = false;
            }
            break;

          // num is the distance to the last 'y' plus one, so "yy" gives 2 and "yyyy" gives 4. Up
          // to two emit "yy" with mask "99"; more emit "yyyy" with "0099", whose first two digits
          // are required.
          case 'y':
            {
              int num = activeFormatSpecifier.LastIndexOf( character ) - position + 1;
              position += num;
              if( num <= 2 )
              {
                formatBuilder.Append( character, 2 );
                maskBuilder.Append( "99" );
              }
              else
              {
                formatBuilder.Append( character, 4 );
                maskBuilder.Append( "0099" );
              }
              missingPartsFlags[ 1 ] = false;
            }
            break;

          // AM/PM gets "tt" and as many 'C' (optional any character) positions as the longer
          // designator; no missing-part bit is cleared.
          case 't':
            {
              int lastIndex = activeFormatSpecifier.LastIndexOf( character );
              if( lastIndex > -1 )
                position = lastIndex + 1;
              else
                ++position;
              formatBuilder.Append( character, 2 );
              maskBuilder.Append( 'C', Math.Max( dateTimeFormatInfo.AMDesignator.Length, dateTimeFormatInfo.PMDesignator.Length ) );
            }
            break;

          // Any other character, spaces included, is a literal in both outputs.
          default:
            formatBuilder.Append( character );
            ++position;
            maskBuilder.Append( '\\' );
            maskBuilder.Append( character );
            break;
        }
      }
      string formatSpecifier = formatBuilder.ToString().Trim();
      string mask = maskBuilder.ToString().Trim();
      return new DateTimeTextBox.FormatSpecifierMaskPair( formatSpecifier, mask );
    }

    /// <summary>
    /// Combined modes join the date and time patterns with one space; Custom or any unlisted mode
    /// gives an empty string.
    /// </summary>
    private static string CreateStandardFormatSpecifier( DateTimeMaskMode dateTimeMaskMode, IFormatProvider formatProvider )
    {
      string standardFormatString = null;
      switch( dateTimeMaskMode )
      {
        case DateTimeMaskMode.ShortTime:
          standardFormatString = DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.ShortTime, formatProvider );
          break;
        case DateTimeMaskMode.LongTime:
          standardFormatString = DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.LongTime, formatProvider );
          break;
        case DateTimeMaskMode.ShortDate:
          standardFormatString = DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.ShortDate, formatProvider );
          break;
        case DateTimeMaskMode.ShortDateAndShortTime:
          standardFormatString = DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.ShortDate, formatProvider );
          standardFormatString += " ";
          standardFormatString += DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.ShortTime, formatProvider );
          break;
        case DateTimeMaskMode.ShortDateAndLongTime:
          standardFormatString = DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.ShortDate, formatProvider );
          standardFormatString += " ";
          standardFormatString += DateTimeTextBox.GetRectifiedDateTimePattern( DateTimeMaskMode.LongTime, formatProvider );
          break;
      }
      if( standardFormatString != null )
        return standardFormatString;
      return string.Empty;
    }

    /// <summary>
    /// Falls back in three steps until a pattern passes ValidateFormatSpecifier: the provider's
    /// pattern, then the same culture from CultureInfo.GetCultureInfo, which carries no user
    /// overrides, then the invariant culture's pattern, which is returned unchecked. A provider
    /// that is not a CultureInfo uses the current culture's name.
    /// </summary>
    private static string GetRectifiedDateTimePattern( DateTimeMaskMode dateTimeMaskMode, IFormatProvider formatProvider )
    {
      string str = string.Empty;
      switch( dateTimeMaskMode )
      {
        case DateTimeMaskMode.ShortDate:
          str = DateTimeFormatInfo.GetInstance( formatProvider ).ShortDatePattern;
          break;
        case DateTimeMaskMode.ShortTime:
          str = DateTimeFormatInfo.GetInstance( formatProvider ).ShortTimePattern;
          break;
        case DateTimeMaskMode.LongTime:
          str = DateTimeFormatInfo.GetInstance( formatProvider ).LongTimePattern;
          break;
      }
      try
      {
        DateTimeTextBox.ValidateFormatSpecifier( str, dateTimeMaskMode );
      }
      catch
      {
        CultureInfo cultureInfo = formatProvider as CultureInfo;
        if( cultureInfo == null )
          cultureInfo = CultureInfo.CurrentCulture;
        cultureInfo = CultureInfo.GetCultureInfo( cultureInfo.Name );
        switch( dateTimeMaskMode )
        {
          case DateTimeMaskMode.ShortDate:
            str = DateTimeFormatInfo.GetInstance( cultureInfo ).ShortDatePattern;
            break;
          case DateTimeMaskMode.ShortTime:
            str = DateTimeFormatInfo.GetInstance( cultureInfo ).ShortTimePattern;
            break;
          case DateTimeMaskMode.LongTime:
            str = DateTimeFormatInfo.GetInstance( cultureInfo ).LongTimePattern;
            break;
        }
        try
        {
          DateTimeTextBox.ValidateFormatSpecifier( str, dateTimeMaskMode );
        }
        catch
        {
          switch( dateTimeMaskMode )
          {
            case DateTimeMaskMode.ShortDate:
              str = CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern;
              break;
            case DateTimeMaskMode.ShortTime:
              str = CultureInfo.InvariantCulture.DateTimeFormat.ShortTimePattern;
              break;
            case DateTimeMaskMode.LongTime:
              str = CultureInfo.InvariantCulture.DateTimeFormat.LongTimePattern;
              break;
          }
        }
      }
      return str;
    }

    /// <summary>
    /// Throws NotSupportedException for patterns GetFormatSpecifierMaskPair cannot map and returns
    /// normally otherwise. Quoted text is not checked, and a backslash outside quotes makes the
    /// next character skipped.
    /// </summary>
    private static void ValidateFormatSpecifier( string formatSpecifier, DateTimeMaskMode dateTimeMaskMode )
    {
      int length = formatSpecifier.Length;
      if( dateTimeMaskMode == DateTimeMaskMode.Custom && length == 1 )
        throw new NotSupportedException( "Single-character custom DateTime format specifiers are not supported." );
      bool isInQuotes = false;
      bool isEscaped = false;
      for( int index = 0; index < length; ++index )
      {
        if( isEscaped )
        {
          isEscaped = false;
        }
        else
        {
          char c = formatSpecifier[ index ];
          switch( c )
          {
            case '%':
            case 'F':
            case 'G':
            case 'K':
            case 'f':
            case 'g':
            case 'z':
              if( !isInQuotes )
                throw new NotSupportedException( "The CustomFormatSpecifier does not support the '" + c + "' format character." );
              break;
            case '\'':
              isInQuotes = !isInQuotes;
              break;
            case '\\':
              if( !isInQuotes )
                isEscaped = !isEscaped;
              break;
            case 'H':
            case 'M':
            case 'd':
            case 'h':
            case 'm':
            case 's':
              if( !isInQuotes )
              {
                // The run is measured around index in both directions, so "HHH" fails on its first
                // H.
                int streakLength = DateTimeTextBox.GetStreakLength( formatSpecifier, c, index );
                if( streakLength > 2 )
                  throw new NotSupportedException( "The CustomFormatSpecifier does not support more than two digits for the '" + c + "' character format." );
              }
              break;
            case 'y':
              if( !isInQuotes )
              {
                int streakLength = DateTimeTextBox.GetStreakLength( formatSpecifier, c, index );
                // Allowed year runs are 1, 2 and 4; "yyy" and "yyyyy" throw.
                if( streakLength == 3 || streakLength > 4 )
                  throw new NotSupportedException( "The CustomFormatSpecifier only supports single, double, or quadruple digits for the '" + c + "' character format." );
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Counts the run of character containing startPosition, looking both ahead and behind; returns
    /// 0 if the character there differs. Example: "yyyy" from index 1 counts 2 ahead and 1 behind,
    /// giving 4.
    /// </summary>
    private static int GetStreakLength( string text, char character, int startPosition )
    {
      int length = text.Length;
      if( text[ startPosition ] != character )
        return 0;
      int streakLength = 1;
      int nextIndex = startPosition + 1;
      while( nextIndex < length && text[ nextIndex ] == character )
      {
        ++streakLength;
        ++nextIndex;
      }
      int previousIndex = startPosition - 1;
      while( previousIndex >= 0 && text[ previousIndex ] == character )
      {
        ++streakLength;
        --previousIndex;
      }
      return streakLength;
    }

    #endregion

    #region Private instance methods

    /// <summary>
    /// Parts the mask lacks come from source, the last valid value, and the rest from target, the
    /// parsed text. The DateTime constructor throws if the mix is invalid, e.g. day 31 from source
    /// with month 4 from target.
    /// </summary>
    private DateTime MergeDatetime( DateTime source, DateTime target )
    {
      var year = MaskIsMissingYear ? source.Year : target.Year;
      var month = MaskIsMissingMonth ? source.Month : target.Month;
      var day = MaskIsMissingDay ? source.Day : target.Day;
      var hour = MaskIsMissingHours ? source.Hour : target.Hour;
      var minute = MaskIsMissingMinutes ? source.Minute : target.Minute;
      var second = MaskIsMissingSeconds ? source.Second : target.Second;
      var millisecond = MaskIsMissingMilliseconds ? source.Millisecond : target.Millisecond;
      return new DateTime( year, month, day, hour, minute, second, millisecond );
    }

    /// <summary>
    /// Custom mode with no custom pattern yields an empty string, which gives an empty mask and
    /// format.
    /// </summary>
    private string GetActiveFormatSpecifier()
    {
      DateTimeMaskMode dateTimeMaskMode = this.DateTimeMaskMode;
      if( dateTimeMaskMode != DateTimeMaskMode.Custom )
        return DateTimeTextBox.CreateStandardFormatSpecifier( dateTimeMaskMode, this.GetActiveFormatProvider() );
      if( this.CustomFormatSpecifier != null )
        return this.CustomFormatSpecifier;
      return string.Empty;
    }

    /// <summary>
    /// Rewrites m_missingPartsFlags as a side effect, so MergeDatetime follows the current mask.
    /// </summary>
    private void RefreshMaskFromFormatSpecifier()
    {
      DateTimeFormatInfo dateTimeFormatInfo = DateTimeFormatInfo.GetInstance( this.GetActiveFormatProvider() );
      string activeFormatSpecifier = this.GetActiveFormatSpecifier();
      DateTimeTextBox.FormatSpecifierMaskPair formatSpecifierMaskPair = DateTimeTextBox.GetFormatSpecifierMaskPair( activeFormatSpecifier, dateTimeFormatInfo, out m_missingPartsFlags );
      this.ForceMask( formatSpecifierMaskPair.Mask );
    }

    /// <summary>
    /// Each MaskIsMissing property reads or writes one bit of m_missingPartsFlags; true means the
    /// mask has no field for that part.
    /// </summary>
    private bool MaskIsMissingYear
    {
      get { return m_missingPartsFlags[ 1 ]; }
      set { m_missingPartsFlags[ 1 ] = value; }
    }

    private bool MaskIsMissingMonth
    {
      get { return m_missingPartsFlags[ 2 ]; }
      set { m_missingPartsFlags[ 2 ] = value; }
    }

    private bool MaskIsMissingDay
    {
      get { return m_missingPartsFlags[ 4 ]; }
      set { m_missingPartsFlags[ 4 ] = value; }
    }

    private bool MaskIsMissingHours
    {
      get { return m_missingPartsFlags[ 8 ]; }
      set { m_missingPartsFlags[ 8 ] = value; }
    }

    private bool MaskIsMissingMinutes
    {
      get { return m_missingPartsFlags[ 16 ]; }
      set { m_missingPartsFlags[ 16 ] = value; }
    }

    private bool MaskIsMissingSeconds
    {
      get { return m_missingPartsFlags[ 32 ]; }
      set { m_missingPartsFlags[ 32 ] = value; }
    }

    private bool MaskIsMissingMilliseconds
    {
      get { return m_missingPartsFlags[ 64 ]; }
      set { m_missingPartsFlags[ 64 ] = value; }
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Last non-null Value seen while parsing; source of the parts the mask lacks.
    /// </summary>
    private DateTime? m_lastValidDateTime;
    /// <summary>
    /// A set bit means the part is absent; written by both RefreshMaskFromFormatSpecifier and
    /// RefreshConversionHelpers.
    /// </summary>
    private BitVector32 m_missingPartsFlags;

    #endregion
  }
}
