// Stand-in for the Xceed DataGrid for WPF, written for this project: the licensed theme resource
// dictionaries of Xceed.Wpf.Themes. They carry no styles of their own; setting LicenseKey asks for a
// licence, which is always refused.
using System;
using System.Windows;
using Xceed.Utils.Licensing;

namespace Xceed.Wpf.Themes
{
    public abstract class ThemeResourceDictionary : ResourceDictionary
    {
        private string _licenseKey;

        public string LicenseKey
        {
            get { return _licenseKey; }
            set
            {
                new ThemeLicense(value ?? string.Empty, GetType());
                _licenseKey = value;
            }
        }

        private sealed class ThemeLicense : XceedLicense
        {
            public ThemeLicense(string key, Type licensedType)
                : base(key, licensedType)
            {
            }
        }
    }
}

namespace Xceed.Wpf.Themes.Media
{
    public class MediaResourceDictionary : ThemeResourceDictionary
    {
    }
}

namespace Xceed.Wpf.Themes.Office2007
{
    public class Office2007BlueResourceDictionary : ThemeResourceDictionary
    {
    }

    public class Office2007SilverResourceDictionary : ThemeResourceDictionary
    {
    }
}
