/*
 * Posts a license, key, machine id and purpose as one JSON object to the
 * ActivateServerLicenseDirectly endpoint under the base URL's api path, and flattens the JSON
 * reply into a string dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;

namespace DalbeTro  {
    class LicenseActivationClient  {
        
        internal const string api = "api";

        internal string ServiceUrl { get; set; }
        internal RestClient Client { get; set; }

        public LicenseActivationClient(string url, HttpClient client) {
            ServiceUrl = UrlBuilder.Combine(url, api);

            Client = new RestClient(client);
        }
        
        internal async Task<Dictionary<string, string>> Activate(string lic, string key, string machineId, string purpose) {
            var args = new {
                RawLic = lic,
                Key = key,
                MachineId = machineId,
                Purpose = purpose
            };

            // A 204 reply makes postJson return null, which ReadJsonObject rejects with
            // ArgumentNullException.
            return ResponseReader.ReadJsonObject(await Client.postJson(
                UrlBuilder.Combine(ServiceUrl, "/ActivateServerLicenseDirectly"),
                args
            ));
        }
    }
}
