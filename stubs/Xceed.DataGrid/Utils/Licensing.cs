// Stand-in for the Xceed DataGrid for WPF, written for this project: its licensing. No key is
// valid here: every licence this stand-in is asked to create is refused with a LicenseException.
using System;
using System.ComponentModel;
using Xceed.Utils.Exceptions;

namespace Xceed.Utils.Exceptions
{
    public static class ThrowException
    {
        public static void ThrowLicenseException(Type type, object instance, string message)
        {
            throw new LicenseException(type, instance, message);
        }
    }
}

namespace Xceed.Utils.Licensing
{
    /// <summary>
    /// A licence granted for a key. Its only constructor checks the key and refuses it, so no
    /// licence object, and no subclass of it, can be created.
    /// </summary>
    public abstract class XceedLicense
    {
        protected XceedLicense(string key, Type licensedType)
        {
            ThrowException.ThrowLicenseException(licensedType, null,
                "The license key \"" + key + "\" is not valid for " + (licensedType == null ? "this product" : licensedType.FullName) + ".");
            Key = key;
        }

        public string Key { get; private set; }

        public bool IsFromRegistry { get; private set; }
    }
}

namespace Xceed.Wpf.DataGrid
{
    using Xceed.Utils.Licensing;

    internal sealed class DataGridLicense : XceedLicense
    {
        internal DataGridLicense(string key, Type licensedType)
            : base(key, licensedType)
        {
        }
    }

    public static class Licenser
    {
        private static string _licenseKey = string.Empty;

        /// <summary>Setting a key asks for a licence, which is refused: the setter throws.</summary>
        public static string LicenseKey
        {
            get { return _licenseKey; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("LicenseKey");

                new DataGridLicense(value, typeof(Licenser));
                _licenseKey = value;
            }
        }
    }
}
