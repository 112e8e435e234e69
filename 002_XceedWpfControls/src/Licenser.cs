/*
 * Keeps process-wide license state for the controls. Setting a key in code creates a license
 * object, and verification calls create one from an empty key on first use unless the class is
 * unlocked. Construction inside a designer unlocks it, and the design-mode checks discard any
 * exception.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Xceed.Utils.Exceptions;
using Xceed.Utils.Licensing;
using License1 = Xceed.Utils.Licensing.XceedLicense;

namespace Xceed.Wpf.Controls
{
  public static class Licenser
  {
    private static DependencyObject DesignModeReferenceObject;
    private static License1 _license;
    private static bool m_fullyUnlock;
    private static string _licenseKey;

    #region Constructors

    /// <summary>
    /// The DependencyObject exists only as the argument to the design-mode query.
    /// </summary>
    static Licenser()
    {
      Licenser.DesignModeReferenceObject = new DependencyObject();
      Licenser._licenseKey = string.Empty;

      if( DesignerProperties.GetIsInDesignMode( Licenser.DesignModeReferenceObject ) )
        Licenser.Unlock();
    }

    #endregion

    #region LicenseKey Property

    [SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly" )]
    public static string LicenseKey
    {
      get
      {
        return Licenser._licenseKey;
      }
      // Null throws, and a license that came from the registry blocks any later key. The license
      // is created before the key is stored, so if creation throws, the previous key stays.
      set
      {
        if( value == null )
          throw new ArgumentNullException( "LicenseKey" );

        if( Licenser._license != null && Licenser._license.IsFromRegistry )
          ThrowException.ThrowLicenseException( null, null, typeof( Licenser ).FullName + ".LicenseKey must be set to a valid license key in your code before the product is used.  Please refer to the Licensing topic in the documentation for specific instructions on how to avoid this exception." );

        Licenser._license = ControlsLicense.CreateLicense( value, typeof( Licenser ) );
        Licenser._licenseKey = value;
      }
    }

    #endregion

    #region Internal Methods

    internal static void Unlock()
    {
      Licenser.m_fullyUnlock = true;
    }

    /// <summary>
    /// Creates a license from an empty key only the first time, unless unlocked; later calls reuse
    /// it.
    /// </summary>
    internal static void VerifyLicense()
    {
      if( Licenser.m_fullyUnlock )
        return;
      if( Licenser._license == null )
        Licenser._license = ControlsLicense.CreateLicense( string.Empty, typeof( Licenser ) );
    }

    /// <summary>
    /// featureId plays no part beyond the unlock check.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "featureId" )]
    internal static void VerifyLicense( FeatureID featureId )
    {
      if( Licenser.m_fullyUnlock )
        return;
      Licenser.VerifyLicense();
    }

    /// <summary>
    /// Skips when a license already exists and swallows any exception from creation, so designer
    /// code keeps running.
    /// </summary>
    internal static void VerifyLicenseDesignMode()
    {
      if( Licenser._license != null )
        return;
      try
      {
        Licenser.VerifyLicense();
      }
      catch
      {
      }
    }

    internal static void VerifyLicenseDesignMode( FeatureID featureID )
    {
      try
      {
        Licenser.VerifyLicense( featureID );
      }
      catch
      {
      }
    }

    #endregion

    /// <summary>
    /// Null until a key is set or a verification call creates one.
    /// </summary>
    internal static License1 License
    {
      get
      {
        return Licenser._license;
      }
    }
  }
}
