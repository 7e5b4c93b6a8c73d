// Stand-in for the licence-key check (Lcs): the vendor's key service can't be had here, so it
// always refuses. No key, date or setting makes it answer VALID.
namespace norletro.Classes
{
    public class Lcs
    {
        public enum License { NOKEY, VALID, NOTVALID }

        /// <summary>There is no key store behind the stand-in: no key is ever found.</summary>
        public License checkLicense()
        {
            return License.NOKEY;
        }

        /// <summary>Drops a day of a valid licence; the stand-in never has one, so no day is kept.</summary>
        public void dropDay()
        {
        }
    }
}
