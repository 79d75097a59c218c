/*
 * Modal window hosting a WebView2 control. Navigation waits until the browser core exists. The
 * Loaded handler starts creating the core, optionally with a custom user data folder, and the
 * initialization-completed handler enables Navigate and loads the stored _url. Before that point
 * Navigate does nothing, so the start page is effectively whatever _url holds when initialization
 * finishes. When HeaderType is set, that header is added to every resource request. Commands
 * handle going back, going forward and reloading the start page.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows;
using System.Windows.Input;
using static System.Net.WebRequestMethods;

namespace MelleLin
{
    public partial class WebViewWindow : Window
    {
        private string _url;

        /// <summary>
        /// Stays false until the core exists, because CoreWebView2 is null before that and
        /// navigating through it would throw.
        /// </summary>
        private bool navigationEnabled = false;

        public string HeaderType = "";
        public string HeaderValue = "";

        /// <summary>
        /// Must be set before the window loads, because InitializeAsync reads it only then.
        /// </summary>
        public string CacheFolder = "";

        public WebViewWindow()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against the window itself.
            this.DataContext = this;
            this.Loaded += WebViewWindow_Loaded;
            _url = "";
        }

        /// <summary>
        /// Opens url once the browser is ready, for a page shown with Show or ShowDialog.
        /// </summary>
        public WebViewWindow(string url) : this()
        {
            _url = url;
        }

        /// <summary>
        /// The last string the page posted with window.chrome.webview.postMessage; null until then.
        /// </summary>
        public string CurrentValue { get; private set; }

        /// <summary>
        /// Takes the page's posted string as CurrentValue and closes the window, so a caller
        /// waiting on ShowDialog or Closed reads the answer.
        /// </summary>
        public void SetEvent()
        {
            // Each call adds one more handler, so calling this twice would run the close logic
            // twice per message.
            wbInstance.WebMessageReceived += (sender, e) =>
            {
                CurrentValue = e.TryGetWebMessageAsString();
                Close();
            };
        }

        /// <summary>
        /// This window shows no address bar, so the page's URL is never on screen.
        /// </summary>
        public void HideURL()
        {
        }

        /// <summary>
        /// Loaded does not wait for this method; the CoreWebView2InitializationCompleted event
        /// reports when it is done.
        /// </summary>
        private async void InitializeAsync()
        {
            if (CacheFolder != "")
            {
                // A null browser folder means the installed runtime is used; the user data folder
                // holds cookies and cache, so separate folders give separate sessions.
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(
                    userDataFolder: CacheFolder,
                    browserExecutableFolder: null,
                    options : null);
                await this.wbInstance.EnsureCoreWebView2Async(env);
            }
            else
            {
                await this.wbInstance.EnsureCoreWebView2Async();
            }
        }

        private void WebViewWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Replaces any icon set earlier, such as the one BrowserManager passes in, with the
            // embedded browser icon.
            this.Icon = Utility.Images.ToImageSource(Properties.Resources.browser_icon);

            // Subscribed before initialization starts so the completion event cannot be missed.
            this.wbInstance.CoreWebView2InitializationCompleted += wbInstance_CoreWebView2InitializationCompleted;
            InitializeAsync();
            // Usually has no effect here, because initialization has not completed yet; the
            // completion handler performs the real navigation.
            Navigate(_url);
        }

        public async void ClearCache()
        {
            // Needs an initialized core, and clears all profile data, including data in a custom
            // CacheFolder.
            await wbInstance.CoreWebView2.Profile.ClearBrowsingDataAsync(CoreWebView2BrowsingDataKinds.AllProfile);
        }

        public void ShowBrowser(string url)
        {
            // The stored URL is what loads once initialization completes, even if the Navigate
            // call below is skipped.
            _url = url;

            Navigate(url);

            this.ShowDialog();
        }

        public void Navigate(string url)
        {
            if (navigationEnabled)
            {
                wbInstance.CoreWebView2.Navigate(url);
            }
        }

        public void SetSize(double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }

        public void setUrl(string url)
        {
            // Unlike Navigate, this ignores navigationEnabled, so CoreWebView2 must already exist.
            if (url != null)
            {
                wbInstance.CoreWebView2.Navigate(url);
            }
        }

        private void BrowseBack_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The null check covers the command being queried before the control exists.
            e.CanExecute = this.wbInstance != null && this.wbInstance.CanGoBack;
        }

        private void BrowseBack_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.wbInstance.GoBack();
        }

        private void BrowseForward_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.wbInstance != null && this.wbInstance.CanGoForward;
        }

        private void BrowseForward_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.wbInstance.GoForward();
        }

        private void GoToPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void GoToPage_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Reloads the URL given to ShowBrowser or the constructor, not the page currently
            // shown.
            this.wbInstance.CoreWebView2.Navigate(_url);
        }

        private void wbInstance_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            
        }

        private void wbInstance_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            navigationEnabled = true;
            // A filter of * for all contexts makes every request raise WebResourceRequested;
            // without a filter the handler subscribed below never runs.
            if (HeaderType != "")
            {
                this.wbInstance.CoreWebView2.AddWebResourceRequestedFilter("*", CoreWebView2WebResourceContext.All);
            }
            // First real navigation, to whatever _url holds when initialization finishes.
            this.wbInstance.CoreWebView2.Navigate(_url);
            this.wbInstance.CoreWebView2.WebResourceRequested += wbInstance_WebResourceRequested;
        }

        private void wbInstance_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            // SetHeader replaces any existing value of that header on each filtered request.
            e.Request.Headers.SetHeader(HeaderType, HeaderValue);
        }
    }
}
