/*
 * Restricts a text box to numbers: any edit whose resulting text would not parse under the chosen
 * NumberStyles and the active format provider is rejected. Typed characters, custom decimal keys,
 * the space commands and pastes each build the prospective text (current text minus the selection,
 * plus the new input) and pass it to GetValueFromText, whose invalid flag blocks the edit.
 * TryParse pads unfinished entries such as "1e" or "3." and then invokes the value type's static
 * TryParse, which RefreshConversionHelpers caches through reflection. NumberStyles changes are
 * checked against the current text once the control is initialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using System.Globalization;
using System.Media;
using System.Windows.Automation;
using System.ComponentModel;

namespace Xceed.Wpf.Controls
{
  public class NumericTextBox : ValueRangeTextBox
  {
    static NumericTextBox()
    {
      // Values default to double unless ValueDataType is set; ValidateDataType below rejects
      // non-numeric types.
      ValueRangeTextBox.ValueDataTypeProperty.OverrideMetadata( typeof( NumericTextBox ), new UIPropertyMetadata( typeof( double ) ) );
      // Gives every instance a default automation id, so UI automation can find it without one
      // being set in markup.
      AutomationProperties.AutomationIdProperty.OverrideMetadata( typeof( NumericTextBox ), new UIPropertyMetadata( "NumericTextBox" ) );
    }

    public NumericTextBox()
    {
      // Input restrictions
      CommandManager.AddPreviewCanExecuteHandler( this, OnPreviewCanExecuteCommands );
      // The binding supplies only a CanExecute check, so CanExecutePaste can refuse a paste before
      // it happens.
      this.CommandBindings.Add( new CommandBinding( ApplicationCommands.Paste, null, CanExecutePaste ) );
      // Drag-and-drop would insert text without going through the checks in this class, so
      // dropping is turned off.
      this.AllowDrop = false;
    }
    /// <summary>
    /// Extra keys that OnKeyDown turns into the culture's decimal separator. The getter creates an
    /// empty list on first read, and the setter refuses null.
    /// </summary>
    public List<Key> CustomDecimalKeys
    {
      get
      {
        if( m_customDecimalKeys == null )
        {
          m_customDecimalKeys = new List<Key>( 1 );
        }
        return m_customDecimalKeys;
      }
      set
      {
        if( value == null )
          throw new ArgumentNullException( "CustomDecimalKeys" );
        m_customDecimalKeys = value;
      }
    }
    public NumberStyles NumberStyles
    {
      get
      {


        return ( NumberStyles )this.GetValue( NumberStylesProperty );
      }
      set
      {
        this.SetValue( NumberStylesProperty, value );
      }
    }

    /// <summary>
    /// Coercion never changes the value; it only validates it against the current text and lets an
    /// ArgumentException escape when that text would not parse. Before initialization the check is
    /// skipped and OnInitialized runs it once instead, so markup can set Text and NumberStyles in
    /// either order.
    /// </summary>
    private static object NumberStylesCoerceValueCallback( DependencyObject sender, object value )
    {
      NumericTextBox textBox = sender as NumericTextBox;
      if( !textBox.IsInitialized )
      {
        return value;
      }

      textBox.ValidateNumberStyles( ( NumberStyles )value );
      return value;
    } 

    /// <summary>
    /// Parses the current text under the new styles and throws on failure, e.g. text "1.5" when the
    /// styles lack AllowDecimalPoint.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly" )]
    private void ValidateNumberStyles( NumberStyles numberStyles )
    {
      // ArgumentException is unimportant here.
      if( DesignerProperties.GetIsInDesignMode( this ) )
      {
        return;
      }

      //Test the current text.
      string text = this.Text;
      object value;
      // Only the invalid flag matters here; the parsed value is discarded.
      bool isInvalid = !this.TryParse( text, numberStyles, this.GetActiveFormatProvider(), out value );
      if( isInvalid && ( ( numberStyles & NumberStyles.Integer ) != NumberStyles.Integer ) )
      {
        isInvalid = !base.QueryValueFromTextCore( text, out value );
      }


      if( isInvalid )
      {
        throw new ArgumentException( "The current text is invalid with the chosen number styles.", "NumberStyles" );
      }  

    }

    #region Protected Members

    /// <summary>
    /// A custom decimal key is swapped for the active culture's separator: the currency one when
    /// every Currency flag is set, the number one otherwise. The separator is raised as a fresh
    /// TextInput event so it passes through OnTextInput's validation, and the key is marked handled
    /// so it types nothing itself. When decimal points are not allowed, the key falls through to
    /// the base class untouched.
    /// </summary>
    protected override void OnKeyDown( System.Windows.Input.KeyEventArgs e )
    {
      if( m_customDecimalKeys != null && m_customDecimalKeys.Contains( e.Key ) )
      {
        NumberStyles numStyle = this.NumberStyles;
        if( ( numStyle & NumberStyles.AllowDecimalPoint ) == NumberStyles.AllowDecimalPoint )
        {
          // Get the current culture decimal separator...
          NumberFormatInfo nfi = NumberFormatInfo.GetInstance( this.GetActiveFormatProvider() );

          string separator = ( ( numStyle & NumberStyles.Currency ) == NumberStyles.Currency )
                              ? nfi.CurrencyDecimalSeparator : nfi.NumberDecimalSeparator;

          //raise a textInput event with the separator text (NumericTextBox should handle 'bad' text)
          TextCompositionEventArgs newArgs = new TextCompositionEventArgs( null, new TextComposition( null, this, separator ) );
          newArgs.RoutedEvent = TextInputEvent;
          this.RaiseEvent( newArgs );
          e.Handled = true;
        }
      }

      base.OnKeyDown( e );
    }

    /// <summary>
    /// Builds the text as it would look after the input replaces the selection, and lets the base
    /// class insert it only if that text parses. Example: text "12" with the caret at 1 and input
    /// "." gives "1.2"; under NumberStyles.Integer that fails and the character is swallowed.
    /// </summary>
    protected override void OnTextInput( System.Windows.Input.TextCompositionEventArgs e )
    {
      string newChar = e.Text;
      // Empty compositions are consumed so the base class has nothing to insert.
      if( string.IsNullOrEmpty( newChar ) )
      {
        e.Handled = true;
        return;
      }

      bool isInvalid;
      string text = this.Text;

      // Null or empty text is normalized so Insert has a string to work on.
      if( string.IsNullOrEmpty( text ) )
      {
        text = string.Empty;
      }
      else
      {
        text = text.Remove( this.SelectionStart, this.SelectionLength );
      }
      text = text.Insert( this.SelectionStart, newChar );

      //Validate the current text.
      this.GetValueFromText( text, out isInvalid );
      if( isInvalid )
      {
        e.Handled = true;
        return;
      }

      base.OnTextInput( e );
    }

    /// <summary>
    /// Parses with the cached TryParse first. A failure is final when NumberStyles holds every
    /// Integer flag (leading and trailing white, leading sign), as Number, Float and Currency all
    /// do. Otherwise, as with HexNumber, which lacks AllowLeadingSign, the base conversion gets a
    /// second try. With no ValueDataType the base conversion is used directly.
    /// </summary>
    protected override bool QueryValueFromTextCore( string text, out object value )
    {
      if( this.ValueDataType != null )
      {
        //Number style
        bool isValid = TryParse( text, this.NumberStyles, this.GetActiveFormatProvider(), out value );

        if( isValid )
        {
          return true;
        }
        else
        {
          //If it is an integer, we don't want the backup to the base implementation.
          if( ( this.NumberStyles & NumberStyles.Integer ) == NumberStyles.Integer )
          {
            return isValid;
          }
        }
      }


      // backup 
      return base.QueryValueFromTextCore( text, out value );
    }

    /// <summary>
    /// With all HexNumber flags set, a non-null value is shown as uppercase hex, e.g. 255 becomes
    /// "FF"; null values and other styles use the base formatting.
    /// </summary>
    protected override string QueryTextFromValueCore( object value )
    {
      //hexa
      if( ( value != null ) && ( ( this.NumberStyles & NumberStyles.HexNumber ) == NumberStyles.HexNumber ) )
      {
        return string.Format( this.GetActiveFormatProvider(), "{0:X}", value );
      }
      else
      {
        // backup 
        return base.QueryTextFromValueCore( value );
      }
    }

    #endregion

    #region Internal Data Members

    /// <summary>
    /// Rejects a missing or non-numeric ValueDataType, such as string, with a message specific to
    /// this control, then applies the base checks.
    /// </summary>
    internal override void ValidateDataType( Type type )
    {
      if( type == null )
      {
        throw new ArgumentNullException( "type" );
      }

      if( !ValueRangeTextBox.IsNumericType( type ) )
      {
        throw new ArgumentException( "The ValueDataType property of the NumericTextBox must be a numeric type.", "type" );
      }

      base.ValidateDataType( type );
    }

    /// <summary>
    /// Caches the type's static TryParse(string, NumberStyles, IFormatProvider, out T) for TryParse
    /// to invoke, e.g. double.TryParse for the default type. When the type has no such overload,
    /// GetMethod returns null and every parse of non-empty text then fails.
    /// </summary>
    internal override void RefreshConversionHelpers()
    {
      Type type = this.ValueDataType;
      if( type == null )
      {
        m_tryParseMethodInfo = null;
      }
      else
      {
        m_tryParseMethodInfo = type.GetMethod( "TryParse", new Type[]
        {
          typeof(String),
          typeof(NumberStyles),
          typeof(IFormatProvider),
          type.MakeByRefType()
        } );
      }

      base.RefreshConversionHelpers();
    }

    #endregion

    #region Private Handlers

    /// <summary>
    /// Commands named Space or ShiftSpace are checked by inserting a space at the selection and
    /// parsing the result; the command is disabled in read-only mode or when parsing fails, e.g.
    /// "12" becoming "1 2". Marking the query handled ends the CanExecute routing with this answer.
    /// </summary>
    private void OnPreviewCanExecuteCommands( object sender, CanExecuteRoutedEventArgs e )
    {
      RoutedUICommand command = e.Command as RoutedUICommand;
      if( command != null )
      {
        if( ( command.Name == "Space" ) || ( command.Name == "ShiftSpace" ) )
        {

          if( this.IsReadOnly )
          {
            e.CanExecute = false;
          }
          else
          {
            bool isInvalid;
            string text = this.Text;
            int selectionStart = this.SelectionStart;

            text = text.Remove( selectionStart, this.SelectionLength );
            text = text.Insert( selectionStart, " " );

            this.GetValueFromText( text, out isInvalid );
            e.CanExecute = !isInvalid;
          }
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Allows a paste only if the clipboard holds a string and the text with that string replacing
    /// the selection parses; pasting "abc" into "12" is refused. Non-text clipboard content gives
    /// null, and any exception while reading leaves canExecute false. A refused paste beeps when
    /// BeepOnError is on.
    /// </summary>
    private void CanExecutePaste( object sender, CanExecuteRoutedEventArgs e )
    {
      bool canExecute = false;

      if( !this.IsReadOnly )
      {
        string text = String.Empty;
        try
        {
          text = ( string )Clipboard.GetDataObject().GetData( "System.String" );
          if( text != null )
          {
            bool isInvalid;
            string curText = this.Text;
            int selectionStart = this.SelectionStart;

            curText = curText.Remove( selectionStart, this.SelectionLength );
            curText = curText.Insert( selectionStart, text );

            this.GetValueFromText( curText, out isInvalid );
            canExecute = !isInvalid;
          }
        }
        catch
        {
        }
      }
      e.CanExecute = canExecute;
      e.Handled = true;

      if( !e.CanExecute && this.BeepOnError )
      {
        SystemSounds.Beep.Play();
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Empty text counts as valid and yields NullValue. Otherwise unfinished input the framework
    /// parser would reject is padded with "0" first: "1e" and "1e-" become "1e0" and "1e-0", a lone
    /// "-" becomes "-0", and "3." becomes "3.0", so these states pass while the user is still
    /// typing. Only this local copy is padded; the box's text is unchanged.
    /// </summary>
    private bool TryParse( string text, NumberStyles numberStyles, IFormatProvider formatProvider, out object parsedResult )
    {
      parsedResult = null;
      object nullValue = this.NullValue;

      if( text == string.Empty )
      {
        parsedResult = nullValue;
        return true;
      }

      object[] args;
      NumberFormatInfo info = NumberFormatInfo.GetInstance( formatProvider );


      bool allowExponent = ( numberStyles & NumberStyles.AllowExponent ) == NumberStyles.AllowExponent;
      bool allowDecimalPoint = ( numberStyles & NumberStyles.AllowDecimalPoint ) == NumberStyles.AllowDecimalPoint;
      bool allowLeadingWhite = ( numberStyles & NumberStyles.AllowLeadingWhite ) == NumberStyles.AllowLeadingWhite;
      bool allowLeadingSign = ( numberStyles & NumberStyles.AllowLeadingSign ) == NumberStyles.AllowLeadingSign;

      string negativeSign = info.NegativeSign;
      string positiveSign = info.PositiveSign;
      string separator = ( ( numberStyles & NumberStyles.Currency ) == NumberStyles.Currency )
                            ? info.CurrencyDecimalSeparator : info.NumberDecimalSeparator;

      // Check formating compatibility.
      
      //Exponant value is a mandatory argument.
      //TryParse fails if exponant value missing.
      if( allowExponent )
      {
        if( text.EndsWith( "e" ) || text.EndsWith( "E" ) ||
            text.EndsWith( "e" + negativeSign ) || text.EndsWith( "E" + negativeSign ) ||
            text.EndsWith( "e" + positiveSign ) || text.EndsWith( "E" + positiveSign ) )
        {
          text = text.Insert( text.Length, "0" );
        }
      }

      //Number.TryParse() accepts leading white space even when flag not set...
      if( allowLeadingWhite )
      {
        // Only space characters are trimmed; tabs and other white space are passed on to the
        // parser.
        text = text.TrimStart( new char[] { ' ' } );
      }

      //Number.TryParse() accepts leading sign even when flag not set...
      if( allowLeadingSign )
      {
        // Padding applies only when the sign is the whole text; "-5" is left alone.
        if( ( text.StartsWith( negativeSign ) && ( text.Length == negativeSign.Length ) ) ||
            ( text.StartsWith( positiveSign ) && ( text.Length == positiveSign.Length ) ) )
        {
          text = text.Insert( text.Length, "0" );
        }
      }

      //Number.TryParse() fails if text ends with the decimal separator.
      if( allowDecimalPoint && text.EndsWith( separator ) )
      {
        text = text.Insert( text.Length, "0" );
      }


      //Parse Method
      if( m_tryParseMethodInfo != null )
      {
        // The order matches the cached signature; on success reflection writes the out parameter
        // back into args[3].
        args = new object[]
            {
              text,
              numberStyles,
              info, //provider
              null
            };

        if( ( bool )m_tryParseMethodInfo.Invoke( null, args ) )
        {

          parsedResult = args[ 3 ];
          return true;
        }
      }

      return false;
    }

    #endregion

    /// <summary>
    /// Runs the NumberStyles check that the coerce callback skipped before initialization, after
    /// the base initialization has run.
    /// </summary>
    protected override void OnInitialized( EventArgs e )
    {
      base.OnInitialized( e );
      this.ValidateNumberStyles( this.NumberStyles );
    }

    #region Private Data Members

    /// <summary>
    /// NumberStyles.Number allows leading and trailing white space and signs, a decimal point and
    /// thousands separators, but no exponent.
    /// </summary>
    private const NumberStyles DefaultNumberStyles = NumberStyles.Number;
    /// <summary>
    /// Set by RefreshConversionHelpers; while null, TryParse accepts only empty text.
    /// </summary>
    private MethodInfo m_tryParseMethodInfo;
    /// <summary>
    /// Stays null until CustomDecimalKeys is read or assigned.
    /// </summary>
    private List<Key> m_customDecimalKeys;

    #endregion

    #region NumberStyles Dependency Property
    /// <summary>
    /// Registered with a coerce callback only, so each assignment is validated against the current
    /// text; the default is DefaultNumberStyles.
    /// </summary>
    public static readonly DependencyProperty NumberStylesProperty = DependencyProperty.Register( "NumberStyles", typeof( NumberStyles ),
                                                                         typeof( NumericTextBox ),
                                                                         new UIPropertyMetadata( NumericTextBox.DefaultNumberStyles, null, new CoerceValueCallback( NumberStylesCoerceValueCallback ) ) );
    #endregion
  }
}
