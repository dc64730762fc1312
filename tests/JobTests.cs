using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CefSharp.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENVETOR._0
{
    // Jede Aufgabe durch den Controller, wie Program.Main ihn startet,
    // gegen den Backend-Stand-in auf einem freien Port von 127.0.0.1.
    public class JobTests : IDisposable
    {
        private Backend.Backend backend;
        private string tempDir = Path.Combine(Path.GetTempPath(), "fenvetor-test-" + Guid.NewGuid());
        private List<Form> forms = new List<Form>();

        public JobTests()
        {
            Directory.CreateDirectory(tempDir);
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            if (backend != null) backend.stop();
            Directory.Delete(tempDir, true);
        }

        private static int freePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Backend-Stand-in mit den Beispieldaten, deren Vorgaben fuer neue Geraete change aendert
        private void startBackend(Action<JObject> change)
        {
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.json")));
            data["defaults"]["device"]["temp_dir"] = tempDir;
            change((JObject)data["defaults"]);
            string dataFile = Path.Combine(tempDir, "data.json");
            File.WriteAllText(dataFile, data.ToString());
            int port = freePort();
            backend = Backend.Backend.start(port, dataFile);
            // This must be set before startProgram, because the Controller builds its REST client
            // during construction.
            Environment.SetEnvironmentVariable("FENVETOR_REST_BASIC_URL", "http://127.0.0.1:" + port + "/api");
        }

        private Controller startProgram()
        {
            Controller controller = new Controller();
            forms.Add(controller.getKioskForm());
            // Show is used instead of Application.Run, so the test keeps control and can click
            // buttons directly.
            controller.getKioskForm().Show();
            return controller;
        }

        private static List<Button> buttons(Form form)
        {
            // Single also asserts there is exactly one button row. The list keeps the order in
            // which the buttons were added.
            return form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
        }

        private static Button button(Form form, string text)
        {
            // Fails when no button, or more than one, carries the text.
            return buttons(form).Single(b => b.Text == text);
        }

        private static string address(Form form)
        {
            return form.Controls.OfType<ChromiumWebBrowser>().Single().Address;
        }

        [Fact]
        public void Start_provisioniert_das_Geraet()
        {
            startBackend(d => { });
            Form form = startProgram().getKioskForm();
            Assert.Equal("Stadtbibliothek Musterstadt - Zentralbibliothek - OPAC:KIOSK:APP - ONLINE", form.Text);
        }

        [Fact]
        public void Unbekannter_Modus_und_fehlendes_Backend_geben_LOCK()
        {
            startBackend(d => d["device"]["mode"] = "FOO");
            // An unknown mode comes out as LOCK.
            Assert.EndsWith("- LOCK - ONLINE", startProgram().getKioskForm().Text);
            backend.stop();
            Form form = startProgram().getKioskForm();
            Assert.Equal(" -  - LOCK - OFFLINE", form.Text);
            Assert.Equal(new[] { "Beenden" }, buttons(form).Select(b => b.Text));
        }

        [Fact]
        public void Katalogrecherche_zeigt_den_Katalog_des_Geraets()
        {
            startBackend(d => { });
            Form form = startProgram().getKioskForm();
            Assert.Equal("https://opac.stadtbibliothek.example", address(form));
            button(form, "Stadtportal").PerformClick();
            // After a kiosk link, this second click is expected to bring the browser back to the
            // start page.
            button(form, "Katalogverbund").PerformClick();
            Assert.Equal("https://opac.stadtbibliothek.example", address(form));
        }

        [Fact]
        public void Kiosk_Links_ohne_Namen_geben_keinen_Button()
        {
            // Only slot 1 loses its name; the other links keep their buttons.
            startBackend(d => d["kiosk"]["name1"] = "");
            Form form = startProgram().getKioskForm();
            Assert.DoesNotContain(buttons(form), b => b.Text == "Stadtportal");
            button(form, "Fahrplan").PerformClick();
            Assert.Equal("https://fahrplan.example", address(form));
        }

        [Fact]
        public void Anwendungen_starten_und_Fehler_werden_protokolliert()
        {
            string app = Path.Combine(tempDir, "app.sh");
            // The script only touches a marker file next to itself, which proves that it ran.
            File.WriteAllText(app, "#!/bin/sh\ntouch \"$0.gestartet\"\n");
            // chmod makes the script executable, so this test needs a Unix-like system.
            System.Diagnostics.Process.Start("chmod", "+x " + app).WaitForExit();
            startBackend(d => { d["apps"]["app1"] = app; d["apps"]["app2"] = "/gibt/es/nicht"; });
            Controller controller = startProgram();
            button(controller.getKioskForm(), "Uhr").PerformClick();
            // The process runs on its own, so the marker is polled up to 50 times at 100 ms, 5
            // seconds in all.
            for (int i = 0; i < 50 && !File.Exists(app + ".gestartet"); i++) Thread.Sleep(100);
            Assert.True(File.Exists(app + ".gestartet"));
            // The button for the missing path must leave a message containing the path and keep
            // the window open.
            button(controller.getKioskForm(), "Augen").PerformClick();
            Assert.Contains(controller.getDebug().getMessages(), m => m.Contains("/gibt/es/nicht"));
            Assert.False(controller.getKioskForm().IsDisposed);
        }

        [Fact]
        public void Popups_laden_im_selben_Browser_und_es_gibt_kein_Kontextmenue()
        {
            CefBrowser cefBrowser = new CefBrowser(new ChromiumWebBrowser("https://opac.example"), new Debug());
            // The popup is expected to replace the address of the same browser.
            cefBrowser.browser.OpenPopup("https://popup.example");
            Assert.Equal("https://popup.example", cefBrowser.browser.Address);
            // OnMouseDown is protected, so reflection raises a right-button press at (5, 5) as a
            // user would.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cefBrowser.browser, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            Assert.Null(cefBrowser.browser.ContextMenuStrip);
        }

        [Fact]
        public void Debug_zeigt_alle_Meldungen_und_sendet_nach_Level()
        {
            startBackend(d => { });
            Form form = startProgram().getKioskForm();
            button(form, "Debug").PerformClick();
            // The Debug button opens a window owned by the kiosk form, and its single TextBox
            // holds the messages.
            string shown = form.OwnedForms.Single().Controls.OfType<TextBox>().Single().Text;
            Assert.Contains("Anzahl Monitore", shown);
            Assert.Contains("Script gespeichert", shown);
            Assert.Contains(backend.logs, l => ((string)l["log_info"]).Contains("Anzahl Monitore"));
            Assert.DoesNotContain(backend.logs, l => ((string)l["log_info"]).Contains("Script gespeichert"));
        }

        [Fact]
        public void Level_DEBUG_sendet_alles_ein_leeres_nichts()
        {
            startBackend(d => d["device"]["remote_debug_level"] = "DEBUG");
            startProgram();
            // At level DEBUG the script message is sent too, with DEBUG in debug_level.
            Assert.Contains(backend.logs, l => ((string)l["log_info"]).Contains("Script gespeichert") && (string)l["debug_level"] == "DEBUG");
            backend.stop();
            startBackend(d => d["device"]["remote_debug_level"] = "");
            startProgram();
            Assert.Empty(backend.logs);
        }

        [Fact]
        public void Beenden_Button_nach_modeend_beendet_das_Programm()
        {
            startBackend(d => d["device"]["modeend"] = "shutdown");
            Form form = startProgram().getKioskForm();
            // With modeend shutdown the quit button reads Herunterfahren. Closing a modeless form
            // disposes it.
            button(form, "Herunterfahren").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Scripts_stehen_dekodiert_unter_temp_dir_und_werden_ersetzt()
        {
            startBackend(d => { });
            startProgram();
            // The file holds the readable script, and its name carries the update date before the
            // script name.
            Assert.Equal("#!/bin/sh\necho Drucker einrichten\n", File.ReadAllText(Path.Combine(tempDir, "printer", "20261201-drucker.sh")));
            Assert.True(File.Exists(Path.Combine(tempDir, "pre_usage", "20261201-vorher.sh")));
            Assert.True(File.Exists(Path.Combine(tempDir, "post_usage", "20261201-nachher.sh")));
            backend.stop();
            // Only the printer date changes. tempDir survives the first start, so the new file
            // must take the old one's place and the folder holds just that file.
            startBackend(d => d["device"]["printer_script_updatedAt"] = "20261210");
            startProgram();
            Assert.Equal(new[] { "20261210-drucker.sh" }, Directory.GetFiles(Path.Combine(tempDir, "printer")).Select(Path.GetFileName));
        }

        // Der Testbefehl startet Xvfb mit +xinerama und zwei Bildschirmen
        [Fact]
        public void Monitore_werden_gezaehlt()
        {
            startBackend(d => { });
            // Expects the count for the two screens of the test display.
            Assert.Contains(startProgram().getDebug().getMessages(), m => m.Contains("Anzahl Monitore: 2"));
        }

        [Fact]
        public void Restzeit_aus_der_Token_Antwort()
        {
            AuthenticationDto dto = JsonConvert.DeserializeObject<AuthenticationDto>("{\"idvoucher\": 7, \"dauerlimit\": 3600000, \"sitzungsdauer\": 1500000}");
            // The remaining time is dauerlimit minus sitzungsdauer: 3600000 - 1500000 = 2100000
            // ms, or 2100 s.
            Assert.Equal(2100000, dto.getRestzeitInMilliseconds());
            Assert.Equal(2100, dto.getRestzeitInSeconds());
        }
    }
}
