/*
 * Checks GitHub for the latest release of this application and gets its download link.
 * CheckInternetConnection must succeed first, because only it creates the HttpClient. Without it,
 * CheckAvailableVersion returns false and GetDownloadUrl cannot reach the client.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace norletro.Classes.Utilities
{
    internal class VersionChecker
    {
        static VersionChecker instance;
        HttpClient client;

        /// <summary>
        /// Last tag seen by CheckAvailableVersion, or the "NOINT" marker when there was no client.
        /// </summary>
        private string remoteVersion = null;
        public static VersionChecker Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VersionChecker();
                }
                return instance;
            }
        }



        public bool CheckInternetConnection()
        {

            bool result = PingHost("www.github.com");

            if (result)
                client = new HttpClient();

            return result;

        }

        /// <summary>
        /// Returns "NOINT" when no client exists. Otherwise it asks the releases API for the latest
        /// release and returns its tag_name; network and parse errors are not caught here.
        /// </summary>
        private async Task<string> GetLatestReleaseTag()
        {
            if (client == null)
            {
                return "NOINT";
            }

            // The GitHub API rejects requests that carry no User-Agent header.
            client.DefaultRequestHeaders.Add("User-Agent", "Norletro App");
            string url = "https://api.github.com/repos/Dalbefen/Norletro/releases/latest";
            string response = await client.GetStringAsync(url);
            JObject json = JObject.Parse(response);
            return json["tag_name"].ToString();
        }

        public async Task<bool> CheckAvailableVersion()
        {
            remoteVersion = await GetLatestReleaseTag();

            if (remoteVersion == "NOINT")
            {
                return false;
            }

            // A plain string inequality, so any tag that differs from the one written here counts
            // as an available update.
            if (!(remoteVersion == "v0.7.1"))
            {
                return true;
            }
            else return false;

        }


        public async Task<string> GetDownloadUrl()
        {
            client.DefaultRequestHeaders.Add("User-Agent", "Norletro App");
            string url = "https://api.github.com/repos/Dalbefen/Norletro/releases/latest";
            string response = await client.GetStringAsync(url);
            JObject json = JObject.Parse(response);
            // Prefers the first uploaded asset; a release with no assets falls back to its source
            // zipball URL.
            if (json["assets"] == null || !json["assets"].HasValues)
            {
                return json["zipball_url"].ToString();
            }

            return json["assets"][0]["browser_download_url"].ToString();
        }


        /// <summary>
        /// Sends one ping and returns true only for a Success reply. A PingException gives false,
        /// and other exceptions pass to the caller.
        /// </summary>
        public bool PingHost(string domain)
        {
            bool pingable = false;
            System.Net.NetworkInformation.Ping pinger = null;

            try
            {
                pinger = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply reply = pinger.Send(domain);
                pingable = reply.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (System.Net.NetworkInformation.PingException)
            {
                // Discard PingExceptions and return false;
            }
            finally
            {
                if (pinger != null)
                {
                    pinger.Dispose();
                }
            }

            return pingable;
        }






    }
}
