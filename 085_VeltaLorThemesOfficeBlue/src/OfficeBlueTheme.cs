/*
 * Defines a theme that describes itself with localized Arabic and English names and, when applied,
 * merges its style dictionaries into the application's resources, plus a Prism module that
 * registers it. On module initialization, Unity resolves the theme and passes it to the theming
 * manager. Most Apply methods add one dictionary both to the application's merged dictionaries and
 * to the inherited ResourceDictionaries list, so the two hold the same instances. Any exception is
 * wrapped in a ThemingException and handed to the Enterprise Library policy named "Shell Exception
 * Policy".
 */
using Infragistics.Windows.Themes;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Theming;
using VeltaLor.Infrastructure.Theming.Interfaces;
using VeltaLor.Infrastructure.Theming.Exceptions;
using VeltaLor.Infrastructure.Theming.Models;
using System.Windows.Controls;
using System.Windows;
using VeltaLor.Themes.OfficeBlue.Properties;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Xceed.Wpf.Themes;
using Xceed.Wpf.Themes.Office2007;

namespace VeltaLor.Themes.OfficeBlue
{
    #region Class OfficeBlueTheme
    public class OfficeBlueTheme : VeltaLorTheme
    {
        /// <summary>
        /// Becomes the ThemeKey of the descriptor built by ConstructVeltaLorTheme.
        /// </summary>
        private const string Key = "OfficeBlue";
        private const string ResourceDictionaryPath = "pack://application:,,,/VeltaLor.Themes.OfficeBlue;component/ThemeResourceDictionary/OfficeBlueTheme_ResourceDictionary.xaml";
        /// <summary>
        /// Base name of the resource set; together with BlueNameKey it locates the single entry
        /// read under two cultures for the display names.
        /// </summary>
        private const string ResxKey = "VeltaLor.Themes.OfficeBlue.Properties.Resources";
        private const string BlueNameKey = "officeblue";

        #region ITheme Members
        public override sealed FoxXTheme ConstructVeltaLorTheme()
        {
            FoxXTheme foxTheme = new FoxXTheme { ThemeKey = Key };
            // The same resource entry is read once for "ar" and once for "en", so each name comes
            // from its culture's translation of that key.
            foxTheme.ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResxKey, BlueNameKey, CultureInfo.GetCultureInfo("ar"), null);
            foxTheme.EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResxKey, BlueNameKey, CultureInfo.GetCultureInfo("en"), null);
            return foxTheme;
        }

        public override void ApplyVeltaLorTheme()
        {
            // The base implementation runs first, and only then is the Infragistics theme
            // switched.
            base.ApplyVeltaLorTheme();
            // Sets the static Infragistics ThemeManager theme name, which applies to every
            // Infragistics control in the application rather than to one window.
            ThemeManager.CurrentTheme = "Office2k7Blue";
        }

        public override void ApplyVeltaLorThemeGlobal()
        {
            try
            {
                // The Xceed dictionary is merged before the custom XAML dictionary; WPF searches
                // merged dictionaries from last to first, so keys defined in the custom dictionary
                // take precedence over the same keys here.
                ResourceDictionary igColorfulDictionary = new Office2007BlueResourceDictionary() { LicenseKey = "YOUR_XCEED_LICENSE_KEY" };
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(igColorfulDictionary);
                this.ResourceDictionaries.Add(igColorfulDictionary);

                // Setting Source loads the XAML from this assembly; if loading throws, the Xceed
                // dictionary added above stays merged and the catch handles the error.
                ResourceDictionary resourceDictionary = new ResourceDictionary() { Source = new Uri(ResourceDictionaryPath) };
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
                this.ResourceDictionaries.Add(resourceDictionary);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(new ThemingException("Error Applying Generic Media Theme: ", ex), "Shell Exception Policy");
            }
        }

        public override void ApplyVeltaLorThemeXceedDataGrid()
        {
            try
            {
                // Resources.Add throws if "GridTheme" already exists, for example on a second
                // call, and that exception goes to the catch below.
                Application.Current.Resources.Add("GridTheme", new Xceed.Wpf.DataGrid.ThemePack.Office2007BlueTheme());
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
                // Unlike the other methods, the ribbon styles are not merged directly; a
                // ResourceWasher wrapping the shared RibbonOffice2k7Blue instance is merged and
                // tracked instead.
                ResourceWasher resourceWasher = new ResourceWasher() { SourceDictionary = RibbonOffice2k7Blue.Instance };
                Application.Current.Resources.MergedDictionaries.Add(resourceWasher);
                this.ResourceDictionaries.Add(resourceWasher);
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
                // Instance returns a shared dictionary, so the same object goes into both the
                // application resources and ResourceDictionaries.
                DockManagerOffice2k7Blue DockManagerOffice2k7Blue = DockManagerOffice2k7Blue.Instance;
                Application.Current.Resources.MergedDictionaries.Add(DockManagerOffice2k7Blue);
                this.ResourceDictionaries.Add(DockManagerOffice2k7Blue);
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
                TilesOffice2k7Blue tilesOffice2k7Blue = TilesOffice2k7Blue.Instance;
                Application.Current.Resources.MergedDictionaries.Add(tilesOffice2k7Blue);
                this.ResourceDictionaries.Add(tilesOffice2k7Blue);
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
                EditorsOffice2k7Blue editorsOffice2k7Blue = EditorsOffice2k7Blue.Instance;
                Application.Current.Resources.MergedDictionaries.Add(editorsOffice2k7Blue);
                this.ResourceDictionaries.Add(editorsOffice2k7Blue);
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
                PrimitivesOffice2k7Blue primitivesOffice2k7Blue = PrimitivesOffice2k7Blue.Instance;
                Application.Current.Resources.MergedDictionaries.Add(primitivesOffice2k7Blue);
                this.ResourceDictionaries.Add(primitivesOffice2k7Blue);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(new ThemingException("Error Applying Primitives Theme: ", ex), "Shell Exception Policy");
            }
        }
        #endregion
    }
    #endregion

    #region Class OfficeBlueModule
    /// <summary>
    /// Prism initializes this module only after these two modules, so the IThemingManager it needs
    /// is already available.
    /// </summary>
    [ModuleDependency("VeltaLor.ThemingManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]
    public class OfficeBlueThemeModule : IModule
    {
        #region Properties & Declarations
        //Handle to the services
        private readonly IThemingManager _themeManager;

        //Handle to Unity container
        private readonly IUnityContainer _container;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public OfficeBlueThemeModule(IUnityContainer container, IThemingManager themingManager)
        {
            // The constructor only stores the Unity-injected services; all work happens in
            // Initialize.
            _container = container;
            _themeManager = themingManager;
        }
        #endregion

        #region IModule Members
        public void Initialize()
        {
            //Resolve our theme and register it
            OfficeBlueTheme officeBlueTheme = _container.Resolve<OfficeBlueTheme>();
            // Only registers the theme; its descriptor and Apply methods are not called here.
            _themeManager.RegisterTheme(officeBlueTheme);
        }
        #endregion
    }
    #endregion
}
