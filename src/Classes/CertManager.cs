/*
 * Declares license outcome states and a struct pairing a status with remaining days.
 */
namespace norletro.Classes
{
    public enum LicenseStatus { LICENSED, LICENSEEXPIRED, NOCERTFILE, CERTFILECORRUPTED, UNKNOWN }
    public struct LicenseDetails
    {
        public LicenseStatus status;
        public int remainingDay;
    }
}
