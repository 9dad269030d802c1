// Stand-in for the maker's SysLicensGeneration library. No licence key exists here, so the status
// is always Demo and the program's demo limits stay in force.
namespace SysLicensGeneration
{
    public enum LicenseStatus { Demo, Full }

    public static class SysLicenseUtil
    {
        public static LicenseStatus GetLicenseStatus()
        {
            return LicenseStatus.Demo;
        }
    }
}
