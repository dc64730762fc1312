// Stand-in fuer CefSharp (Chromium-Browser fuer WinForms): NuGet liefert CefSharp hier nicht, und eine
// Browser-Engine laeuft nicht unter Mono. ChromiumWebBrowser zeigt nur die zuletzt geladene Adresse an,
// fragt bei Popups den LifeSpanHandler und beim Rechtsklick den MenuHandler, wie CefSharp es tut.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp
{
    /// <summary>
    /// Imitates CefSharp's WinForms browser: the control paints its last loaded address as plain
    /// text, asks LifeSpanHandler about popups from OpenPopup, and lets MenuHandler trim a fixed
    /// five-entry menu on right click.
    /// </summary>
    public interface IWebBrowser { }
    public interface IBrowser
    {
        void GoBack();
        void GoForward();
    }
    public interface IFrame { }
    public interface IPopupFeatures { }
    public interface IWindowInfo { }
    public interface IBrowserSettings { }
    public interface IContextMenuParams { }

    public enum WindowOpenDisposition { Unknown, CurrentTab, NewForegroundTab, NewBackgroundTab, NewPopup, NewWindow }

    public class LoadingStateChangedEventArgs : System.EventArgs
    {
        public IBrowser Browser { get; set; }
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
    }

    public interface IMenuModel
    {
        int Count { get; }
        string GetLabelAt(int index);
        bool Clear();
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
    }

    class MenuModel : IMenuModel
    {
        private List<string> labels = new List<string> { "Back", "Forward", "Reload", "Print...", "View source" };
        public int Count { get { return labels.Count; } }
        public string GetLabelAt(int index) { return labels[index]; }
        public bool Clear() { labels.Clear(); return true; }
    }
}

namespace CefSharp.WinForms
{
    public class CefSettings { }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        public string Address { get; private set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }

        public ChromiumWebBrowser(string address)
        {
            Load(address);
        }

        public void Load(string url)
        {
            Address = url;
            Invalidate();
        }

        // Wie window.open einer Seite: der LifeSpanHandler entscheidet, ein eigenes Popup-Fenster gibt es hier nicht
        public void OpenPopup(string targetUrl)
        {
            bool noJavascriptAccess = false;
            IWebBrowser newBrowser;
            // The handler's return value is ignored and no popup window is ever made, whereas
            // CefSharp opens one when OnBeforePopup returns false.
            if (LifeSpanHandler != null)
                LifeSpanHandler.OnBeforePopup(this, null, null, targetUrl, "", WindowOpenDisposition.NewPopup, true, null, null, null, ref noJavascriptAccess, out newBrowser);
        }

        // Rechtsklick: Kontextmenue aus den Eintraegen, die der MenuHandler uebrig laesst
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Right) return;
            MenuModel model = new MenuModel();
            if (MenuHandler != null) MenuHandler.OnBeforeContextMenu(this, null, null, null, model);
            ContextMenuStrip = null;
            if (model.Count == 0) return;
            ContextMenuStrip = new ContextMenuStrip();
            for (int i = 0; i < model.Count; i++) ContextMenuStrip.Items.Add(model.GetLabelAt(i));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Address, Font, Brushes.Black, 10, 10);
        }
    }
}
