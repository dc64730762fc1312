using CefSharp;

namespace FENVETOR._0 {
    // Kontextmenue des Kiosk-Browsers: alle Eintraege werden entfernt, der Benutzer bekommt keines
    class CustomMenuHandler : IContextMenuHandler {
        /// <summary>
        /// Runs on every menu opening. Clearing the model removes all default entries, so no menu
        /// is shown.
        /// </summary>
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model) {
            model.Clear();
        }
    }
}
