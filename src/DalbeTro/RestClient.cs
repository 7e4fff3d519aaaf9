/*
 * Wraps a caller-supplied HttpClient for a JSON web service. RestClient sends either a GET whose
 * query string comes from an argument object's public properties or a POST of that object as JSON.
 * Replies pass through EnsureSuccessStatusCode, which turns failures into exceptions carrying the
 * server's message. Bodies come back as Streams that ResponseReader parses into strings,
 * dictionaries or lists, disposing each stream it reads, while UrlBuilder joins the URL pieces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;

namespace DalbeTro {
    class RestClient {
        /// <summary>
        /// Supplied by the caller and never disposed in this class, so one HttpClient can be
        /// shared.
        /// </summary>
        internal HttpClient Client { get; set; }
        public RestClient(HttpClient client) {
            Client = client;
        }

        /// <summary>
        /// ResponseContentRead makes SendAsync finish only once the whole body is buffered; the
        /// stream is then rewound, which relies on that buffered stream supporting seeking.
        /// </summary>
        public async Task<Stream> getResponseStream(string query_url, object args) {
            string getParams = BuildGetParams(args);

            using (var request = new HttpRequestMessage() {
                RequestUri = new Uri(UrlBuilder.Combine(query_url, getParams)),
                Method = HttpMethod.Get
            }) {
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/zip"));
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("image/*"));
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));

                // Only the request is disposed by the using block; the response stays open, so the
                // returned stream remains readable and the caller must dispose it.
                var response = await Client.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                await EnsureSuccessStatusCode(response);
                Stream stream = await response.Content.ReadAsStreamAsync();
                stream.Position = 0;
                return stream;
            }
        }

        internal async Task<Stream> getJson(string query_url, object args, bool background = false) {
            string getParams = BuildGetParams(args, false);

            using (var request = new HttpRequestMessage() {
                RequestUri = new Uri(UrlBuilder.Combine(query_url, getParams)),
                Method = HttpMethod.Get
            }) {
                var header = new MediaTypeWithQualityHeaderValue("application/json");
                
                request.Headers.Accept.Add(header);

                var response = await Client.SendAsync(request, HttpCompletionOption.ResponseContentRead);

                await EnsureSuccessStatusCode(response);

                return await response.Content.ReadAsStreamAsync();
            }

        }

        /// <summary>
        /// Throws for a null response or any non-2xx status and returns quietly otherwise. The
        /// message is the Message property of a JSON object body, else the raw body text, else the
        /// status line. A 404 with body {"Message":"No license"} throws "No license", body oops
        /// throws "oops", and an empty body or an object without Message throws "Response error:
        /// 404 - " plus the reason phrase.
        /// </summary>
        internal async Task EnsureSuccessStatusCode(HttpResponseMessage response) {
            if (response == null) {
                throw new Exception("Null response");
            }

            if (!response.IsSuccessStatusCode) {
                // Try to return the message from response content
                var errmsg = "";
                // Read failures are swallowed so that a status-based exception is still thrown
                // below.
                try {
                    var estm = await response.Content.ReadAsStreamAsync(); 
                    if (estm != null) {
                        errmsg = ResponseReader.ReadString(estm);
                    }
                } catch { }
                if (response.Content != null) {
                    response.Content.Dispose();
                }
                
                string exmsg = "";
                // Any text that is not a JSON object, including an empty body, makes Parse throw
                // and falls back to the raw text.
                try {
                    exmsg  = JObject.Parse(errmsg)["Message"]?.ToString();
                } catch { 
                    exmsg = errmsg; 
                }
                if (!string.IsNullOrEmpty(exmsg)) {
                    throw new Exception(exmsg);
                }

                throw new Exception("Response error: " + (int)response.StatusCode + " - " + response.ReasonPhrase);
            }
        }
        /// <summary>
        /// query_url must be absolute because new Uri(string) rejects relative URIs. A 204 No
        /// Content reply returns null with no status check, so ResponseReader methods then throw
        /// ArgumentNullException, except ListHasJsonObjects, which returns false.
        /// </summary>
        internal async Task<Stream> postJson(string query_url, object args) {
            using (var request = new HttpRequestMessage() {
                RequestUri = new Uri(query_url),
                    Method = HttpMethod.Post
            }) {

                request.Content = new StringContent(BuildPostParams(args), Encoding.UTF8, "application/json");

                var header = new MediaTypeWithQualityHeaderValue("application/json");
                
                request.Headers.Accept.Add(header);

                var response = await Client.SendAsync(request, HttpCompletionOption.ResponseContentRead);

            if (response.StatusCode != HttpStatusCode.NoContent) {
                await EnsureSuccessStatusCode(response);
                    
                return await response.Content.ReadAsStreamAsync();
            } else {
                return null;
            }
            }
        }

        /// <summary>
        /// Sends the caller's stream as the raw body with no Content-Type; replies are handled as
        /// in postJson.
        /// </summary>
        internal async Task<Stream> postStream(string query_url, Stream contents) {
            using (var request = new HttpRequestMessage() {
                RequestUri = new Uri(query_url),
                    Method = HttpMethod.Post
            }) {

                // StreamContent takes over contents, so disposing the request at the end of the
                // using block disposes the caller's stream too.
                request.Content = new StreamContent(contents);

                var header = new MediaTypeWithQualityHeaderValue("application/json");
                
                request.Headers.Accept.Add(header);

                var response = await Client.SendAsync(request, HttpCompletionOption.ResponseContentRead);

                if (response.StatusCode != HttpStatusCode.NoContent) {
                    await EnsureSuccessStatusCode(response);
                        
                    return await response.Content.ReadAsStreamAsync();
                } else {
                return null;
            }
            }
        }

        /// <summary>
        /// Strings are used as they are, other non-null values are JSON-serialized, null or empty
        /// values are left out, and keys and values are URL-encoded. For new { q = "a b", n = 5, s
        /// = (string)null } the result is "?q=a+b&amp;n=5"; a null model, or one whose values are
        /// all skipped, yields an empty string.
        /// </summary>
        private string BuildGetParams(object model, bool unique = false) {
            if (model == null) {
                return String.Empty;
            }

            string result = "?";
            PropertyInfo[] props = model.GetType().GetProperties();

            foreach (PropertyInfo prop in props) {
                string key = prop.Name;

                object valP = prop.GetValue(model);
                string val = valP as string;
               
                if (val == null && valP != null) {
                    val = JsonConvert.SerializeObject(valP);
                }
                if (!string.IsNullOrEmpty(val)) {
                    result += WebUtility.UrlEncode(key) + "=" + WebUtility.UrlEncode(val) + "&";
                }
            }

            result = result.TrimEnd('&');
            result = result.TrimEnd('?');
            
            // Appends a bare 32-hex-digit GUID token rather than a key=value pair, so each URL
            // differs; when no pair was added the result starts with '&' instead of '?'.
            if (unique) {
                result += "&" + Guid.NewGuid().ToString().Replace("-", "");
            }

            return result;
        }

        internal string BuildPostParams(object args) {
            return JsonConvert.SerializeObject(args);
        }


    }

    static class UrlBuilder {
        internal static string Combine(string url1, string url2) {
            if (string.IsNullOrEmpty(url2)) {
                return url1;
            }
            if (string.IsNullOrEmpty(url1)) {
                return url2;
            }

            if ((url1[url1.Length - 1] != '/') && (url2[0] != '/')) {
                url1 += "/";
            }

            if (url2[0] == '?' && url1[url1.Length - 1] == '/') {
                url1 = url1.Remove(url1.Length -1);
            }

            return url1 + url2;
        }
    }

    /// <summary>
    /// Each reader rejects a null stream and an empty seekable stream, then reads all the text
    /// through a StreamReader, which disposes the stream. A non-seekable empty body skips the
    /// length check and fails while parsing instead.
    /// </summary>
    static class ResponseReader {
        internal static string ReadString(Stream stm) {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }


            using (StreamReader sr = new StreamReader(stm))  {
                // Strips every leading and trailing double quote, so a JSON string reply comes
                // back as its bare text; escape sequences inside stay as written.
                return sr.ReadToEnd().Trim('"');
            }
        }

        /// <summary>
        /// Keeps only top-level properties. JToken.ToString gives a string property's text without
        /// quotes, a number's digits, and a nested object or array as formatted JSON text.
        /// </summary>
        internal static Dictionary<string, string> ReadJsonObject(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }
            using (StreamReader sr = new StreamReader(stm))  {
                Dictionary<string, string> metadata = new Dictionary<string, string>();
                JObject dobject = JObject.Parse(sr.ReadToEnd());

                foreach (var prop in dobject) {
                    metadata[prop.Key] = prop.Value.ToString();
                }

                return metadata;
            }
        }

        /// <summary>
        /// Each array element is flattened as in ReadJsonObject; a non-object element makes
        /// JObject.Parse throw.
        /// </summary>
        internal static IEnumerable<Dictionary<string, string>> ReadJsonObjects(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }

            Dictionary<string, string> metadata;
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            using (StreamReader sr = new StreamReader(stm))  {

                JArray arr = JArray.Parse(sr.ReadToEnd());

                foreach (var val in arr) {

                    metadata = new Dictionary<string, string>();
                    JObject dobject = JObject.Parse(val.ToString());

                    foreach (var prop in dobject) {
                        metadata[prop.Key] = prop.Value.ToString();
                    }
                    list.Add(metadata);
                }

                return list;
            }
        }
        internal static List<object> ReadJsonObjectsDynamic(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }

            List<object> list = new List<object>();
            using (StreamReader sr = new StreamReader(stm))  {

                JArray arr = JArray.Parse(sr.ReadToEnd());

                foreach (var val in arr) {

                    JObject dobject = JObject.Parse(val.ToString());

                    list.Add(dobject);
                }

                return list;
            }
        }
        /// <summary>
        /// Expects an array of arrays of objects and returns one list of JObjects per inner array;
        /// any other shape throws while parsing.
        /// </summary>
        internal static List<List<object>> ReadJsonObjectsListDynamic(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }

            List<List<object>> list = new List<List<object>>();
            using (StreamReader sr = new StreamReader(stm))  {

                JArray arr = JArray.Parse(sr.ReadToEnd());

                foreach (var val in arr) {
                    List<object> jarr = new List<object>();
                    JArray arr2 = JArray.Parse(val.ToString());

                    foreach (var val2 in arr2) {

                        JObject dobject = JObject.Parse(val2.ToString());

                        jarr.Add(dobject);
                    }

                    list.Add(jarr);
                }

                return list;
            }
        }
        /// <summary>
        /// String elements lose their quotes, while object or array elements come back as formatted
        /// JSON text.
        /// </summary>
        internal static IEnumerable<string> ReadJsonStrings(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }

            List<string> metadata = new List<string>();
            using (StreamReader sr = new StreamReader(stm))  {

                JArray arr = JArray.Parse(sr.ReadToEnd());

                foreach (var val in arr) {
                    metadata.Add(val.ToString());
                }
                return metadata;
            }
        }

        /// <summary>
        /// JSON true and false print as "True" and "False", which bool.Parse accepts; a quoted
        /// "yes" or any other text throws FormatException.
        /// </summary>
        internal static IEnumerable<bool> ReadJsonBools(Stream stm)  {
            if (stm == null) {
                throw new ArgumentNullException("Unexpected <null> return value");
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    throw new ArgumentException("Stream length must be greater than 0");
                }
            }

            List<bool> metadata = new List<bool>();
            using (StreamReader sr = new StreamReader(stm))  {

                JArray arr = JArray.Parse(sr.ReadToEnd());

                foreach (var val in arr) {
                    metadata.Add(bool.Parse(val.ToString()));
                }
                return metadata;
            }
        }
        /// <summary>
        /// Answers false for a null or empty seekable stream instead of throwing, so a 204 from
        /// postJson counts as no items. It returns true for an array with at least one element of
        /// any kind, and a body that is not an array still throws.
        /// </summary>
        internal static bool ListHasJsonObjects(Stream stm) {
            if (stm == null) {
                return false;
            }

            if (stm.CanSeek) {
                if (stm.Length == 0) {
                    return false;
                }
            }

            using (StreamReader sr = new StreamReader(stm))  {
                JArray arr = JArray.Parse(sr.ReadToEnd());

                return arr.Count > 0;
            }
        }
    }
}
