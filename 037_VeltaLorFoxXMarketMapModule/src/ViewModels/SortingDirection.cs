/*
 * Defines the sort-direction options as a single shared list of two entries, ascending then
 * descending, built once when the type is first used. Each entry carries Arabic and English names
 * read from the module's resources under the keys "Ascending" and "Descending", plus the matching
 * ListSortDirection. The entry's ID is the enum name, so it stays the same whatever language the
 * names are in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure;
namespace VeltaLor.FoxX.MarketMapModule.ViewModels
{
    public class SortingDirection : BaseModel
    {
        /// <summary>
        /// Public static field: any caller can add to or replace this list, and the change is seen
        /// everywhere.
        /// </summary>
        public static List<SortingDirection> SortingDirections;

        /// <summary>
        /// Runs once, before the list is first read, so the localization service must already be
        /// available; if a lookup throws, the type becomes unusable because of a
        /// TypeInitializationException.
        /// </summary>
        static SortingDirection()
        {
            SortingDirections = new List<SortingDirection>();

            SortingDirections.Add(new SortingDirection()
            {
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "Ascending", System.Globalization.CultureInfo.GetCultureInfo("ar")),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "Ascending", System.Globalization.CultureInfo.GetCultureInfo("en")),
                SortDirection = ListSortDirection.Ascending
            });

            SortingDirections.Add(new SortingDirection()
            {
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "Descending", System.Globalization.CultureInfo.GetCultureInfo("ar")),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "Descending", System.Globalization.CultureInfo.GetCultureInfo("en")),
                SortDirection = ListSortDirection.Descending
            });
        }

        public ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// This gives "Ascending" or "Descending" whatever the display language.
        /// </summary>
        public override string ID => SortDirection.ToString();
    }
}
