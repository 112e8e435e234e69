/*
 * Stand-in for Infralution.Localization.Wpf, written for this project: CultureManager keeps the
 * application's UI culture and looks resources up, whatever the key's case, by the base name of a .resx
 * ("Some.Module.Properties.Resources") in whichever loaded assembly embeds it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;

namespace Infralution.Localization.Wpf
{
    public static class CultureManager
    {
        private static readonly Dictionary<string, ResourceManager> _resourceManagers = new Dictionary<string, ResourceManager>();
        private static CultureInfo _uiCulture;

        /// <summary>
        /// The culture the UI is shown in. Setting it switches the calling (UI) thread's UI culture
        /// and its formatting culture; LocalizationService then sets English number formatting
        /// apart, through UpdateCultureWithoutUI.
        /// </summary>
        public static CultureInfo UICulture
        {
            get { return _uiCulture ?? Thread.CurrentThread.CurrentUICulture; }
            set
            {
                UpdateCultureWithoutUI(value);
                Thread.CurrentThread.CurrentCulture = value;
            }
        }

        /// <summary>Makes the culture the UI culture, leaving the thread's formatting culture as it is.</summary>
        public static void UpdateCultureWithoutUI(CultureInfo culture)
        {
            if (culture == null)
                throw new ArgumentNullException("culture");
            _uiCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>The resource in the UI culture, or defaultValue when there is none.</summary>
        public static object GetResourceValueInternal(string resxName, string key, string defaultValue = null)
        {
            return GetResourceValueInternal(resxName, key, UICulture, defaultValue);
        }

        /// <summary>The resource in the given culture (falling back as .NET resources do), or defaultValue.</summary>
        public static object GetResourceValueInternal(string resxName, string key, CultureInfo culture, string defaultValue = null)
        {
            ResourceManager manager = FindResourceManager(resxName);
            object value = manager == null ? null : manager.GetObject(key, culture ?? UICulture);
            return value ?? defaultValue;
        }

        public static T GetResourceValueInternal<T>(string resxName, string key, CultureInfo culture)
        {
            return (T)GetResourceValueInternal(resxName, key, culture, null);
        }

        private static ResourceManager FindResourceManager(string resxName)
        {
            lock (_resourceManagers)
            {
                ResourceManager manager;
                if (_resourceManagers.TryGetValue(resxName, out manager))
                    return manager;

                string manifestName = resxName + ".resources";
                var assembly = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .FirstOrDefault(a => a.GetManifestResourceNames().Contains(manifestName));
                if (assembly == null)
                    return null;   // not cached: the module may be loaded later

                manager = new ResourceManager(resxName, assembly) { IgnoreCase = true };   // callers ask for one key in two spellings
                _resourceManagers[resxName] = manager;
                return manager;
            }
        }
    }
}
