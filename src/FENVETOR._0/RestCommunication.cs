/*
 * Sends JSON to the backend with WebClient and parses the JSON answer into the expected DTO type.
 * Each public method only builds the relative URI and the body, and leaves the request to send.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace FENVETOR._0
{
    class RestCommunication
    {
        private string restBasicUrl;

        // Konstruktor
        public RestCommunication(string restBasicUrl)
        {
            this.restBasicUrl = restBasicUrl;
        }

        // Provisionierung: sendet das PAPdto dieses Geraets, liefert das PAPdto aus dem Backend
        public PAPdto getPAPdto(string uri, PAPdto papDto, Debug debug)
        {
            return send<PAPdto>(uri, JsonConvert.SerializeObject(papDto), debug);
        }

        public KioskURLDto getKioskUrlDto(string uri, int id, Debug debug)
        {
            // The id goes into the query string, so uri must not already carry one. A null body
            // makes this a GET.
            return send<KioskURLDto>(uri + "?id=" + id, null, debug);
        }

        public AppsDto getAppPathsDto(string uri, int id, Debug debug)
        {
            return send<AppsDto>(uri + "?id=" + id, null, debug);
        }

        // Logging an das Backend, ruft kein Debug auf (Debug.addMessage ruft diese Methode)
        public void setLoggingDto(string uri, string msg, string mac, string tag, string debugLevel)
        {
            LoggingDto loggingDto = new LoggingDto();
            loggingDto.log_info = msg;
            loggingDto.mac_adresse = mac;
            loggingDto.tag = tag;
            loggingDto.debug_level = debugLevel;
            // Passing null for debug means a failed log call is dropped silently. The parsed
            // answer is discarded.
            send<object>(uri, JsonConvert.SerializeObject(loggingDto), null);
        }

        // GET ohne body, sonst POST; bei Fehlern null
        private T send<T>(string uri, string body, Debug debug) where T : class
        {
            try
            {
                // A new WebClient is made for each request and disposed afterwards, so headers
                // never carry over between calls.
                using (WebClient webClient = new WebClient())
                {
                    webClient.Encoding = Encoding.UTF8;
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    // Base URL and uri are joined without a separator, so uri needs its own
                    // leading slash after a base ending in /api. UploadString posts by default.
                    string answer = body == null ? webClient.DownloadString(restBasicUrl + uri) : webClient.UploadString(restBasicUrl + uri, body);
                    return JsonConvert.DeserializeObject<T>(answer);
                }
            }
            catch (Exception e)
            {
                if (debug != null) debug.addMessage("Fehler bei " + uri + ": " + e.Message, "DEBUG");
                return null;
            }
        }
    }
}
