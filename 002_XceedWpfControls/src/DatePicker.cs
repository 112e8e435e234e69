/*
 * Implements a WPF date-picking control. A nullable SelectedDate is moved by routed day, week,
 * month and year commands, while a separate DisplayedMonth/DisplayedYear page is rebuilt into the
 * CalendarItems view by RefreshCalendar. The date commands edit the selection through private
 * year, month and day helpers and then clamp against the current culture's calendar. The
 * m_inhibitSelectedItemChange flag keeps the control's own view updates from writing back into
 * SelectedDate, so only list-driven current-item changes do. After loading or template
 * application, a named template part that is a DateTimeTextBox has its parsing, range and
 * validation flags mirrored into read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;
using Calendar = System.Globalization.Calendar;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// Tells styling tools that CalendarItemContainerStyle is meant to target ComboBoxItem
  /// containers.
  /// </summary>
  [StyleTypedProperty(
    Property = "CalendarItemContainerStyle",
    StyleTargetType = typeof( ComboBoxItem ) )]
  public class DatePicker : Control
  {
    /// <summary>
    /// Registers every dependency property before any instance exists. Each read-only property gets
    /// its public DependencyProperty from a private key, so only code holding the key, meaning this
    /// class through its Set methods, can write the value.
    /// </summary>
    static DatePicker()
    {
      // These three are stored values with no change callback, so changing them triggers nothing
      // in this class.
      DateTimeMaskModeProperty = DependencyProperty.Register( "DateTimeMaskMode", typeof( DateTimeMaskMode ), typeof( DatePicker ), new UIPropertyMetadata( DateTimeMaskMode.ShortDate ) );
      FormatProviderProperty = DependencyProperty.Register( "FormatProvider", typeof( IFormatProvider ), typeof( DatePicker ), new UIPropertyMetadata( null ) );
      CustomFormatSpecifierProperty = DependencyProperty.Register( "CustomFormatSpecifier", typeof( string ), typeof( DatePicker ), new UIPropertyMetadata( null ) );

      // The key is assigned before the next statement reads its DependencyProperty, so the two
      // statements must stay in this order.
      HasValidationErrorPropertyKey = DependencyProperty.RegisterReadOnly(
      "HasValidationError", typeof( bool ), typeof( DatePicker ),
      new UIPropertyMetadata( false ) );

      HasValidationErrorProperty = DatePicker.HasValidationErrorPropertyKey.DependencyProperty;

      HasParsingErrorPropertyKey = DependencyProperty.RegisterReadOnly(
      "HasParsingError", typeof( bool ), typeof( DatePicker ),
      new UIPropertyMetadata( false ) );

      HasParsingErrorProperty = DatePicker.HasParsingErrorPropertyKey.DependencyProperty;

      IsValueOutOfRangePropertyKey = DependencyProperty.RegisterReadOnly(
      "IsValueOutOfRange", typeof( bool ), typeof( DatePicker ),
      new UIPropertyMetadata( false ) );

      IsValueOutOfRangeProperty = DatePicker.IsValueOutOfRangePropertyKey.DependencyProperty;

      // The default is computed once, when the static constructor runs. Every instance therefore
      // defaults to the date on which the type was first initialized, not to the date of its own
      // creation.
      SelectedDateProperty = DependencyProperty.Register(
        "SelectedDate", typeof( DateTime? ), typeof( DatePicker ),
        new PropertyMetadata( DateTime.Now.Date, new PropertyChangedCallback( OnDateChanged ) ) );

      // A FrameworkPropertyMetadata default, so every instance starts with the string "Today"
      // until the property is set.
      TodayContentProperty = DependencyProperty.Register(
        "TodayContent", typeof( object ), typeof( DatePicker ),
        new FrameworkPropertyMetadata( "Today" ) );

      // Defaults to month 1 and, below, year 1. DisplayedMonthChanged keeps DisplayedMonthName in
      // step, but it fires only on a real change, which is why the constructor calls it once for
      // the default.
      DisplayedMonthProperty = DependencyProperty.Register(
        "DisplayedMonth", typeof( Int32 ), typeof( DatePicker ),
        new PropertyMetadata( DateTime.MinValue.Month, new PropertyChangedCallback( DisplayedMonthChanged ) ) );

      // There is no change callback here, so setting only the year does not rebuild CalendarItems.
      // The display commands call RefreshCalendar themselves.
      DisplayedYearProperty = DependencyProperty.Register(
        "DisplayedYear", typeof( Int32 ), typeof( DatePicker ),
        new PropertyMetadata( DateTime.MinValue.Year ) );

      // The template and template-selector callbacks each throw as soon as both properties hold
      // non-null values. The container-style pair below follows the same rule.
      CalendarItemTemplateProperty = DependencyProperty.Register(
        "CalendarItemTemplate", typeof( DataTemplate ), typeof( DatePicker ),
        new PropertyMetadata( new PropertyChangedCallback( CalendarItemTemplate_Changed ) ) );

      CalendarItemTemplateSelectorProperty = DependencyProperty.Register(
        "CalendarItemTemplateSelector", typeof( DataTemplateSelector ), typeof( DatePicker ),
        new PropertyMetadata( new PropertyChangedCallback( CalendarItemTemplateSelector_Changed ) ) );

      CalendarItemContainerStyleProperty = DependencyProperty.Register(
        "CalendarItemContainerStyle", typeof( Style ), typeof( DatePicker ),
        new PropertyMetadata( new PropertyChangedCallback( CalendarItemContainerStyle_Changed ) ) );

      CalendarItemContainerStyleSelectorProperty = DependencyProperty.Register(
        "CalendarItemContainerStyleSelector", typeof( StyleSelector ), typeof( DatePicker ),
        new PropertyMetadata( new PropertyChangedCallback( CalendarItemContainerStyleSelector_Changed ) ) );

      // When true, RefreshCalendar pads the list with days from the neighbouring months, so it
      // starts on the culture's first day of the week and ends on the day before it.
      CalendarUsePaddingProperty = DependencyProperty.Register(
        "CalendarUsePadding", typeof( bool ), typeof( DatePicker ),
        new PropertyMetadata( false ) );

      // Written only by DisplayedMonthChanged through the private key.
      DisplayedMonthNamePropertyKey = DependencyProperty.RegisterReadOnly(
        "DisplayedMonthName", typeof( string ), typeof( DatePicker ),
        new PropertyMetadata() );

      DisplayedMonthNameProperty = DatePicker.DisplayedMonthNamePropertyKey.DependencyProperty;

      // Turning this on builds the day list and turning it off empties it. The flag also decides
      // whether the display commands can execute.
      UseCalendarDisplayProperty = DependencyProperty.Register(
        "UseCalendarDisplay", typeof( bool ), typeof( DatePicker ),
        new PropertyMetadata( false, new PropertyChangedCallback( UseCalendarDisplayChanged ) ) );

      // Turning this on synchronizes immediately. After that, each SelectedDate change queues a
      // synchronization, provided UseCalendarDisplay is also on.
      SyncCalendarWithSelectedDateProperty = DependencyProperty.Register(
        "SyncCalendarWithSelectedDate", typeof( bool ), typeof( DatePicker ),
        new PropertyMetadata( false, new PropertyChangedCallback( SyncCalendarWithSelectedDateChanged ) ) );

      // Makes the theme style keyed by the DatePicker type apply instead of the base Control
      // style.
      DefaultStyleKeyProperty.OverrideMetadata(
         typeof( DatePicker ),
       new FrameworkPropertyMetadata( typeof( DatePicker ) ) );

      // Gives every instance the automation id "DatePicker" unless it is set otherwise.
      AutomationProperties.AutomationIdProperty.OverrideMetadata( typeof( DatePicker ), new UIPropertyMetadata( "DatePicker" ) );
    }

    /// <summary>
    /// The m_calendarItems field initializer runs before this body, so CalendarItems is already
    /// non-null when its PropertyChanged event is subscribed here.
    /// </summary>
    public DatePicker()
    {
      this.InitializeCommandBindings();

      ( ( INotifyPropertyChanged )CalendarItems ).PropertyChanged += new PropertyChangedEventHandler( CalendarDatePicker_PropertyChanged );

      // Fills DisplayedMonthName from the default month. The callback reads picker.DisplayedMonth
      // rather than the event args, so an empty args object is enough here.
      DisplayedMonthChanged( this, new DependencyPropertyChangedEventArgs() );

      // Runs the unlock only when the control is created inside a designer.
      if( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
      {
        Licenser.Unlock();
      }

      // Loaded attaches and Unloaded detaches the DateTimeTextBox listeners, so a control removed
      // from the tree and added back is hooked up again.
      this.Loaded += new RoutedEventHandler( DatePicker_Loaded );
      this.Unloaded += new RoutedEventHandler( DatePicker_Unloaded );
    }

    /// <summary>
    /// The date commands edit SelectedDate and are always enabled. The display commands only page
    /// the calendar and are enabled only while UseCalendarDisplay is true.
    /// </summary>
    private void InitializeCommandBindings()
    {
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedDay, this.OnChangeDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedMonth, this.OnChangeMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedWeek, this.OnChangeWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedYear, this.OnChangeYear, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectToday, this.OnGoToToday, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextDay, this.OnNextDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextMonth, this.OnNextMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextWeek, this.OnNextWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextYear, this.OnNextYear, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousDay, this.OnPreviousDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousMonth, this.OnPreviousMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousWeek, this.OnPreviousWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousYear, this.OnPreviousYear, this.OnCanExecuteCommand ) );

      // The display commands change DisplayedMonth and DisplayedYear without touching
      // SelectedDate.
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeDisplayedMonth, OnChangeDisplayedMonth, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeDisplayedYear, OnChangeDisplayedYear, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayNextMonth, OnDisplayNextMonth, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayNextYear, OnDisplayNextYear, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayPreviousMonth, OnDisplayPreviousMonth, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayPreviousYear, OnDisplayPreviousYear, OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayToday, OnDisplayToday, OnCanExecuteCalendarCommand ) );
    }

    /// <summary>
    /// The license check is queued on the dispatcher, so it runs after the Loaded handler has
    /// returned.
    /// </summary>
    private void DatePicker_Loaded( object sender, RoutedEventArgs e )
    {
      this.Dispatcher.BeginInvoke( new Action( Licenser.VerifyLicense ) );

      // This runs only when no text box is stored yet. OnApplyTemplate may already have attached
      // one, and Unloaded clears the field, so a later Loaded looks again.
      if( m_storedDateTimeTextBox == null )
      {
        m_storedDateTimeTextBox = DatePickerFocusRoot as DateTimeTextBox;

        if( m_storedDateTimeTextBox != null )
        {
          AddDateTimeTextBoxHandlers();
        }
      }
    }

    /// <summary>
    /// Detaches the listeners and clears the stored text box, which allows the next Loaded to
    /// re-attach.
    /// </summary>
    private void DatePicker_Unloaded( object sender, RoutedEventArgs e )
    {
      this.RemoveDateTimeTextBoxHandlers();
    }

    public DateTimeMaskMode DateTimeMaskMode
    {
      get
      {
        return ( DateTimeMaskMode )GetValue( DateTimeMaskModeProperty );
      }
      set
      {
        SetValue( DateTimeMaskModeProperty, value );
      }
    }

    public IFormatProvider FormatProvider
    {
      get
      {
        return ( IFormatProvider )base.GetValue( DatePicker.FormatProviderProperty );
      }
      set
      {
        base.SetValue( DatePicker.FormatProviderProperty, value );
      }
    }

    public String CustomFormatSpecifier
    {
      get
      {
        return ( string )this.GetValue( DatePicker.CustomFormatSpecifierProperty );
      }
      set
      {
        this.SetValue( DatePicker.CustomFormatSpecifierProperty, value );
      }
    }

    /// <summary>
    /// Mirrors the embedded DateTimeTextBox's HasValidationError. It is refreshed whenever
    /// listeners are attached and on every change after that.
    /// </summary>
    public bool HasValidationError
    {
      get
      {
        return ( bool )this.GetValue( DatePicker.HasValidationErrorProperty );
      }
    }

    internal void SetHasValidationError( bool value )
    {
      this.SetValue( DatePicker.HasValidationErrorPropertyKey, value );
    }

    /// <summary>
    /// The sender is the stored text box, because this handler is registered only through
    /// AddValueChanged on that object.
    /// </summary>
    void DateTimeTextBox_HasValidationErrorChanged( object sender, EventArgs e )
    {
      DateTimeTextBox maskedDateTimeTextbox = ( sender as DateTimeTextBox );
      this.SetHasValidationError( maskedDateTimeTextbox.HasValidationError );
    }

    public bool HasParsingError
    {
      get
      {
        return ( bool )this.GetValue( DatePicker.HasParsingErrorProperty );
      }
    }

    internal void SetHasParsingError( bool value )
    {
      this.SetValue( DatePicker.HasParsingErrorPropertyKey, value );
    }

    void DateTimeTextBox_HasParsingErrorChanged( object sender, EventArgs e )
    {
      DateTimeTextBox maskedDateTimeTextbox = ( sender as DateTimeTextBox );
      this.SetHasParsingError( maskedDateTimeTextbox.HasParsingError );
    }

    public bool IsValueOutOfRange
    {
      get
      {
        return ( bool )this.GetValue( DatePicker.IsValueOutOfRangeProperty );
      }
    }

    internal void SetIsValueOutOfRange( bool value )
    {
      this.SetValue( DatePicker.IsValueOutOfRangePropertyKey, value );
    }

    void DateTimeTextBox_IsValueOutOfRangeChanged( object sender, EventArgs e )
    {
      DateTimeTextBox maskedDateTimeTextbox = ( sender as DateTimeTextBox );
      this.SetIsValueOutOfRange( maskedDateTimeTextbox.IsValueOutOfRange );
    }

    /// <summary>
    /// A null value means no selection. Each date command turns null into January 1 of year 1
    /// before or instead of moving it.
    /// </summary>
    public DateTime? SelectedDate
    {
      get
      {
        return ( DateTime? )GetValue( SelectedDateProperty );
      }
      set
      {
        SetValue( SelectedDateProperty, value );
      }
    }

    /// <summary>
    /// The getter returns null when there is no selection. The setter rejects null and rebuilds the
    /// date with the new year, keeping the month and clamping the day to that month's length.
    /// </summary>
    private int? SelectedYear
    {
      get
      {
        if( SelectedDate != null )
        {
          return SelectedDate.Value.Year;
        }

        return null;
      }
      set
      {
        // Clearing the selection has to go through SelectedDate, not through this helper.
        if( value == null )
          throw new ArgumentNullException( "SelectedYear", "A null year can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? bindedDate;
        if( SelectedDate != null )
        {
          bindedDate = SelectedDate.Value;
        }
        else
        {
          // With no selection, the new year is applied to January 1 of year 1.
          bindedDate = DateTime.MinValue.Date;
        }

        try
        {
          // For example, Feb 29 2024 set to year 2023 gives Math.Min(29, 28) = 28, so the date
          // becomes Feb 28 2023. A year outside DateTime's range throws here, and the exception is
          // swallowed, leaving SelectedDate as it was.
          SelectedDate = new DateTime( value.Value, bindedDate.Value.Month, Math.Min( bindedDate.Value.Day, DateTime.DaysInMonth( value.Value, bindedDate.Value.Month ) ) );
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Same pattern as SelectedYear, but the month changes and the year is kept.
    /// </summary>
    private int? SelectedMonth
    {
      get
      {
        if( SelectedDate != null )
        {
          return SelectedDate.Value.Month;
        }

        return null;
      }
      set
      {
        if( value == null )
          throw new ArgumentNullException( "SelectedMonth", "A null month can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? bindedDate;
        if( SelectedDate != null )
        {
          bindedDate = SelectedDate.Value;
        }
        else
        {
          bindedDate = DateTime.MinValue.Date;
        }

        try
        {
          // For example, Jan 31 set to month 4 gives Math.Min(31, 30) = 30, so the date becomes
          // Apr 30. A month outside 1 to 12 throws in DaysInMonth, and the exception is swallowed,
          // leaving the date unchanged.
          SelectedDate = new DateTime( bindedDate.Value.Year, value.Value, Math.Min( bindedDate.Value.Day, DateTime.DaysInMonth( bindedDate.Value.Year, value.Value ) ) );
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Unlike the year and month helpers, this one does not clamp the day.
    /// </summary>
    private int? SelectedDay
    {
      get
      {
        if( SelectedDate != null )
        {
          return SelectedDate.Value.Day;
        }

        return null;
      }
      set
      {
        if( value == null )
          throw new ArgumentNullException( "SelectedDay", "A null day can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? bindedDate;
        if( SelectedDate != null )
        {
          bindedDate = SelectedDate.Value;
        }
        else
        {
          bindedDate = DateTime.MinValue.Date;
        }

        try
        {
          // A day the month does not have, such as 31 in April, makes the DateTime constructor
          // throw. The exception is swallowed, so SelectedDate keeps its previous value.
          SelectedDate = new DateTime( bindedDate.Value.Year, bindedDate.Value.Month, value.Value );
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Returns a new array on each read. The culture's day names are rotated so the list starts at
    /// its FirstDayOfWeek.
    /// </summary>
    public IEnumerable<String> DayNames
    {
      get
      {
        DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;

        int dayCount = dateTimeFormat.DayNames.Length;
        int firstDay = ( int )dateTimeFormat.FirstDayOfWeek;
        String[] originalDayNames = dateTimeFormat.DayNames;

        String[] result = new String[ dayCount ];

        for( int i = 0; i < dayCount; i++ )
        {
          // With Monday (1) as the first day and 7 names, result[0] is names[1], Monday, and
          // result[6] is names[(1 + 6) % 7] = names[0], Sunday.
          result[ i ] = originalDayNames[ ( firstDay + i ) % dayCount ];
        }

        return result;
      }
    }

    /// <summary>
    /// The same rotation as DayNames, applied to the culture's shortest day names.
    /// </summary>
    public IEnumerable<String> ShortestDayNames
    {
      get
      {
        DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;

        int dayCount = dateTimeFormat.ShortestDayNames.Length;
        int firstDay = ( int )dateTimeFormat.FirstDayOfWeek;
        String[] originalDayNames = dateTimeFormat.ShortestDayNames;

        String[] result = new String[ dayCount ];

        for( int i = 0; i < dayCount; i++ )
        {
          result[ i ] = originalDayNames[ ( firstDay + i ) % dayCount ];
        }

        return result;
      }
    }

    /// <summary>
    /// Computed on every read against the local current date, and false when nothing is selected.
    /// This is a plain property, not a dependency property.
    /// </summary>
    public bool IsSelectedDateToday
    {
      get
      {
        {
          if( this.SelectedDate != null )
          {
            DateTime bindedDate = this.SelectedDate.Value;
            if( bindedDate.Date == DateTime.Now.Date )
              return true;
          }

          return false;
        }
      }
    }

    /// <summary>
    /// Month number of the page that RefreshCalendar builds. Setting it updates DisplayedMonthName
    /// through its change callback.
    /// </summary>
    public Int32 DisplayedMonth
    {
      get
      {
        return ( Int32 )GetValue( DisplayedMonthProperty );
      }
      set
      {
        SetValue( DisplayedMonthProperty, value );
      }
    }

    public string DisplayedMonthName
    {
      get
      {
        return ( string )GetValue( DisplayedMonthNameProperty );
      }
    }

    /// <summary>
    /// Year of the displayed page. Because it has no callback, callers refresh the list themselves
    /// after changing it.
    /// </summary>
    public Int32 DisplayedYear
    {
      get
      {
        return ( Int32 )GetValue( DisplayedYearProperty );
      }
      set
      {
        SetValue( DisplayedYearProperty, value );
      }
    }

    public DataTemplate CalendarItemTemplate
    {
      get
      {
        return ( DataTemplate )GetValue( CalendarItemTemplateProperty );
      }
      set
      {
        SetValue( CalendarItemTemplateProperty, value );
      }
    }

    public DataTemplateSelector CalendarItemTemplateSelector
    {
      get
      {
        return ( DataTemplateSelector )GetValue( CalendarItemTemplateSelectorProperty );
      }
      set
      {
        SetValue( CalendarItemTemplateSelectorProperty, value );
      }
    }

    public Style CalendarItemContainerStyle
    {
      get
      {
        return ( Style )GetValue( CalendarItemContainerStyleProperty );
      }
      set
      {
        SetValue( CalendarItemContainerStyleProperty, value );
      }
    }

    public StyleSelector CalendarItemContainerStyleSelector
    {
      get
      {
        return ( StyleSelector )GetValue( CalendarItemContainerStyleSelectorProperty );
      }
      set
      {
        SetValue( CalendarItemContainerStyleSelectorProperty, value );
      }
    }

    /// <summary>
    /// Internal switch for adjacent-month padding in RefreshCalendar.
    /// </summary>
    internal bool CalendarUsePadding
    {
      get
      {
        return ( bool )GetValue( CalendarUsePaddingProperty );
      }
      set
      {
        SetValue( CalendarUsePaddingProperty, value );
      }
    }

    /// <summary>
    /// A ListCollectionView over an ObservableCollection of CalendarItem. RefreshCalendar and
    /// UseCalendarDisplayChanged cast SourceCollection back to that collection in order to edit it,
    /// so the backing type must stay the same.
    /// </summary>
    public CollectionView CalendarItems
    {
      get
      {
        return m_calendarItems;
      }
    }

    /// <summary>
    /// Internal switch that enables the calendar page and its display commands.
    /// </summary>
    internal bool UseCalendarDisplay
    {
      get
      {
        return ( bool )GetValue( UseCalendarDisplayProperty );
      }
      set
      {
        SetValue( UseCalendarDisplayProperty, value );
      }
    }

    public bool SyncCalendarWithSelectedDate
    {
      get
      {
        return ( bool )GetValue( SyncCalendarWithSelectedDateProperty );
      }
      set
      {
        SetValue( SyncCalendarWithSelectedDateProperty, value );
      }
    }

    public object TodayContent
    {
      get
      {
        return GetValue( TodayContentProperty );
      }
      set
      {
        SetValue( TodayContentProperty, value );
      }
    }

    #region Date Commands Handlers

    /// <summary>
    /// The date commands are never disabled.
    /// </summary>
    void OnCanExecuteCommand( object sender, CanExecuteRoutedEventArgs e )
    {
      e.CanExecute = true;
    }

    /// <summary>
    /// Advances the year and wraps from 9999 to year 1. A null selection is only set to January 1
    /// of year 1, with no step taken.
    /// </summary>
    void OnNextYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedYearValue = this.SelectedYear;
      int yearValue = selectedYearValue.Value + 1;

      if( yearValue > DateTime.MaxValue.Year )
        yearValue = DateTime.MinValue.Year;

      // The setter has already clamped the day by Gregorian month lengths. The checks below clamp
      // the month and day again against the culture's calendar.
      this.SelectedYear = yearValue;

      // The casts of SelectedMonth and SelectedDay below cannot see null, because SelectedDate was
      // non-null on entry and the setters never clear it.
      int monthsInYear = cal.GetMonthsInYear( yearValue );

      int? selectedMonth = this.SelectedMonth;
      if( selectedMonth > monthsInYear && selectedMonth != null )
      {
        this.SelectedMonth = monthsInYear;
      }

      int daysInMonth = cal.GetDaysInMonth( yearValue, ( int )this.SelectedMonth );

      int? selectedDay = this.SelectedDay;
      if( selectedDay > daysInMonth && selectedDay != null )
      {
        this.SelectedDay = daysInMonth;
      }
    }

    /// <summary>
    /// Moves one month forward. At the last month of the year it moves to month 1 of the next year,
    /// wrapping 9999 to 1.
    /// </summary>
    void OnNextMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedMonth = this.SelectedMonth;
      if( ( selectedMonth == cal.GetMonthsInYear( ( int )this.SelectedYear ) ) && selectedMonth != null )
      {
        int yearValue = ( int )( this.SelectedYear + 1 );

        if( yearValue > DateTime.MaxValue.Year )
          yearValue = DateTime.MinValue.Year;

        this.SelectedYear = yearValue;
        // The month setter clamps the day. For example, Jan 31 2023 becomes Feb 28 2023, since
        // Math.Min(31, 28) = 28.
        this.SelectedMonth = 1;
      }
      else
      {
        int? monthValue = this.SelectedMonth + 1;

        this.SelectedMonth = monthValue;
      }

      int daysInMonth = cal.GetDaysInMonth( ( int )this.SelectedYear, ( int )this.SelectedMonth );

      if( this.SelectedDay > daysInMonth )
      {
        this.SelectedDay = daysInMonth;
      }
    }

    /// <summary>
    /// Moves one day forward. On the last day of a month it rolls into the next month through
    /// OnNextMonth.
    /// </summary>
    void OnNextDay( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedDayValue = this.SelectedDay;
      int daysInMonth = cal.GetDaysInMonth( ( int )this.SelectedYear, ( int )this.SelectedMonth );

      if( selectedDayValue == daysInMonth && selectedDayValue != null )
      {
        // Setting the day to 1 first means OnNextMonth starts from the 1st and lands on the 1st of
        // the next month, so Jan 31 becomes Feb 1.
        this.SelectedDay = 1;
        this.OnNextMonth( sender, e );
        return;
      }

      int? dayValue = this.SelectedDay + 1;

      this.SelectedDay = dayValue;
    }

    /// <summary>
    /// Takes one OnNextDay step per culture day name, normally 7. Each step writes SelectedDate,
    /// and with synchronization on each write queues a calendar sync.
    /// </summary>
    void OnNextWeek( object sender, ExecutedRoutedEventArgs e )
    {
      int dayCount = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;

      for( int i = 0; i < dayCount; i++ )
      {
        this.OnNextDay( sender, e );
      }
    }

    /// <summary>
    /// Moves one year back and wraps from year 1 to 9999. The month and day are then clamped to the
    /// culture calendar as in OnNextYear.
    /// </summary>
    void OnPreviousYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedYearValue = this.SelectedYear;
      int yearValue = selectedYearValue.Value - 1;

      if( yearValue < DateTime.MinValue.Year )
        yearValue = DateTime.MaxValue.Year;

      this.SelectedYear = yearValue;

      int monthsInYear = cal.GetMonthsInYear( yearValue );

      int? selectedMonthValue = this.SelectedMonth;
      if( selectedMonthValue > monthsInYear && selectedMonthValue != null )
      {
        this.SelectedMonth = monthsInYear;
      }

      int daysInMonth = cal.GetDaysInMonth( yearValue, ( int )this.SelectedMonth );

      int? selectedDay = this.SelectedDay;
      if( selectedDay > daysInMonth && selectedDay != null )
      {
        this.SelectedDay = daysInMonth;
      }
    }

    /// <summary>
    /// Moves one month back. From month 1 it goes to the last month of the previous year, wrapping
    /// year 1 to 9999. The day is clamped, so Mar 31 2023 becomes Feb 28 2023.
    /// </summary>
    void OnPreviousMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedMonth = this.SelectedMonth;
      if( selectedMonth == 1 && selectedMonth != null )
      {
        int yearValue = ( int )( this.SelectedYear - 1 );

        if( yearValue < DateTime.MinValue.Year )
          yearValue = DateTime.MaxValue.Year;

        this.SelectedYear = yearValue;
        this.SelectedMonth = cal.GetMonthsInYear( ( int )this.SelectedYear );
      }
      else
      {
        int? monthValue = this.SelectedMonth - 1;

        this.SelectedMonth = monthValue;
      }


      int daysInMonth = cal.GetDaysInMonth( ( int )this.SelectedYear, ( int )this.SelectedMonth );

      int? selectedDay = this.SelectedDay;
      if( selectedDay > daysInMonth && selectedDay != null )
      {
        this.SelectedDay = daysInMonth;
      }
    }

    /// <summary>
    /// Moves one day back. On the 1st it steps to the previous month and then jumps to that month's
    /// last day.
    /// </summary>
    void OnPreviousDay( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
        return;
      }

      int? selectedDayValue = this.SelectedDay;
      if( selectedDayValue == 1 && selectedDayValue != null )
      {
        // The day is still 1 here, which exists in every month, so the month step needs no day
        // clamp. For example, Mar 1 2024 becomes Feb 1 2024 and then Feb 29 2024.
        this.OnPreviousMonth( sender, e );

        this.SelectedDay = cal.GetDaysInMonth( ( int )this.SelectedYear, ( int )this.SelectedMonth );

        return;
      }

      int? dayValue = this.SelectedDay - 1;


      this.SelectedDay = dayValue;
    }

    /// <summary>
    /// Takes one OnPreviousDay step per culture day name.
    /// </summary>
    void OnPreviousWeek( object sender, ExecutedRoutedEventArgs e )
    {
      int dayCount = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;

      for( int i = 0; i < dayCount; i++ )
      {
        this.OnPreviousDay( sender, e );
      }
    }

    /// <summary>
    /// Sets the year from the command parameter, which must be a boxed int or the unboxing cast
    /// throws. GetMonthsInYear runs before SelectedDate is touched, so a year the culture calendar
    /// rejects throws with nothing changed.
    /// </summary>
    void OnChangeYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int yearValue = ( int )e.Parameter;

      int monthsInYear = cal.GetMonthsInYear( yearValue );

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
      }

      this.SelectedYear = yearValue;

      int? selectedMonth = this.SelectedMonth;

      // The day is re-checked only when the month had to be clamped, because the year setter
      // already clamped the day for an unchanged month.
      if( selectedMonth > monthsInYear && selectedMonth != null )
      {
        this.SelectedMonth = monthsInYear;

        int daysInMonth = cal.GetDaysInMonth( yearValue, monthsInYear );

        int? selectedDay = this.SelectedDay;

        if( selectedDay > daysInMonth && selectedDay != null )
        {
          this.SelectedDay = daysInMonth;
        }
      }
    }

    /// <summary>
    /// Sets the month from an int parameter, starting from January 1 of year 1 when nothing is
    /// selected. The day is then clamped to the culture calendar's month length.
    /// </summary>
    void OnChangeMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int monthValue = ( int )e.Parameter;
      int daysInMonth;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
      }

      this.SelectedMonth = monthValue;

      daysInMonth = cal.GetDaysInMonth( ( int )this.SelectedYear, monthValue );

      int? selectedDay = this.SelectedDay;
      if( selectedDay > daysInMonth && selectedDay != null )
      {
        this.SelectedDay = daysInMonth;
      }
    }

    /// <summary>
    /// Sets the day from an int parameter. A day the current month lacks leaves the date unchanged,
    /// because the SelectedDay setter swallows the failure.
    /// </summary>
    void OnChangeDay( object sender, ExecutedRoutedEventArgs e )
    {
      int dayValue = ( int )e.Parameter;

      if( !this.SelectedDate.HasValue )
      {
        this.SelectedDate = DateTime.MinValue.Date;
      }
      this.SelectedDay = dayValue;
    }

    /// <summary>
    /// Jumps to the requested week number of the current year and keeps the weekday. The difference
    /// in weeks is multiplied by the number of day names.
    /// </summary>
    void OnChangeWeek( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int dayCount = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;

      if( this.SelectedDate == null )
      {
        this.SelectedDate = DateTime.MinValue.Date;
      }

      int currentWeekOfYear = cal.GetWeekOfYear( this.SelectedDate.Value, CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek );

      int requestedWeekOfYear = ( int )e.Parameter;

      // For example, if the date is in week 10 and week 12 is requested, (12 - 10) * 7 = 14 days
      // are added. A lower week number gives a negative offset.
      int weekDifference = ( requestedWeekOfYear - currentWeekOfYear ) * dayCount;

      this.SelectedDate = cal.AddDays( this.SelectedDate.Value, weekDifference );
    }

    /// <summary>
    /// Uses DateTime.Today, so the selection is set to midnight of the local current date.
    /// </summary>
    void OnGoToToday( object sender, ExecutedRoutedEventArgs e )
    {
      this.SelectedDate = DateTime.Today;
    }

    void OnCanExecuteCalendarCommand( object sender, CanExecuteRoutedEventArgs e )
    {
      if( UseCalendarDisplay )
      {
        e.CanExecute = true;
      }
      else
      {
        e.CanExecute = false;
      }
    }

    /// <summary>
    /// Pages one year forward, wrapping 9999 to 1. It clamps DisplayedMonth to that year's months
    /// and rebuilds the day list.
    /// </summary>
    void OnDisplayNextYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int yearValue = this.DisplayedYear + 1;

      if( yearValue > DateTime.MaxValue.Year )
        yearValue = DateTime.MinValue.Year;

      this.DisplayedYear = yearValue;

      int monthsInYear = cal.GetMonthsInYear( yearValue );

      if( this.DisplayedMonth > monthsInYear )
      {
        this.DisplayedMonth = monthsInYear;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// Pages one month forward. From the last month it moves to month 1 of the next year, so
    /// December 2023 is followed by January 2024.
    /// </summary>
    void OnDisplayNextMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.DisplayedMonth == cal.GetMonthsInYear( this.DisplayedYear ) )
      {
        int yearValue = this.DisplayedYear + 1;

        if( yearValue > DateTime.MaxValue.Year )
          yearValue = DateTime.MinValue.Year;

        this.DisplayedYear = yearValue;
        this.DisplayedMonth = 1;
      }
      else
      {
        this.DisplayedMonth = this.DisplayedMonth + 1;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// Pages one year back, wrapping year 1 to 9999, and clamps the month the same way as
    /// OnDisplayNextYear.
    /// </summary>
    void OnDisplayPreviousYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int yearValue = this.DisplayedYear - 1;

      if( yearValue < DateTime.MinValue.Year )
        yearValue = DateTime.MaxValue.Year;

      this.DisplayedYear = yearValue;

      int monthsInYear = cal.GetMonthsInYear( yearValue );

      if( this.DisplayedMonth > monthsInYear )
      {
        this.DisplayedMonth = monthsInYear;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// Pages one month back. From month 1 it moves to the last month of the previous year.
    /// </summary>
    void OnDisplayPreviousMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.DisplayedMonth == 1 )
      {
        int yearValue = this.DisplayedYear - 1;

        if( yearValue < DateTime.MinValue.Year )
          yearValue = DateTime.MaxValue.Year;

        this.DisplayedYear = yearValue;
        this.DisplayedMonth = cal.GetMonthsInYear( this.DisplayedYear );
      }
      else
      {
        this.DisplayedMonth = this.DisplayedMonth - 1;
      }

      RefreshCalendar();

    }

    /// <summary>
    /// Sets the displayed year from an int parameter without a range check, clamps the month, and
    /// rebuilds.
    /// </summary>
    void OnChangeDisplayedYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int yearValue = ( int )e.Parameter;

      this.DisplayedYear = yearValue;

      int monthsInYear = cal.GetMonthsInYear( yearValue );

      if( this.DisplayedMonth > monthsInYear )
      {
        this.DisplayedMonth = monthsInYear;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// A month outside 1 to the year's month count is ignored, but the list is rebuilt either way.
    /// </summary>
    void OnChangeDisplayedMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int monthValue = ( int )e.Parameter;

      if( monthValue <= cal.GetMonthsInYear( this.DisplayedYear ) && monthValue > 0 )
      {
        this.DisplayedMonth = monthValue;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// Pages the calendar to the current month without changing SelectedDate.
    /// </summary>
    void OnDisplayToday( object sender, ExecutedRoutedEventArgs e )
    {
      DateTime today = DateTime.Now;

      this.DisplayedMonth = today.Month;
      this.DisplayedYear = today.Year;

      RefreshCalendar();
    }

    /// <summary>
    /// Synchronizes only when both flags are on. The call is queued at Normal priority, so it runs
    /// after the current property change has finished instead of inside it.
    /// </summary>
    private static void OnDateChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      DatePicker picker = ( DatePicker )d;

      if( picker.UseCalendarDisplay && picker.SyncCalendarWithSelectedDate )
      {
        picker.Dispatcher.BeginInvoke( DispatcherPriority.Normal, new GenericHandler( picker.SynchronizeCalendar ) );
      }
    }

    /// <summary>
    /// A change callback runs after the new value is stored, so this throws from the setter when
    /// the selector is already non-null.
    /// </summary>
    private static void CalendarItemTemplate_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemTemplateProperty, DatePicker.CalendarItemTemplateSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemTemplate and the CalendarItemTemplateSelector properties." );
    }

    private static void CalendarItemTemplateSelector_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemTemplateProperty, DatePicker.CalendarItemTemplateSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemTemplate and the CalendarItemTemplateSelector properties." );
    }

    private static void CalendarItemContainerStyle_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemContainerStyleProperty, DatePicker.CalendarItemContainerStyleSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemContainerStyle and the CalendarItemContainerStyleSelector properties." );
    }

    private static void CalendarItemContainerStyleSelector_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemContainerStyleProperty, DatePicker.CalendarItemContainerStyleSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemContainerStyle and the CalendarItemContainerStyleSelector properties." );
    }

    /// <summary>
    /// Looks up the culture's month name for the current DisplayedMonth and stores it through the
    /// private key.
    /// </summary>
    private static void DisplayedMonthChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      DatePicker picker = ( DatePicker )sender;

      String monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName( picker.DisplayedMonth );

      picker.SetValue( DatePicker.DisplayedMonthNamePropertyKey, monthName );
    }

    /// <summary>
    /// Synchronizes immediately when turned on and does nothing when turned off. This call does not
    /// check UseCalendarDisplay.
    /// </summary>
    private static void SyncCalendarWithSelectedDateChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      DatePicker picker = ( DatePicker )sender;

      if( picker.SyncCalendarWithSelectedDate )
      {
        picker.SynchronizeCalendar();
      }
    }

    /// <summary>
    /// On, it builds the page for the current DisplayedMonth and DisplayedYear. Off, it empties the
    /// backing collection.
    /// </summary>
    private static void UseCalendarDisplayChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      DatePicker picker = ( DatePicker )sender;

      if( picker.UseCalendarDisplay )
      {
        picker.RefreshCalendar();
      }
      else
      {
        ObservableCollection<CalendarItem> calendarItems = ( ObservableCollection<CalendarItem> )picker.CalendarItems.SourceCollection;
        calendarItems.Clear();
      }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Keeps the picker itself from holding keyboard focus by passing focus on to the inner focus
    /// root.
    /// </summary>
    protected override void OnPreviewGotKeyboardFocus( KeyboardFocusChangedEventArgs e )
    {
      base.OnPreviewGotKeyboardFocus( e );

      if( e.Handled )
        return;

      // Only focus aimed at the picker itself is redirected. Focus arriving at inner elements
      // passes through untouched.
      if( e.OriginalSource == this )
      {
        // Move the focus to the embedded DateTimeTextBox instead
        // of letting the focus on the DatePicker

        if( this.IsKeyboardFocusWithin )
        {
          // If the DatePicker has the focus, remove it
          e.Handled = true;
          // Focus is already inside, so focus arriving at the picker is treated as moving
          // backwards and is sent to the previous element.
          this.MoveFocus( new TraversalRequest( FocusNavigationDirection.Previous ) );
          return;
        }

        // Set the focus on the DateTimeTextBox in the DatePicker
        FrameworkElement focusRoot = this.DatePickerFocusRoot;
        // If the template has no focus root yet, the event is left unhandled and the picker keeps
        // focus.
        if( focusRoot != null )
        {
          e.Handled = true;
          focusRoot.Focus();
        }
      }
    }

    protected override void OnGotFocus( RoutedEventArgs e )
    {
      base.OnGotFocus( e );

      // Reports the picker as the source of GotFocus to handlers further up the route.
      e.Source = this;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Searches the visual tree on every read. It returns null until the template has produced the
    /// children.
    /// </summary>
    internal FrameworkElement DatePickerFocusRoot
    {
      get
      {
        return this.GetDatePickerFocusRoot( this );
      }
    }

    /// <summary>
    /// A depth-first, pre-order search that returns the first FrameworkElement named
    /// PART_DatePickerFocusRoot. Children that are not FrameworkElements are neither matched nor
    /// searched below.
    /// </summary>
    private FrameworkElement GetDatePickerFocusRoot( FrameworkElement frameworkElement )
    {
      int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount( frameworkElement );

      for( int i = 0; i < childrenCount; i++ )
      {
        DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild( frameworkElement, i );

        FrameworkElement fe = child as FrameworkElement;
        if( fe != null )
        {
          if( fe.Name == "PART_DatePickerFocusRoot" )
            return fe;
          else
          {
            FrameworkElement focusRoot = this.GetDatePickerFocusRoot( fe );

            if( focusRoot != null )
              return focusRoot;
          }
        }
      }

      return null;
    }

    #endregion

    #region Overridden projected members

    /// <summary>
    /// Detaches from the previous text box before looking up the new template part, so a template
    /// swap never leaves listeners on the old box.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      this.RemoveDateTimeTextBoxHandlers();

      m_storedDateTimeTextBox = this.DatePickerFocusRoot as DateTimeTextBox;

      if( m_storedDateTimeTextBox != null )
      {
        AddDateTimeTextBoxHandlers();
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Reacts to the view's CurrentItem changes and copies a new non-null item's date into
    /// SelectedDate.
    /// </summary>
    private void CalendarDatePicker_PropertyChanged( Object sender, PropertyChangedEventArgs e )
    {
      try
      {
        if( e.PropertyName == "CurrentItem" )
        {
          CalendarItem newItem = ( CalendarItem )CalendarItems.CurrentItem;

          // Only change the selected date if there is an actual change in the
          // CurrentItem.  This prevents an infinite loop that would occur every time
          // the selected date was changed by a source other than the list.
          if( !m_inhibitSelectedItemChange && newItem != null )
          {
            SelectedDate = newItem.Date;
          }
        }
      }
      catch( Exception )
      {
        throw;
      }
    }

    /// <summary>
    /// Returns true only when both values are non-null and neither is UnsetValue.
    /// </summary>
    private static bool AreBothDPDefined( DependencyObject d, DependencyProperty first, DependencyProperty second )
    {
      Object firstValue = d.GetValue( first );
      bool firstExpected = true;

      Object secondValue = d.GetValue( second );
      bool secondExpected = true;

      if( ( firstValue == DependencyProperty.UnsetValue ) || ( firstValue == null ) )
        firstExpected = false;

      if( ( secondValue == DependencyProperty.UnsetValue ) || ( secondValue == null ) )
        secondExpected = false;

      bool response = false;

      if( firstExpected && secondExpected )
        response = true;

      return response;
    }

    // Update the calendar drop down list of days based on the month & 
    // year values.  Also, try to maintain the selection.
    private void RefreshCalendar()
    {
      // While set, current-item changes caused by clearing and refilling the list are not copied
      // into SelectedDate.
      m_inhibitSelectedItemChange = true;

      ObservableCollection<CalendarItem> calendarItems = ( ObservableCollection<CalendarItem> )CalendarItems.SourceCollection;
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      // Remove all the old items and add all new items
      calendarItems.Clear();

      DateTime firstDay = new DateTime( this.DisplayedYear, this.DisplayedMonth, 1 );
      DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
      DayOfWeek firstDayOfMonth = cal.GetDayOfWeek( firstDay );
      // This counts the days from the start of the week to the 1st. With Sunday (0) first and the
      // 1st on a Wednesday (3), the count is 3. With Monday (1) first and the 1st on a Sunday (0),
      // it is -1 + 7 = 6.
      int daysToSubtract = ( int )firstDayOfMonth - ( int )firstDayOfWeek;
      if( daysToSubtract < 0 )
      {
        daysToSubtract += 7;
      }

      // Moves back to the first day of the week that contains the 1st, which becomes the first
      // padding item.
      firstDay = GetDateWithDayOffset( firstDay, -daysToSubtract );

      if( this.CalendarUsePadding )
      {
        for( int i = 0; i < daysToSubtract; i++ )
        {
          CalendarItem item = GenerateCalendarItem( firstDay, true );

          calendarItems.Add( item );

          // Stops advancing at DateTime's last day so that AddDays never goes past its range.
          if( firstDay != DateTime.MaxValue.Date )
            firstDay = cal.AddDays( firstDay, 1 );
        }
      }

      int daysInMonth = cal.GetDaysInMonth( this.DisplayedYear, this.DisplayedMonth );

      // The month's own days are always added, whatever the padding setting is.
      for( int i = 1; i <= daysInMonth; i++ )
      {
        DateTime tempDate = new DateTime( this.DisplayedYear, this.DisplayedMonth, i );
        CalendarItem item;

        item = GenerateCalendarItem( tempDate, false );

        calendarItems.Add( item );
      }

      DateTime lastDay = new DateTime( this.DisplayedYear, this.DisplayedMonth, daysInMonth );
      DayOfWeek lastDayOfMonth = cal.GetDayOfWeek( lastDay );
      // The week's last day is the day before the first day. With Sunday (0) first, it is (0 + 6)
      // % 7 = 6, Saturday. If the month then ends on a Tuesday (2), four trailing items follow,
      // Wednesday through Saturday.
      DayOfWeek lastDayOfWeek = ( DayOfWeek )( ( ( ( int )firstDayOfWeek ) + 6 ) % 7 );
      daysToSubtract = ( int )lastDayOfWeek - ( int )lastDayOfMonth;
      if( daysToSubtract < 0 )
      {
        daysToSubtract += 7;
      }

      // The trailing padding starts on the day after the month's last day.
      lastDay = GetDateWithDayOffset( lastDay, 1 );

      if( this.CalendarUsePadding )
      {
        for( int i = 0; i < daysToSubtract; i++ )
        {
          CalendarItem item = GenerateCalendarItem( lastDay, true );

          calendarItems.Add( item );

          if( firstDay != DateTime.MaxValue.Date )
            lastDay = cal.AddDays( lastDay, 1 );
        }
      }

      // Cleared here, and then ChangeSelectedItem sets and clears the flag again around its own
      // moves.
      m_inhibitSelectedItemChange = false;

      ChangeSelectedItem();
    }

    /// <summary>
    /// Wraps the CalendarItem constructor. The padding flag marks days from an adjacent month.
    /// </summary>
    private static CalendarItem GenerateCalendarItem( DateTime _date, bool padding )
    {
      return new CalendarItem( _date, padding );
    }

    /// <summary>
    /// Select the new item in the CalendarItems collection, changing the 
    /// highlighted item to the right one and possibly clearing out any prior
    /// selection if set to null (Nothing in Visual Basic).
    /// </summary>
    private void ChangeSelectedItem()
    {
      // Moves the view's current item to the entry for SelectedDate without writing anything back
      // into SelectedDate.
      m_inhibitSelectedItemChange = true;

      DateTime? selectedDate = this.SelectedDate;

      if( !selectedDate.HasValue )
      {
        CalendarItems.MoveCurrentTo( null );
        // With no selection, the current item is cleared and the search compares against January 1
        // of year 1, so only a page showing that day gets a current item.
        selectedDate = DateTime.MinValue.Date;
      }

      // Try to find the matching item to select
      foreach( CalendarItem item in CalendarItems.SourceCollection )
      {
        if( item.Date == selectedDate.Value.Date )
        {
          CalendarItems.MoveCurrentTo( item );
        }
      }

      m_inhibitSelectedItemChange = false;
    }

    /// <summary>
    /// Pages the calendar to the month of SelectedDate, or of today when nothing is selected. It
    /// rebuilds only if the page actually changed and otherwise just moves the current item.
    /// </summary>
    private void SynchronizeCalendar()
    {
      bool requireRefresh = false;

      DateTime? selectedDate = this.SelectedDate;

      if( selectedDate == null )
      {
        selectedDate = DateTime.Now.Date;
      }

      if( selectedDate.Value.Year != this.DisplayedYear )
      {
        this.DisplayedYear = selectedDate.Value.Year;
        requireRefresh = true;
      }

      if( selectedDate.Value.Month != this.DisplayedMonth )
      {
        this.DisplayedMonth = selectedDate.Value.Month;
        requireRefresh = true;
      }

      if( requireRefresh )
      {
        RefreshCalendar();
      }
      else
      {
        ChangeSelectedItem();
      }
    }

    /// <summary>
    /// Offsets a date by a number of days that must land inside the same month or an adjacent one,
    /// wrapping the year at DateTime's bounds. RefreshCalendar passes offsets from 0 to -6 and +1.
    /// </summary>
    private static DateTime GetDateWithDayOffset( DateTime startDate, int numDay )
    {
      DateTime answer;
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int daysInMonth = cal.GetDaysInMonth( startDate.Year, startDate.Month );
      int newDay = startDate.Day + numDay;
      int monthOffset;
      int yearValue;
      int monthValue;

      // Forward case, for example Jan 31 plus 1: newDay is 32, which is more than 31, so
      // remainingDays is 1 and the result is Feb 1.
      if( newDay > daysInMonth )
      {
        int remainingDays = newDay - daysInMonth;
        monthOffset = 1;

        monthValue = startDate.Month + monthOffset;
        yearValue = startDate.Year;
        if( monthValue > cal.GetMonthsInYear( yearValue ) )
        {
          monthValue = 1;
          yearValue++;

          if( yearValue > DateTime.MaxValue.Year )
            yearValue = DateTime.MinValue.Year;
        }

        answer = new DateTime( yearValue, monthValue, remainingDays );
      }
      else if( newDay < 1 )
      {
        monthOffset = -1;

        monthValue = startDate.Month + monthOffset;
        yearValue = startDate.Year;

        if( monthValue < 1 )
        {
          yearValue--;

          if( yearValue < DateTime.MinValue.Year )
            yearValue = DateTime.MaxValue.Year;
          monthValue = cal.GetMonthsInYear( yearValue );
        }

        // Subtract the newDay since this is negative
        daysInMonth = cal.GetDaysInMonth( yearValue, monthValue );
        int day = daysInMonth + newDay;

        answer = new DateTime( yearValue, monthValue, day );
      }
      else
      {
        // Inside the month, including an offset of 0, ordinary AddDays is used.
        answer = startDate.AddDays( numDay );
      }

      return answer;
    }

    /// <summary>
    /// Copies the text box's current flags first, so the read-only mirrors are right before the
    /// first change event. It then subscribes one listener per flag.
    /// </summary>
    private void AddDateTimeTextBoxHandlers()
    {
      if( m_storedDateTimeTextBox != null )
      {
        DependencyPropertyDescriptor hasParsingErrorDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.HasParsingErrorProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor isValueOutOfRangeDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.IsValueOutOfRangeProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor hasValidationErrorDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.HasValidationErrorProperty, typeof( DateTimeTextBox ) );

        SetHasParsingError( m_storedDateTimeTextBox.HasParsingError );
        SetIsValueOutOfRange( m_storedDateTimeTextBox.IsValueOutOfRange );
        SetHasValidationError( m_storedDateTimeTextBox.HasValidationError );

        // Each subscription stays on the text box until RemoveDateTimeTextBoxHandlers removes it
        // with the same handler.
        hasParsingErrorDescriptor.AddValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_HasParsingErrorChanged );
        isValueOutOfRangeDescriptor.AddValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_IsValueOutOfRangeChanged );
        hasValidationErrorDescriptor.AddValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_HasValidationErrorChanged );
      }
    }

    /// <summary>
    /// Unsubscribes all three listeners and clears the stored box. A null stored box makes this a
    /// no-op.
    /// </summary>
    private void RemoveDateTimeTextBoxHandlers()
    {
      if( m_storedDateTimeTextBox != null )
      {
        DependencyPropertyDescriptor hasParsingErrorDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.HasParsingErrorProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor isValueOutOfRangeDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.IsValueOutOfRangeProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor hasValidationErrorDescriptor = DependencyPropertyDescriptor.FromProperty( DateTimeTextBox.HasValidationErrorProperty, typeof( DateTimeTextBox ) );

        hasParsingErrorDescriptor.RemoveValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_HasParsingErrorChanged );
        isValueOutOfRangeDescriptor.RemoveValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_IsValueOutOfRangeChanged );
        hasValidationErrorDescriptor.RemoveValueChanged( m_storedDateTimeTextBox, this.DateTimeTextBox_HasValidationErrorChanged );

        m_storedDateTimeTextBox = null;
      }
    }

    #endregion

    #region Delegates
    /// <summary>
    /// A parameterless delegate, so SynchronizeCalendar can be passed to Dispatcher.BeginInvoke.
    /// </summary>
    private delegate void GenericHandler();
    #endregion

    #region Private Fields

    /// <summary>
    /// True while this class itself moves the view's current item. The CurrentItem handler checks
    /// it to avoid feeding the move back into SelectedDate.
    /// </summary>
    private bool m_inhibitSelectedItemChange;
    /// <summary>
    /// Backs CalendarItems. It is created with the instance and is never replaced.
    /// </summary>
    private ListCollectionView m_calendarItems = new ListCollectionView( new ObservableCollection<CalendarItem>() );
    /// <summary>
    /// The text box whose flag listeners are currently attached, or null when none are.
    /// </summary>
    private DateTimeTextBox m_storedDateTimeTextBox;
    #endregion

    #region DP Declarations

    /// <summary>
    /// Assigned once in the static constructor.
    /// </summary>
    public static readonly DependencyProperty DateTimeMaskModeProperty;
    public static readonly DependencyProperty FormatProviderProperty;
    public static readonly DependencyProperty CustomFormatSpecifierProperty;

    /// <summary>
    /// The keys stay private, so outside code can read these flags but never set them.
    /// </summary>
    private static readonly DependencyPropertyKey HasValidationErrorPropertyKey;
    public static readonly DependencyProperty HasValidationErrorProperty;

    private static readonly DependencyPropertyKey HasParsingErrorPropertyKey;
    public static readonly DependencyProperty HasParsingErrorProperty;

    private static readonly DependencyPropertyKey IsValueOutOfRangePropertyKey;
    public static readonly DependencyProperty IsValueOutOfRangeProperty;

    public static readonly DependencyProperty SelectedDateProperty;
    public static readonly DependencyProperty TodayContentProperty;

    public static readonly DependencyProperty DisplayedMonthProperty;
    public static readonly DependencyProperty DisplayedYearProperty;

    public static readonly DependencyProperty CalendarItemTemplateProperty;
    public static readonly DependencyProperty CalendarItemTemplateSelectorProperty;
    public static readonly DependencyProperty CalendarItemContainerStyleProperty;
    public static readonly DependencyProperty CalendarItemContainerStyleSelectorProperty;
    internal static readonly DependencyProperty CalendarUsePaddingProperty;

    private static readonly DependencyPropertyKey DisplayedMonthNamePropertyKey;
    public static readonly DependencyProperty DisplayedMonthNameProperty;

    internal static readonly DependencyProperty UseCalendarDisplayProperty;
    public static readonly DependencyProperty SyncCalendarWithSelectedDateProperty;
    #endregion

  }
}
