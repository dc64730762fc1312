/*
 * Builds the kiosk window from the device settings in DataManager. The title shows tenant,
 * location, mode and state, and a ChromiumWebBrowser wrapped in CefBrowser starts on the catalog
 * URI. A top-docked row gets buttons for each enabled menu group, added in the order catalog,
 * kiosk links, applications, debug and quit. Each button's click handler captures its own URL or
 * path, and launch failures and the debug view both go through the shared Debug instance.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace FENVETOR._0
{
    // Kiosk-Fenster: Browser und eine Zeile Buttons nach den Einstellungen des Geraets
    class KioskForm : Form
    {
        private Debug debug;
        private CefBrowser cefBrowser;
        private FlowLayoutPanel buttonLeiste = new FlowLayoutPanel();

        // Konstruktor
        public KioskForm(Debug debug, ConstantDefinition constant, DataManager dataManager, Dictionary dictionary)
        {
            this.debug = debug;
            // Empty settings still leave the separators, e.g. empty tenant and location with mode
            // LOCK and state OFFLINE give " -  - LOCK - OFFLINE".
            Text = dataManager.getTenantName() + " - " + dataManager.getLocationName() + " - " + dataManager.getCurrentMode() + " - " + dataManager.getCurrentState();
            // The window takes the size and position of the primary screen only.
            Bounds = Screen.PrimaryScreen.Bounds;
            cefBrowser = new CefBrowser(new ChromiumWebBrowser(constant.getKatalogDefaultURI()), debug);
            Controls.Add(cefBrowser.browser);
            buttonLeiste.Dock = DockStyle.Top;
            buttonLeiste.AutoSize = true;
            Controls.Add(buttonLeiste);

            if (dataManager.getMenueItemKatalogRecherche())
            {
                // The catalog URI is read when the button is clicked, from the same
                // ConstantDefinition, so it matches the start page set by Controller.
                addButton(constant.getKatalogDefaultName(), (s, e) => cefBrowser.loadPage(constant.getKatalogDefaultURI()));
            }
            if (dataManager.getMenueItemKiosk())
            {
                // Each slot is checked on its own, so a slot with an empty name is skipped without
                // affecting the others.
                addKioskButton(dataManager.getKioskButton1Name(), dataManager.getKioskButton1Url());
                addKioskButton(dataManager.getKioskButton2Name(), dataManager.getKioskButton2Url());
                addKioskButton(dataManager.getKioskButton3Name(), dataManager.getKioskButton3Url());
                addKioskButton(dataManager.getKioskButton4Name(), dataManager.getKioskButton4Url());
                addKioskButton(dataManager.getKioskButton5Name(), dataManager.getKioskButton5Url());
            }
            if (dataManager.getMenueItemAnwendungen())
            {
                addAppButton(dataManager.getAppButton1Name(), dataManager.getApp1Path());
                addAppButton(dataManager.getAppButton2Name(), dataManager.getApp2Path());
                addAppButton(dataManager.getAppButton3Name(), dataManager.getApp3Path());
                addAppButton(dataManager.getAppButton4Name(), dataManager.getApp4Path());
                addAppButton(dataManager.getAppButton5Name(), dataManager.getApp5Path());
            }
            if (dataManager.getMenueItemDebug())
            {
                addButton("Debug", (s, e) => showMessages());
            }
            if (dataManager.getMenueItemBeenden())
            {
                // The button text is looked up in Dictionary for language de from the device's
                // wording key. The click closes this main form, which ends Application.Run.
                addButton(dictionary.getValue(dataManager.getBeendenButtonWording(), "de"), (s, e) => Close());
            }
        }

        private void addButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            buttonLeiste.Controls.Add(button);
        }

        private void addKioskButton(string name, string url)
        {
            if (name != "")
            {
                // The lambda captures this call's url parameter, so every button keeps its own
                // target.
                addButton(name, (s, e) => cefBrowser.loadPage(url));
            }
        }

        private void addAppButton(string name, string path)
        {
            if (name != "")
            {
                addButton(name, (s, e) => startApp(path));
            }
        }

        private void startApp(string path)
        {
            try
            {
                // Any exception here, such as a missing file, is logged at INFO instead of leaving
                // the click handler, so the kiosk window stays open.
                Process.Start(path);
            }
            catch (Exception e)
            {
                debug.addMessage("Anwendung konnte nicht gestartet werden: " + path + " (" + e.Message + ")", "INFO");
            }
        }

        // Zeigt alle Debug-Meldungen in einem eigenen Fenster
        private void showMessages()
        {
            Form debugForm = new Form();
            debugForm.Text = "Debug";
            TextBox textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.Dock = DockStyle.Fill;
            // Messages are joined without a separator. \n becomes \r\n because a multiline TextBox
            // breaks lines only at \r\n.
            textBox.Text = string.Concat(debug.getMessages()).Replace("\n", "\r\n");
            debugForm.Controls.Add(textBox);
            // Passing this makes the window owned by the kiosk form, so it appears in OwnedForms
            // and closes with it.
            debugForm.Show(this);
        }
    }
}
