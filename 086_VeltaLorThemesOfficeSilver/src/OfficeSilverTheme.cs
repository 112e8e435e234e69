/*
 * Supplies a silver theme for the application. ConstructVeltaLorTheme builds a descriptor with a
 * key and Arabic and English names, and ApplyVeltaLorTheme sets the Infragistics theme name. The
 * other overrides each merge one family's silver resources (global, Xceed grid, ribbon, dock
 * manager, tiles, editors, primitives) into Application.Current.Resources. Each override has its
 * own try/catch and sends failures to the "Shell Exception Policy", so a failure in one family
 * does not stop the others.
 */
using Infragistics.Windows.Themes;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Windows;
using VeltaLor.Infrastructure.Theming.Exceptions;
using VeltaLor.Infrastructure.Theming.Models;
using Xceed.Wpf.DataGrid.ThemePack;
using Xceed.Wpf.Themes;
using Xceed.Wpf.Themes.Office2007;
using System.Globalization;
using VeltaLor.Infrastructure;

namespace VeltaLor.Themes.OfficeSilver
{
    public sealed class OfficeSilverTheme : VeltaLorTheme
    {
        #region Constructors

        #endregion

        #region Constants
        /// <summary>
        /// Stored as ThemeKey on the descriptor built by ConstructVeltaLorTheme.
        /// </summary>
        private const string Key = "OfficeSilver";
        /// <summary>
        /// Pack URI to a XAML dictionary inside this assembly. If the assembly or the path is
        /// missing, loading throws, and the global catch handles it.
        /// </summary>
        private const string ResourceDictionaryPath = "pack://application:,,,/VeltaLor.Themes.OfficeSilver;component/ThemeResourceDictionary/OfficeSilverTheme_ResourceDictionary.xaml";

        /// <summary>
        /// Base name and entry key for the display name. Both lookups in ConstructVeltaLorTheme use
        /// the same pair and differ only in culture.
        /// </summary>
        private const string ResxKey = "VeltaLor.Themes.OfficeSilver.Properties.Resources";
        private const string SilverNameKey = "officesilver";

        #endregion

        #region Public Methods

        public override void ApplyVeltaLorTheme()
        {
            // The base behaviour runs first, and only then is the Infragistics-wide theme switched
            // to its silver name.
            base.ApplyVeltaLorTheme();
            ThemeManager.CurrentTheme = "Office2k7Silver";
        }

        public override FoxXTheme ConstructVeltaLorTheme()
        {
            FoxXTheme model = new FoxXTheme { ThemeKey = Key };            
            // Looks up the same entry under the "ar" culture and then under "en", so the two names
            // always come from one resource key.
            model.ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResxKey, SilverNameKey, CultureInfo.GetCultureInfo("ar"));
            model.EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResxKey, SilverNameKey, CultureInfo.GetCultureInfo("en"));
            return model;
        }

        #endregion

        #region ApplyCommonThemes
        public override void ApplyVeltaLorThemeGlobal()
        {
            try
            {

                var officeTheme = new Office2007SilverResourceDictionary();

                officeTheme.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";
                // Added before the local dictionary on purpose: WPF searches merged dictionaries
                // from the last one added, so entries in the local XAML below override matching
                // Xceed entries.
                Application.Current.Resources.MergedDictionaries.Add(officeTheme);



                ResourceDictionary rd = new ResourceDictionary() { Source = new Uri(ResourceDictionaryPath) };
                Application.Current.Resources.MergedDictionaries.Add(rd);

            }
            catch (Exception ex)
            {

                // The error is wrapped in a ThemingException and passed to the policy instead of
                // being thrown, so theming continues.
                ExceptionPolicy.HandleException(new ThemingException("Error Applying Generic Media Theme: ", ex), "Shell Exception Policy");
            }
        }

        public override void ApplyVeltaLorThemeXceedDataGrid()
        {
            try
            {
                // ResourceDictionary.Add throws if "GridTheme" is already present, for example on
                // a second call. The catch reports that as an XCeed theme error.
                Application.Current.Resources.Add("GridTheme", new Office2007SilverTheme());

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying XCeed Theme: ", ex), "Shell Exception Policy");
            }
        }

        public override void ApplyVeltaLorThemeRibbon()
        {
            try
            {
                // The ribbon's silver dictionary is merged through a ResourceWasher that wraps it,
                // rather than being added directly like the other Infragistics families.
                var resWasher = new ResourceWasher { SourceDictionary = RibbonOffice2k7Silver.Instance };
                Application.Current.Resources.MergedDictionaries.Add(resWasher);

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying Ribbon Theme: ", ex), "Shell Exception Policy");
            }
        }


        public override void ApplyVeltaLorThemeDockManager()
        {
            try
            {
                // Merges the shared Instance dictionary, so repeated calls add the same object
                // again.
                Application.Current.Resources.MergedDictionaries.Add(DockManagerOffice2k7Silver.Instance);

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying DockManager Theme: ", ex), "Shell Exception Policy");
            }
        }


        public override void ApplyVeltaLorThemeTiles()
        {
            try
            {
                Application.Current.Resources.MergedDictionaries.Add(TilesOffice2k7Silver.Instance);

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying Tiles Theme: ", ex), "Shell Exception Policy");
            }
        }

        public override void ApplyVeltaLorThemeEditors()
        {
            try
            {
                Application.Current.Resources.MergedDictionaries.Add(EditorsOffice2k7Silver.Instance);

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying Editors Theme: ", ex), "Shell Exception Policy");
            }
        }

        public override void ApplyVeltaLorThemePrimitives()
        {
            try
            {
                Application.Current.Resources.MergedDictionaries.Add(PrimitivesOffice2k7Silver.Instance);

            }
            catch (Exception ex)
            {

                ExceptionPolicy.HandleException(new ThemingException("Error Applying Primitives Theme: ", ex), "Shell Exception Policy");
            }
        }

        #endregion

    }
}
