using commComponents;

namespace sysComponents
{
    /// <summary>
    /// The licence levels of the installation's architecture, each on the licence bits that grant
    /// it, so a level is cast to LicensesManager.CfgLicenseTypes to be checked.
    /// </summary>
    public static class ArchitectureLicenses
    {
        public enum CfgLicenseLevels : ulong
        {
            HM_SERVER = (ulong)LicensesManager.CfgLicenseTypes.HotelManager
        }
    }
}
