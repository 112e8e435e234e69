/*
 * Builds the dark "Media" theme descriptor and merges its style dictionaries into
 * Application.Current.Resources, one group per Apply method. ConstructVeltaLorTheme fills the
 * theme key and reads the Arabic and English names from this assembly's resources. Each Apply
 * method first merges a dictionary into the application and only then records the same object in
 * the inherited ResourceDictionaries collection, so that collection never holds a dictionary whose
 * merge threw. WPF resolves a key from the most recently merged dictionary first, so the order of
 * calls decides which style wins. Each failure is wrapped in a ThemingException and passed to the
 * shell exception policy instead of being rethrown.
 */
using Xceed.Wpf.Themes.Media;
using Infragistics.Windows.Themes;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Theming.Exceptions;
using VeltaLor.Infrastructure.Theming.Models;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Globalization;

namespace VeltaLor.Themes.Media
{
    /// <summary>
    /// Class Derived from Class VeltaLorTheme
    /// </summary>
    public class MediaTheme : VeltaLorTheme
    {
        /// <summary>
        /// This Method is used to intial all the parameter for MediaTheme and  retun the link for ResourceDictionary of this Thmem
        /// </summary>
        /// <returns>FoxXTheme</returns>
        public sealed override FoxXTheme ConstructVeltaLorTheme()
        {
            // Both names use the same resource key "media" from the themeResxKey resource set and
            // differ only in the culture passed in ("ar" or "en").
            return new FoxXTheme
            {
                ThemeKey = themeKey
                ,
                ArabicFullName =
             InfrastructureFacade.Instance.Localization.GetResourceValue<string>(themeResxKey, mediaCultureResourceName, CultureInfo.GetCultureInfo("ar"), null),
                EnglishFullName =
             InfrastructureFacade.Instance.Localization.GetResourceValue<string>(themeResxKey, mediaCultureResourceName, CultureInfo.GetCultureInfo("en"), null),

            };
        }
        #region " Fields(s)" 
        ///<value>  themeKey value indicate theme  name</value>
        private const string themeKey = "Media";
        /// ResourceDictionaryPath value indicate  path  for  theme resource
        private const string ResourceDictionaryPath = @"pack://application:,,,/VeltaLor.Themes.Media;component/ThemeResourceDictionary/MediaTheme_ResourceDictionary.xaml";
      ///<value>  WashColorsHvalue value indicate theme  color  if white and black is not apply</value>
        private const string WashColorsHvalue = "#FF000508";
         ///<value>  ResxKey value indicate path value for language culture file of this  theme specifics language  names</value>
        private const string themeResxKey = "VeltaLor.Themes.Media.Properties.Resources";
        ///<value>  mediaCultureResourceName value indicate  key for  {themeResxKey} to get the  corraltion language  for this theme</value>
        private const string mediaCultureResourceName = "media";
        ///<value>  LICENSE_KEY value indicate the license key of the Xceed themes</value>
        private const string LICENSE_KEY = "XCEED-LICENSE-KEY-PLACEHOLDER";
        #endregion

        /// <summary>
        /// This Method is used to Assign theme to application (Data Control and  Shell) and set the default theme  for all other control
        /// </summary>
        public override void ApplyVeltaLorTheme()
        {
            // The base class work runs first, and then Infragistics' ThemeManager is set to
            // "Office2k7Black". This matches the Office2k7Black dictionaries that the Ribbon,
            // DockManager, Tiles, Editors and Primitives methods merge.
            base.ApplyVeltaLorTheme();
            ThemeManager.CurrentTheme = "Office2k7Black";

        }
        /// <summary>
        /// This Method is used to Assign theme to application (Data Control and  Shell) and set the default theme  for all other control    intial the parameter
        /// </summary>
        public override void ApplyVeltaLorThemeGlobal()
        {
            try
            {
                // The licence key is set in the initializer, before the Xceed media dictionary is
                // merged or used.
                MediaResourceDictionary rd = new MediaResourceDictionary { LicenseKey = LICENSE_KEY };
                Application.Current.Resources.MergedDictionaries.Add(rd);
                ResourceDictionaries.Add(rd);

                // Setting Source loads the XAML from the pack URI right away. If it fails, the
                // catch below handles the error, but the Xceed dictionary merged above stays in
                // place.
                ResourceDictionary myResources = new ResourceDictionary
                {
                    Source = new Uri(MediaTheme.ResourceDictionaryPath)
                };

                // This dictionary is merged after the Xceed one, so any key defined in both
                // resolves to the value in this file's own XAML.
                Application.Current.Resources.MergedDictionaries.Add(myResources);
                ResourceDictionaries.Add(myResources);


            }
            catch (Exception e)
            {
                // The return value of HandleException is ignored. The original error travels as
                // the inner exception of the ThemingException, and the policy alone decides what
                // happens next.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying Generic Media Theme: ", e), "Shell Exception Policy");
            }

        }



