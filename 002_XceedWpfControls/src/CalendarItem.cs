/*
 * Represents one day cell of a calendar: a fixed date, a flag from the constructor's padding
 * argument exposed as IsPreview, and content shown through either a DataTemplate or a
 * DataTemplateSelector. Content, ContentTemplate and ContentTemplateSelector reuse
 * ContentControl's properties with their own callbacks. A content change refreshes the read-only
 * HasContent, and a template or selector change throws if both end up set locally on the same
 * item.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace Xceed.Wpf.Controls
{
  public class CalendarItem : DependencyObject
  {
    #region Constructors

    /// <summary>
    /// Creates a non-preview item.
    /// </summary>
    internal CalendarItem( DateTime calendar_date )
      : this( calendar_date, false )
    {
    }

    /// <summary>
    /// The day number becomes the AutomationId, so items for the same day of different months share
    /// it; the date and flag never change after this.
    /// </summary>
    internal CalendarItem( DateTime calendar_date, bool padding )
    {
      AutomationProperties.SetAutomationId( this, calendar_date.Day.ToString() );
      m_date = calendar_date;
      m_isPreview = padding;
    }

    #endregion //Constructors

    #region Content Property

    /// <summary>
    /// Reuses ContentControl.ContentProperty with new metadata whose callback keeps HasContent in
    /// step.
    /// </summary>
    public static readonly DependencyProperty ContentProperty = ContentControl.ContentProperty.AddOwner(
      typeof( CalendarItem ), new PropertyMetadata( new PropertyChangedCallback( OnContentChanged ) ) );

    public object Content
    {
      get
      {
        return this.GetValue( CalendarItem.ContentProperty );
      }
      set
      {
        this.SetValue( CalendarItem.ContentProperty, value );
      }
    }

    /// <summary>
    /// HasContent is read-only, so it is written through its private key; null content gives false.
    /// </summary>
    private static void OnContentChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      d.SetValue( CalendarItem.HasContentPropertyKey, ( e.NewValue != null ) );
    }

    #endregion

    #region ContentTemplate Property

    public static readonly DependencyProperty ContentTemplateProperty = ContentControl.ContentTemplateProperty.AddOwner(
      typeof( CalendarItem ), new PropertyMetadata( new PropertyChangedCallback( OnContentTemplateChanged ) ) );

    public DataTemplate ContentTemplate
    {
      get
      {
        return ( DataTemplate )this.GetValue( CalendarItem.ContentTemplateProperty );
      }
      set
      {
        this.SetValue( CalendarItem.ContentTemplateProperty, value );
      }
    }

    /// <summary>
    /// Shared by ContentTemplate and ContentTemplateSelector, so changing either runs the same
    /// check.
    /// </summary>
    private static void OnContentTemplateChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      CalendarItem calendarItem = ( CalendarItem )d;

      //Call method to check proper use of ContentTemplateSelector & ContentTemplate.
      calendarItem.CheckTemplateAndTemplateSelector( CalendarItem.ContentTemplateProperty, CalendarItem.ContentTemplateSelectorProperty );
    }

    #endregion

    #region ContentTemplateSelector Property

    public static readonly DependencyProperty ContentTemplateSelectorProperty = ContentControl.ContentTemplateSelectorProperty.AddOwner(
      typeof( CalendarItem ), new PropertyMetadata( new PropertyChangedCallback( OnContentTemplateChanged ) ) );

    public DataTemplateSelector ContentTemplateSelector
    {
      get
      {
        return ( DataTemplateSelector )this.GetValue( CalendarItem.ContentTemplateSelectorProperty );
      }
      set
      {
        this.SetValue( CalendarItem.ContentTemplateSelectorProperty, value );
      }
    }

    #endregion

    #region HasContent Readonly Property

    /// <summary>
    /// The key is private, so only OnContentChanged sets HasContent; it starts false.
    /// </summary>
    private static readonly DependencyPropertyKey HasContentPropertyKey = DependencyProperty.RegisterReadOnly(
      "HasContent", typeof( bool ), typeof( CalendarItem ), new PropertyMetadata( false ) );

    public static readonly DependencyProperty HasContentProperty = HasContentPropertyKey.DependencyProperty;

    public bool HasContent
    {
      get
      {
        return ( bool )this.GetValue( CalendarItem.HasContentProperty );
      }
    }

    #endregion //HasContent Readonly Property

    #region IsPreview readonly Property

    public bool IsPreview
    {
      get
      {
        return m_isPreview;
      }
    }

    #endregion //IsPreview Property

    #region Date readonly Property

    public DateTime Date
    {
      get
      {
        return m_date;
      }
    }

    #endregion // Date readonly Property

    #region IsToday readonly Property

    /// <summary>
    /// Compares only the date part against the local clock at each read, and raises no change
    /// notification when the day rolls over.
    /// </summary>
    public bool IsToday
    {
      get
      {
        bool isToday = false;
        DateTime compareDate = this.Date;

        if( compareDate.Date == DateTime.Now.Date )
        {
          isToday = true;
        }

        return isToday;
      }
    }

    #endregion // IsToday readonly Property

    #region ToString override

    /// <summary>
    /// Returns the string representation of the object.
    /// </summary>
    public override string ToString()
    {
      // A padding item for the 5th returns "Preview-5" and a normal one "5"; the invariant culture
      // keeps the digits the same under any UI culture.
      if( m_isPreview )
      {
        return "Preview-" + m_date.Day.ToString( CultureInfo.InvariantCulture );
      }


      return m_date.Day.ToString( CultureInfo.InvariantCulture );
    }

    #endregion //ToString override

    /// <summary>
    /// Throws when both a template and a selector have non-null local values on this item; values
    /// coming from styles are not local and do not count.
    /// </summary>
    internal void CheckTemplateAndTemplateSelector( DependencyProperty templateProperty, DependencyProperty templateSelectorProperty )
    {
      if( CalendarItem.IsTemplateSelectorDefined( templateSelectorProperty, this ) &&
          CalendarItem.IsTemplateDefined( templateProperty, this ) )
      {
        throw new InvalidOperationException( "Cannot define both a Template and a TemplateSelector." );
      }
    }

    /// <summary>
    /// True only for a non-null local value; UnsetValue means nothing was set locally.
    /// </summary>
    internal static bool IsTemplateSelectorDefined( DependencyProperty templateSelectorProperty, DependencyObject d )
    {
      object value = d.ReadLocalValue( templateSelectorProperty );

      if( ( value == DependencyProperty.UnsetValue ) || ( value == null ) )
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Same test as IsTemplateSelectorDefined, applied to the template property.
    /// </summary>
    internal static bool IsTemplateDefined( DependencyProperty templateProperty, DependencyObject d )
    {
      object value = d.ReadLocalValue( templateProperty );

      if( ( value == DependencyProperty.UnsetValue ) || ( value == null ) )
      {
        return false;
      }

      return true;
    }

    private bool m_isPreview;
    private DateTime m_date;
  }
}
