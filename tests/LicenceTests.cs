/*
 * Checks that ImageKitLicenseProvider grants a licence keyed by the type's GUID string at run
 * time, and grants none at design time.
 */
using System;
using System.ComponentModel;
using EncodedStrings;
using Xunit;

public class LicenceTests
{
    [LicenseProvider( typeof( ImageKitLicenseProvider ) )]
    class Licensed
    {
    }

    /// <summary>
    /// Reports design-time use so that the provider takes its design-time path.
    /// </summary>
    class DesignContext : LicenseContext
    {
        public override LicenseUsageMode UsageMode => LicenseUsageMode.Designtime;
    }

    [Fact]
    public void Runtime_licence_is_keyed_by_the_type_guid()
    {
        License licence = LicenseManager.Validate( typeof( Licensed ), null );

        Assert.Equal( typeof( Licensed ).GUID.ToString(), licence.LicenseKey );
    }

    [Fact]
    public void Design_time_grants_no_licence()
    {
        License licence = null;
        // The provider may refuse by throwing ArgumentException or by returning null, and either
        // way licence stays null.
        try
        {
            licence = new ImageKitLicenseProvider().GetLicense( new DesignContext(), typeof( Licensed ), null, false );
        }
        catch( ArgumentException )
        {
        }

        Assert.Null( licence );
    }
}
