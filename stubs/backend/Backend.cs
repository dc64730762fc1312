// Stand-in fuer das REST-Backend von FENVETOR (Provisionierung, kiosk.php, app.php, logging/update.php unter /api):
// ein HttpListener auf 127.0.0.1 mit einem gegebenen Port, der seine Geraete aus einer gegebenen JSON-Datei liest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class Backend
    {
        private HttpListener listener = new HttpListener();
        private JArray devices;     // je Geraet: device (PAPdto), kiosk (KioskURLDto), apps (AppsDto)
        private JObject defaults;   // Vorgaben des Mandanten fuer ein neues Geraet
        public List<JObject> logs = new List<JObject>();   // jedes empfangene LoggingDto

        static void Main(string[] args)
        {
            start(int.Parse(args[0]), args[1]);
            Console.WriteLine("Backend-Stand-in: http://127.0.0.1:" + args[0] + "/api");
            Thread.Sleep(Timeout.Infinite);
        }

        public static Backend start(int port, string dataFile)
        {
            JObject data = JObject.Parse(File.ReadAllText(dataFile));
            Backend backend = new Backend { devices = (JArray)data["devices"], defaults = (JObject)data["defaults"] };
            backend.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            backend.listener.Start();
            new Thread(backend.run) { IsBackground = true }.Start();
            return backend;
        }

        public void stop()
        {
            listener.Close();
        }

        private void run()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                JToken answer;
                lock (this)
                {
                    answer = handle(context.Request);
                }
                context.Response.StatusCode = answer == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private JToken handle(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (path == "/api/device/provisioning_j20240418.php")
            {
                JObject posted = JObject.Parse(body);
                JObject known = devices.Cast<JObject>().FirstOrDefault(d => (string)d["device"]["mac"] == (string)posted["mac"]);
                if (known == null)
                {
                    known = (JObject)defaults.DeepClone();
                    known["device"]["id"] = (devices.Select(d => (int)d["device"]["id"]).DefaultIfEmpty(0).Max() + 1).ToString();
                    known["device"]["mac"] = posted["mac"];
                    known["device"]["ipAddress"] = posted["ipAddress"];
                    known["device"]["version"] = posted["version"];
                    devices.Add(known);
                    Console.WriteLine("Neues Geraet " + known["device"]["id"] + ": " + posted["mac"]);
                }
                return known["device"];
            }
            if (path == "/api/device/kiosk.php" || path == "/api/device/app.php")
            {
                JObject device = devices.Cast<JObject>().FirstOrDefault(d => (string)d["device"]["id"] == request.QueryString["id"]);
                if (device == null)
                {
                    return null;
                }
                JObject records = (JObject)device[path.EndsWith("kiosk.php") ? "kiosk" : "apps"].DeepClone();
                records["id"] = int.Parse(request.QueryString["id"]);
                return records;
            }
            if (path == "/api/logging/update.php")
            {
                JObject loggingDto = JObject.Parse(body);
                logs.Add(loggingDto);
                Console.WriteLine("Log: " + loggingDto.ToString(Newtonsoft.Json.Formatting.None));
                return new JObject();
            }
            return null;
        }
    }
}
