/*
 * Declares shared routed commands for a date picker: selecting the next or previous year, month,
 * week or day, changing the selected year, month, week or day, selecting today, and the matching
 * display commands for year, month and today. The commands carry no handlers or input gestures; a
 * control gives them behavior through its CommandBindings, and anything that executes them must
 * use these same static instances, since bindings match commands by instance.
 */
using System.Windows.Input;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// Static readonly fields give one command object per action for the life of the application;
  /// executing one with no binding on the route does nothing.
  /// </summary>
  public static class DatePickerCommands
  {
    /// <summary>
    /// Each name follows the pattern "DatePickerCommands." plus the field name, and the owner type
    /// is this class.
    /// </summary>
    public static readonly RoutedCommand SelectNextYear = new RoutedCommand( "DatePickerCommands.SelectNextYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextMonth = new RoutedCommand( "DatePickerCommands.SelectNextMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextDay = new RoutedCommand( "DatePickerCommands.SelectNextDay", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousYear = new RoutedCommand( "DatePickerCommands.SelectPreviousYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousMonth = new RoutedCommand( "DatePickerCommands.SelectPreviousMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousDay = new RoutedCommand( "DatePickerCommands.SelectPreviousDay", typeof( DatePickerCommands ) );
    /// <summary>
    /// The Change commands are declared beside the Select ones; any parameter they take is
    /// interpreted by the handler bound to them, not here.
    /// </summary>
    public static readonly RoutedCommand ChangeSelectedYear = new RoutedCommand( "DatePickerCommands.ChangeSelectedYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedMonth = new RoutedCommand( "DatePickerCommands.ChangeSelectedMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedDay = new RoutedCommand( "DatePickerCommands.ChangeSelectedDay", typeof( DatePickerCommands ) );
    /// <summary>
    /// The week commands come after the day ones but follow the same naming pattern.
    /// </summary>
    public static readonly RoutedCommand SelectNextWeek = new RoutedCommand( "DatePickerCommands.SelectNextWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousWeek = new RoutedCommand( "DatePickerCommands.SelectPreviousWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedWeek = new RoutedCommand( "DatePickerCommands.ChangeSelectedWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectToday = new RoutedCommand( "DatePickerCommands.SelectToday", typeof( DatePickerCommands ) );
    /// <summary>
    /// The Display commands are named with a "CalendarDatePickerCommands." prefix while still owned
    /// by DatePickerCommands, so code that matches commands by Name must use that prefix.
    /// </summary>
    public static readonly RoutedCommand DisplayNextYear = new RoutedCommand( "CalendarDatePickerCommands.DisplayNextYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayNextMonth = new RoutedCommand( "CalendarDatePickerCommands.DisplayNextMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayPreviousYear = new RoutedCommand( "CalendarDatePickerCommands.DisplayPreviousYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayPreviousMonth = new RoutedCommand( "CalendarDatePickerCommands.DisplayPreviousMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeDisplayedYear = new RoutedCommand( "CalendarDatePickerCommands.ChangeDisplayedYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeDisplayedMonth = new RoutedCommand( "CalendarDatePickerCommands.ChangeDisplayedMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayToday = new RoutedCommand( "CalendarDatePickerCommands.DisplayToday", typeof( DatePickerCommands ) );
  }
}
