/*
 * Filters keyboard input for TextBoxes nested inside this decorator so only digits get through. In
 * the preview key-down pass it blocks letters, numpad and main-row operator and punctuation keys,
 * Space, and Shift with a digit key. In the preview text-input pass it rejects any text that
 * double.Parse cannot read. Events already handled earlier are left alone, and combinations with
 * Control, Alt or the Windows key are not filtered, so shortcuts still work. The key lists are
 * static and filled once in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Xceed.Wpf.Controls
{
  public class NumericInputScope : Decorator
  {
    static NumericInputScope()
    {

      ms_ExclusionList = new List<Key>( 42 );
      ms_ShiftExclusionList = new List<Key>( 10 );
      ms_NumList = new List<Key>( 10 );
      ms_NumPadList = new List<Key>( 10 );


      //letters
      ms_ExclusionList.Add( Key.A );
      ms_ExclusionList.Add( Key.B );
      ms_ExclusionList.Add( Key.C );
      ms_ExclusionList.Add( Key.D );
      ms_ExclusionList.Add( Key.E );
      ms_ExclusionList.Add( Key.F );
      ms_ExclusionList.Add( Key.G );
      ms_ExclusionList.Add( Key.H );
      ms_ExclusionList.Add( Key.I );
      ms_ExclusionList.Add( Key.J );
      ms_ExclusionList.Add( Key.K );
      ms_ExclusionList.Add( Key.L );
      ms_ExclusionList.Add( Key.M );
      ms_ExclusionList.Add( Key.N );
      ms_ExclusionList.Add( Key.O );
      ms_ExclusionList.Add( Key.P );
      ms_ExclusionList.Add( Key.Q );
      ms_ExclusionList.Add( Key.R );
      ms_ExclusionList.Add( Key.S );
      ms_ExclusionList.Add( Key.T );
      ms_ExclusionList.Add( Key.U );
      ms_ExclusionList.Add( Key.V );
      ms_ExclusionList.Add( Key.W );
      ms_ExclusionList.Add( Key.X );
      ms_ExclusionList.Add( Key.Y );
      ms_ExclusionList.Add( Key.Z );

      //decimal operator, depends on the culture
      ms_ExclusionList.Add( Key.Decimal );


      //others
      ms_ExclusionList.Add( Key.Add );
      ms_ExclusionList.Add( Key.Subtract );
      ms_ExclusionList.Add( Key.Multiply );
      ms_ExclusionList.Add( Key.Divide );
      ms_ExclusionList.Add( Key.OemPlus );
      ms_ExclusionList.Add( Key.OemMinus );
      ms_ExclusionList.Add( Key.Oem5 );
      ms_ExclusionList.Add( Key.Oem102 );
      ms_ExclusionList.Add( Key.Oem4 );
      ms_ExclusionList.Add( Key.Oem6 );
      ms_ExclusionList.Add( Key.OemComma );
      ms_ExclusionList.Add( Key.OemPeriod );
      ms_ExclusionList.Add( Key.Oem7 );
      ms_ExclusionList.Add( Key.Oem1 );
      ms_ExclusionList.Add( Key.Oem3 );
      // Space is blocked as a key here; other non-digit characters that slip past are caught by
      // the text-input check.
      ms_ExclusionList.Add( Key.Space );

      //SHIFT (+ ?)

      ms_ShiftExclusionList.Add( Key.D0 );
      ms_ShiftExclusionList.Add( Key.D1 );
      ms_ShiftExclusionList.Add( Key.D2 );
      ms_ShiftExclusionList.Add( Key.D3 );
      ms_ShiftExclusionList.Add( Key.D4 );
      ms_ShiftExclusionList.Add( Key.D5 );
      ms_ShiftExclusionList.Add( Key.D6 );
      ms_ShiftExclusionList.Add( Key.D7 );
      ms_ShiftExclusionList.Add( Key.D8 );
      ms_ShiftExclusionList.Add( Key.D9 );

      //numbers
      ms_NumList.Add( Key.D0 );
      ms_NumList.Add( Key.D1 );
      ms_NumList.Add( Key.D2 );
      ms_NumList.Add( Key.D3 );
      ms_NumList.Add( Key.D4 );
      ms_NumList.Add( Key.D5 );
      ms_NumList.Add( Key.D6 );
      ms_NumList.Add( Key.D7 );
      ms_NumList.Add( Key.D8 );
      ms_NumList.Add( Key.D9 );

      ms_NumList.Add( Key.Back );
      ms_NumList.Add( Key.Delete );

      //numpad
      ms_NumPadList.Add( Key.NumPad0 );
      ms_NumPadList.Add( Key.NumPad1 );
      ms_NumPadList.Add( Key.NumPad2 );
      ms_NumPadList.Add( Key.NumPad3 );
      ms_NumPadList.Add( Key.NumPad4 );
      ms_NumPadList.Add( Key.NumPad5 );
      ms_NumPadList.Add( Key.NumPad6 );
      ms_NumPadList.Add( Key.NumPad7 );
      ms_NumPadList.Add( Key.NumPad8 );
      ms_NumPadList.Add( Key.NumPad9 );
    }

    #region Overrides
    /// <summary>
    /// The base runs first and a handled event is left as is, keeping earlier handlers' decisions.
    /// Only key presses whose original source is a TextBox are filtered, so other controls inside
    /// keep their keys.
    /// </summary>
    protected override void OnPreviewKeyDown( KeyEventArgs e )
    {
      base.OnPreviewKeyDown( e );

      //if already handled, we can exit the method
      if( e.Handled )
      {
        return;
      }

      TextBox txtBox = e.OriginalSource as TextBox;

      //we only care about the TextBoxes
      if( txtBox == null )
      {
        return;
      }

      //if control or alt are down, we can exit the method
      if( ( ( e.KeyboardDevice.Modifiers & ModifierKeys.Control ) == ModifierKeys.Control ) ||
        ( ( e.KeyboardDevice.Modifiers & ModifierKeys.Alt ) == ModifierKeys.Alt ) ||
        ( ( e.KeyboardDevice.Modifiers & ModifierKeys.Windows ) == ModifierKeys.Windows ) )
      {
        return;
      }

      //check if the key is in our excluded list
      if( ms_ExclusionList.Contains( e.Key ) )
      {
        e.Handled = true;
      }

      //check if shift is pressed, and the key is in our excluded list
      if( ( ( e.KeyboardDevice.Modifiers & ModifierKeys.Shift ) == ModifierKeys.Shift ) && ms_ShiftExclusionList.Contains( e.Key ) )
      {
        e.Handled = true;
      }

    }

    /// <summary>
    /// Catches characters that arrive without a blocked key, such as from another layout or an
    /// input method; unlike the key filter, this applies to any source, not only TextBoxes. Each
    /// composition is parsed alone with the current culture: "7" passes, while "a", or a lone "."
    /// or "-", throws FormatException and is suppressed.
    /// </summary>
    protected override void OnPreviewTextInput( TextCompositionEventArgs e )
    {
      base.OnPreviewTextInput( e );

      //if someone else handled it in a child, just exit method
      if( e.Handled == true )
      {
        return;
      }

      //make sure the key pressed is actually a number
      try
      {
        double.Parse( e.Text );
      }
      catch( FormatException )
      {
        //if it's not a number, we suppress the input
        e.Handled = true;
      }
      catch( System.OverflowException )
      {
        //just in case the number was large then double.MaxValue, we still want to supress
        e.Handled = true;
      }
    }

    #endregion

    #region Private Data Members

    /// <summary>
    /// Filled once in the static constructor and shared by every instance; nothing changes them
    /// afterwards.
    /// </summary>
    private static List<Key> ms_ExclusionList;
    private static List<Key> ms_ShiftExclusionList;
    private static List<Key> ms_NumList;
    private static List<Key> ms_NumPadList;

    #endregion
  }
}
