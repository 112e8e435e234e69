// Stand-in for the licensing of the Xceed WPF controls (Xceed.Wpf.Controls), written for this
// project: the licence object that Xceed.Wpf.Controls.Licenser asks for, and its feature ids. No
// key is valid here: every licence asked for is refused with a LicenseException, so Licenser stays
// in force.
using System;
using System.Runtime.CompilerServices;
using Xceed.Utils.Licensing;

// The controls' own sources (002_XceedWpfControls) derive from and call the internal members below.
[assembly: InternalsVisibleTo("Xceed.Wpf.Controls")]

namespace Xceed.Wpf.Controls
{
    /// <summary>A part of the controls that a licence may grant; Licenser.VerifyLicense takes one.</summary>
    public enum FeatureID
    {
    }

    internal sealed class ControlsLicense : XceedLicense
    {
        private ControlsLicense(string key, Type licensedType)
            : base(key, licensedType)
        {
        }

        /// <summary>Asks for a licence for the key: the base constructor refuses it and throws.</summary>
        internal static XceedLicense CreateLicense(string key, Type licensedType)
        {
            return new ControlsLicense(key, licensedType);
        }
    }
}
