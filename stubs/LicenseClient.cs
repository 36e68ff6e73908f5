// Stand-in for the Lanvero licence-server client. There is no licence server here, so every
// check is refused.
namespace LanveroLicenseSystem
{
    public static class LanveroLicenseSystemLibraryClient
    {
        public static bool CheckLicense(string licence, ref string product, ref string version, ref string usemode, ref string name, string platform)
        {
            return false;
        }
    }
}
