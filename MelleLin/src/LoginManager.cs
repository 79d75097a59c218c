/*
 * Runs the sign-in flow. It opens an embedded browser on the identity login page and takes the
 * tokens from the query of the localhost address the browser is sent back to. It then uses the id
 * token to list the user's gateways, refreshing the token once if that fails. Optionally a dialog
 * lists those gateways, and the chosen one's id fetches a gateway token into Jwt. Each HTTP helper
 * runs synchronously by waiting on Task.Run and reports a non-success status as the text KO, which
 * callers turn into false or an empty string. Token, Plant, Jwt and login_success carry results
 * from one step to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Windows;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using System.Threading.Tasks;
using static System.Net.WebRequestMethods;

namespace MelleLin
{
    public class LoginManager
    {
        /// <summary>
        /// A successful refresh replaces this whole object; ElaborateLogin overwrites only its id
        /// and refresh tokens.
        /// </summary>
        public TokenInfo Token = null;
        /// <summary>
        /// Stays null until a gateway listing succeeds; login_success is derived from this, and
        /// form_Loaded enumerates it.
        /// </summary>
        public List<PlantInfo> Plant = null;
        public string SelectedHub = "";
        public JwtInfo Jwt = null;

        private PlantSelection formSelection = null;
        private BrowserManager newBrowser = null;
        /// <summary>
        /// Set only in ElaborateLogin, from whether Plant was filled.
        /// </summary>
        private bool login_success = false;

        public string CacheFolder = "";

        /// <summary>
        /// Reads one claim from the token payload; a claim that is not present throws from the
        /// dictionary indexer.
        /// </summary>
        public static string GetPayload(string jwt_token, string name)
        {
            var token = Utility.JwtDecoder.Decode(jwt_token);
            var val = token.Payload[name];
            return val.ToString();
        }

        public LoginManager()
        {
            Token = new TokenInfo();
        }

        public void Login(bool showDev = false)
        {
            newBrowser = new BrowserManager();
            newBrowser.Login = this;
            newBrowser.InitializeWebBrowser(
                title: "Login Home Gateway App",
                icon: Utility.Images.Convert(Properties.Resources.browser),
                width: 600,
                height: 800,
                resize: ResizeMode.NoResize,
                location: WindowStartupLocation.CenterScreen,
                CacheFolder
                );

            // The modal window blocks this call. Its source-change handler runs ElaborateLogin, so
            // by the time the call returns, login_success reflects the gateway listing.
            newBrowser.StartWebBrowser("https://api.identity.example/api/v1/identity/login?type=alsavan-app");

            if (showDev)
            {
                ShowDevices();
            }
        }

        private void ShowDevices()
        {
            // Without a successful listing there is no Plant to show, so no dialog opens and no
            // gateway token is requested.
            if (!login_success)
            {
                return;
            }

            formSelection = new PlantSelection();
            // The display name is the given_name and family_name claims joined by one space.
            formSelection.labelUserName.Content = GetPayload(Token.id_token, "given_name") + " " + GetPayload(Token.id_token, "family_name");
            formSelection.labelUserEmail.Content = GetPayload(Token.id_token, "email");

            formSelection.Loaded += form_Loaded;
            formSelection.ShowInTaskbar = false;
            // Returns when button_Click closes the window after a pick, or when the user closes
            // it, which leaves SelectedHub empty.
            formSelection.ShowDialog();
            SelectedHub = formSelection.SelectedHub; // Get the information from the fired event on the PlantSelectionWindow
            // An empty hub id, from closing without a pick, makes GetPlantToken return at once and
            // leaves Jwt unchanged.
            this.GetPlantToken(SelectedHub);
        }

        private void form_Loaded(object sender, RoutedEventArgs e)
        {
            //To bring the window on top of everything
            formSelection.Topmost = true;
            formSelection.Focus();
            formSelection.BringIntoView();
            // Resetting Topmost right after focusing raises the window once without keeping it
            // above every other window.
            formSelection.Topmost = false;

            //Traverse plants
            var model = new PlantViewModel();
            // Ascending order on the unsigned bookmark puts 0 before 1, and only a value of
            // exactly 1 shows as bookmarked.
            foreach (var i in Plant.OrderBy(f => f.bookmark).ToList())
            {
                var temp_button = new PlantElement(i.installationName, i.id, i.role, i.bookmark == 1);
                // Each row's name button reports its click to the dialog, which reads the gateway
                // id from the Tag set in PlantElement.
                temp_button.name.Click += formSelection.button_Click;
                model.ElementButtons.Add(temp_button);
            }

            //Data binding
            formSelection.DataContext = model;
        }

        public bool RefreshToken()
        {
            // Task.Run moves the awaits to the thread pool, so waiting here does not deadlock on a
            // UI thread's context; an HTTP exception surfaces as AggregateException. The refresh
            // token is appended as the query value.
            var refresh = Task.Run(() => refreshToken("https://api.identity.example/api/v1/identity/token/refresh/alsavan-app?refreshToken=",Token.refresh_token));
            refresh.Wait();
            return refresh.Result;
        }

        private async Task<bool> refreshToken(string pageUrl ,string refreshToken)
        {
            string result = await GetRequest(pageUrl+refreshToken);
            // Any successful body replaces Token entirely, including its id_token and
            // refresh_token.
            if (result != "KO")
            {
                Token = JsonConvert.DeserializeObject<TokenInfo>(result);
                return true;
            }
            return false;
        }

        public bool GetUserPlants()
        {
            var refresh = Task.Run(() => getUserPlants("https://api.hub.example/authorization/v1/devices"));
            refresh.Wait();
            return refresh.Result;
        }

        private async Task<bool> getUserPlants(string pageUrl)
        {
            string result = await GetRequestWithAuthorization(pageUrl, Token.id_token);
            // Unlike refreshToken, this also treats an empty body as failure.
            if (!string.IsNullOrEmpty(result) && result != "KO")
            {
                Plant = JsonConvert.DeserializeObject<List<PlantInfo>>(result);
                return true;
            }
            return false;
        }

        public bool GetPlantToken(string hubId)
        {
            if(string.IsNullOrEmpty(hubId))
            {
                return false;
            }

            // Blocks until the request completes; Jwt holds the parsed answer when it succeeded.
            Task.Run(() => getPlantToken("https://api.hub.example/authorization/v1/"+hubId)).Wait();
            return true;
        }

        private async Task<bool> getPlantToken(string pageUrl)
        {
            string result = await GetRequestWithAuthorization(pageUrl, Token.id_token);
            if (!string.IsNullOrEmpty(result) && result != "KO")
            {
                // The answer is read as JSON whose jwt and exp fields map onto JwtInfo.
                Jwt = JsonConvert.DeserializeObject<JwtInfo>(result);
                return true;
            }
            return false;
        }

        public string GetDeviceJson(string accessToken)
        {
            // No request is made without a token. An empty string is also getDeviceJson's failure
            // value, so callers see both cases the same way.
            if (string.IsNullOrEmpty(accessToken))
            {
                return "";
            }

            var refresh = Task.Run(() => getDeviceJson("https://api.hub.example/api/v1/hub", accessToken));
            refresh.Wait();
            return refresh.Result;
        }

        private async Task<string> getDeviceJson(string pageUrl, string accessToken)
        {
            string result = await GetRequestWithAuthorization(pageUrl, accessToken);
            if (!string.IsNullOrEmpty(result) && result != "KO")
            {
                return result;
            }
            return "";
        }

        private async Task<string> GetRequest(string pageUrl)
        {
            // A non-success status becomes the text KO rather than an exception, but network
            // failures still throw.
            using (HttpClient httpClient = new HttpClient())
            {
                HttpResponseMessage response = await httpClient.GetAsync(pageUrl);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    return "KO";
                }
            }
        }

        private async Task<string> GetRequestWithAuthorization(string pageUrl, string auth)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                // The given token goes in a Bearer Authorization header; the rest matches
                // GetRequest, including the KO result.
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, pageUrl))
                {
                    //Headers
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", auth);

                    //Sending GET request with Authorization Header
                    HttpResponseMessage response = await httpClient.SendAsync(requestMessage);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        return "KO";
                    }
                }
            }
        }

        //Events
        public void sourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            //Get Browser Source
            var source = ((WebView2)sender).Source;
            // The sender is the WebView2 control, because BrowserManager attaches this handler to
            // that control's SourceChanged event.
            ElaborateLogin(source);
        }

        private void ElaborateLogin(Uri source)
        {
            // Any address whose host contains localhost ends the browser step, such as a redirect
            // carrying id_token and refresh_token in its query.
            if (source.Host.Contains("localhost"))
            {
                // The window is closed before the network calls below, which still run inside this
                // event handler.
                newBrowser.Close();
                // A query key that is not present yields null from NameValueCollection.Get.
                Token.id_token = ExtractResponse(source, "id_token");
                Token.refresh_token = ExtractResponse(source, "refresh_token");

                LoginWithToken();
                // Login counts as successful only if the gateway list was obtained, possibly after
                // one refresh.
                login_success = Plant != null;
            }
        }

        /// <summary>
        /// A failed gateway listing triggers one token refresh. The loop exits on the first
        /// successful listing, the first failed refresh, or a failed listing after a refresh.
        /// </summary>
        public void LoginWithToken()
        {
            //Re-Attempt login
            bool res;
            bool refreshed = false;
            do
            {
                // Each pass reads Token.id_token again, so after RefreshToken replaces Token the
                // retry uses the new id token.
                res = GetUserPlants();
                if (!res)
                {
                    if (refreshed)
                    {
                        return;
                    }
                    Console.WriteLine("REFRESHING TOKEN - REQUIRED");
                    if (!RefreshToken())
                    {
                        Console.WriteLine("REFRESHING TOKEN - FAILED");
                        return;
                    }
                    Console.WriteLine("REFRESHING TOKEN - SUCCESS");
                    refreshed = true;
                }
            } while (!res);
        }

        private string ExtractResponse(Uri fullUri, string searchPattern)
        {
            // Parses only the query part of the URI; a fragment after # is not part of Uri.Query
            // and is not searched.
            return HttpUtility.ParseQueryString(fullUri.Query).Get(searchPattern);
        }
    }
}