        /// <summary>
        /// This Method is used to Assign theme to Xceed Data Grid
        /// </summary>
        /// <remarks>Key(s) :GridTheme, </remarks>        
        public override void ApplyVeltaLorThemeXceedDataGrid()
        {
            try
            {
                // Resources.Add throws if "GridTheme" is already present, for example on a second
                // call. That error goes to the catch below rather than replacing the earlier grid
                // theme.
                Application.Current.Resources.Add("GridTheme", new Xceed.Wpf.DataGrid.ThemePack.WMP11Theme());
               
            }

            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying XCeed Theme: ", e), "Shell Exception Policy");
            }


        }

        /// <summary>
        /// This Method is used to Assign theme to VeltaLor Ribbon Control Thenimg
        /// </summary>
        /// <remarks>Key(s) :WashColor, </remarks> 
        public override void ApplyVeltaLorThemeRibbon()
        {
            try
            {
                // The washer takes the Office2k7Black ribbon resources and, with AutoWash on,
                // blends them with WashColor using soft-light mode. The colour string is parsed by
                // ColorConverter and cast to Color, and a string that is not a valid colour throws
                // into the catch below.
                var ribbonColors = new ResourceWasher
                {
                    AutoWash = true,
                    WashMode = WashMode.SoftLightBlend,
                    WashColor = (Color)ColorConverter.ConvertFromString(WashColorsHvalue),
                    SourceDictionary = RibbonOffice2k7Black.Instance

                };
                // The washed copy is merged rather than RibbonOffice2k7Black.Instance itself, so
                // ribbon lookups get the blended colours.
                Application.Current.Resources.MergedDictionaries.Add(ribbonColors);
                ResourceDictionaries.Add(ribbonColors);
            }
            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying Ribbon Theme: ", e), "Shell Exception Policy");
            }


        }

        /// <summary>
        /// This Method is used to Assign theme to VeltaLor DockManger Control Thenimg
        /// </summary>
        public override void ApplyVeltaLorThemeDockManager()
        {
            try
            {
                // The shared static Instance is merged as it is, so this is the same dictionary
                // object that Infragistics exposes through that property.
                var DockManager = DockManagerOffice2k7Black.Instance;

                System.Windows.Application.Current.Resources.MergedDictionaries.Add(DockManager);
                ResourceDictionaries.Add(DockManager);
            }
            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying DockManager Theme: ", e), "Shell Exception Policy");
            }


        }

        /// <summary>
        /// This Method is used to Assign theme to VeltaLor Tiles Control Thimg
        /// </summary>
        public override void ApplyVeltaLorThemeTiles()
        {
            try
            {
                var tiles = TilesOffice2k7Black.Instance;

                // The tiles dictionary is recorded only after the merge succeeds, in the same
                // order as the other Apply methods.
                Application.Current.Resources.MergedDictionaries.Add(TilesOffice2k7Black.Instance);
                ResourceDictionaries.Add(tiles);
            }
            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying Tiles Theme: ", e), "Shell Exception Policy");
            }


        }

        /// <summary>
        /// This Method is used to Assign theme to VeltaLor Editors Control Thenimg
        /// </summary>
        public override void ApplyVeltaLorThemeEditors()
        {
            try
            {
                // Editors use the Office2k7Black editor dictionary, which matches the CurrentTheme
                // set in ApplyVeltaLorTheme.
                var editors = EditorsOffice2k7Black.Instance;

                Application.Current.Resources.MergedDictionaries.Add(editors);
                ResourceDictionaries.Add(editors);
            }
            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying Editors Theme: ", e), "Shell Exception Policy");
            }


        }

        /// <summary>
        /// This Method is used to Assign theme to VeltaLor Primitives Control Thenimg
        /// </summary>
        public override void ApplyVeltaLorThemePrimitives()
        {
            try
            {
                var primitives = PrimitivesOffice2k7Black.Instance;

                // This is merged after any dictionaries that were added earlier in the same
                // session, so its keys take precedence over theirs.
                Application.Current.Resources.MergedDictionaries.Add(primitives);
                ResourceDictionaries.Add(primitives);
            }
            catch (Exception e)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new ThemingException("Error Applying Primitives Theme: ", e), "Shell Exception Policy");
            }


        }
    }
}
