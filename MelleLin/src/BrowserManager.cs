/*
 * Wraps one WebViewWindow so callers can set it up, attach it to a native owner window and show it
 * modally at a URL. InitializeWebBrowser must run first, because Close, SetParent and
 * StartWebBrowser all use the window it creates. Login must be set before that call, or its
 * sourceChanged handler is never attached to the browser control.
 */
using System;
using System.Windows;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Interop;
using Microsoft.Web.WebView2.Core;
using static System.Net.WebRequestMethods;
using System.Windows.Media;

namespace MelleLin
{
    public class BrowserManager
    {
        WebViewWindow wv2Window = null;

        public LoginManager Login = null;

        public void InitializeWebBrowser(string title, ImageSource icon, double width, double height, ResizeMode resize, WindowStartupLocation location, string cache_folder = "")
        {
            wv2Window = new WebViewWindow();
            wv2Window.Title = title;
            wv2Window.Icon = icon;
            wv2Window.ResizeMode = resize;
            wv2Window.WindowStartupLocation = location;
            wv2Window.SetSize(width, height);
            wv2Window.CacheFolder = cache_folder;
            if (Login != null)
            {
                // Every address the embedded browser reaches is passed to the login logic, which
                // watches for the redirect that carries the tokens.
                wv2Window.wbInstance.SourceChanged += Login.sourceChanged;
            }
        }

        public void Close()
        {
            wv2Window.Close();
        }

        public void SetParent(IntPtr handle)
        {
            var interopHelper = new WindowInteropHelper(wv2Window);
            // Setting the native owner handle ties this WPF window to a non-WPF parent window, so
            // it stays above that window and minimizes with it.
            interopHelper.Owner = handle;
        }

        public void StartWebBrowser(string pageUrl)
        {
            // Blocks until the window closes, because ShowBrowser ends with ShowDialog.
            wv2Window.ShowBrowser(pageUrl);
        }
    }
}
