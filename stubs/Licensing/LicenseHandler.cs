// Stand-in for the licence-certificate check (LicenseHandler): the vendor's certificate service
// can't be had here, so it always refuses. No certificate file is ever LICENSED.
using System.IO;

namespace norletro.Classes
{
    public static class LicenseHandler
    {
        /// <summary>
        /// A missing file is NOCERTFILE; any other file can't be verified here and is UNKNOWN.
        /// </summary>
        public static LicenseDetails CheckLicense(string path)
        {
            LicenseDetails details = new LicenseDetails();
            details.status = File.Exists(path) ? LicenseStatus.UNKNOWN : LicenseStatus.NOCERTFILE;
            details.remainingDay = 0;
            return details;
        }
    }
}
