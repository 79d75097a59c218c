using ServerMgr;
using Xunit;
using static commComponents.LicensesManager;

namespace commComponents.Tests
{
    public class LicensesManagerTests
    {
        [Fact]
        public void WithoutALicenceNoFeatureIsGranted()
        {
            // A stored value of 0 holds no licence bits, and ToString then gives an empty string.
            LicensesManager licences = new LicensesManager(0, "000000000000", ServerSerialHelper.ServerType.Unknow);

            Assert.False(licences.HasStoredLicense(CfgLicenseTypes.Security));
            Assert.False(licences.HasStoredLicense(CfgLicenseTypes.Belridor));
            Assert.False(licences.IsLicenseSupported(CfgLicenseTypes.Security));
            Assert.Equal(string.Empty, licences.ToString());
        }

        [Fact]
        public void ANewServerStartsWithItsDefaultsOnly()
        {
            // Without a stored value, the server type's defaults apply. IRTrans is stored, while
            // Security is only supported.
            LicensesManager licences = new LicensesManager("000000000000", ServerSerialHelper.ServerType.DomusPro);

            Assert.True(licences.HasStoredLicense(CfgLicenseTypes.IRTrans));
            Assert.True(licences.IsLicenseSupported(CfgLicenseTypes.Security));
            Assert.False(licences.HasStoredLicense(CfgLicenseTypes.Security));
        }

        [Fact]
        public void ChangingServerKeepsOnlyWhatTheNewOneSupports()
        {
            // Licences are flags combined with '|' and stored as a ulong.
            LicensesManager old = new LicensesManager((ulong)(CfgLicenseTypes.Security | CfgLicenseTypes.Bacnet), "000000000000",
                ServerSerialHelper.ServerType.DomusPro);

            // Moving to a server that does not support these flags drops them from the stored
            // value.
            LicensesManager moved = new LicensesManager(old, ServerSerialHelper.ServerType.Unknow);

            Assert.False(moved.HasStoredLicense(CfgLicenseTypes.Security));
            Assert.False(moved.HasStoredLicense(CfgLicenseTypes.Bacnet));
        }
    }
}
