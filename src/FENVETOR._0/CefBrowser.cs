/*
 * Wraps a CefSharp ChromiumWebBrowser so that it fills its parent, uses CustomMenuHandler for
 * context menus, and keeps popups inside the same control. The constructor builds a
 * BrowserLifeSpanHandler, hands it the wrapped browser and the optional Debug sink, and registers
 * it. When a page asks for a new window, the handler logs the target and loads it in the parent
 * browser instead.
 */
using CefSharp;
using CefSharp.WinForms;
using System.Collections.Generic;
using System.Windows.Forms;


namespace FENVETOR._0 {
    class CefBrowser {
        public ChromiumWebBrowser browser { get; set; }
        CefSharp.WinForms.CefSettings cefSettings;
        List<ChromiumWebBrowser> browserTabs = new List<ChromiumWebBrowser>();

        private Debug debug;
        public CefBrowser(ChromiumWebBrowser browser, Debug debug) {
            this.debug = debug;
            this.browser = browser;
            browser.MenuHandler = new CustomMenuHandler();
            browser.Dock = DockStyle.Fill;

            BrowserLifeSpanHandler browserLifeSpanHandler = new BrowserLifeSpanHandler();
            // Must be set before any popup fires, because OnBeforePopup calls Load on it without a
            // null check.
            browserLifeSpanHandler.parentBrowser = browser;
            browserLifeSpanHandler.setDebug(debug);
            browser.LifeSpanHandler = browserLifeSpanHandler;
        }


        public void closeBrowser() {

        }


        public void loadPage(string url) {
            browser.Load(url);
        }



        void chromium_NavStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e) {
            e.Browser.GoForward();
            e.Browser.GoBack();
        }

    }

    public class BrowserLifeSpanHandler : CefSharp.ILifeSpanHandler {
        public ChromiumWebBrowser parentBrowser { get; set; }
        private Debug debug;

        public void setDebug(Debug debug) {
            this.debug = debug;
        }

        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser) {
            // Logging is skipped when setDebug was never called.
            if (debug != null) debug.addMessage("Popup detected. Target url : " + targetUrl, "DEBUG");

            newBrowser = null;

            // The popup's target replaces the current page in the parent browser, so no second
            // window or tab is opened.
            parentBrowser.Load(targetUrl);

            // Returning true tells CefSharp to cancel creating the popup; newBrowser stays null.
            return true;

        }


        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser) {
            
        }


        /// <summary>
        /// Returning false lets CefSharp carry out its default close handling.
        /// </summary>
        public bool DoClose(IWebBrowser browserControl, IBrowser browser) {
            return false;
        }


        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser) {
         
        }
    }
}
