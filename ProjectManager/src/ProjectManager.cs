/*
 * Signs the user in to a cloud portal, lists that user's cloud projects, and downloads and
 * installs a chosen project archive. Login starts a local HTTP listener, opens the portal's login
 * page in the browser with a redirect back to that listener, and takes the user name and token
 * from the callback's query string; on Windows the token is saved in the credential store, so a
 * later CloudManager can restore it while its exp claim is still in the future. GetProjects sends
 * the token as a bearer credential, replaces the project list and asks the open window to redraw
 * its cloud icons. DownloadProject must run before UpdateProject: it buffers the archive in
 * memory, and UpdateProject reads the project name from the archive's cfg.xml, replaces the
 * project folder on disk and reloads the project list.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProjectManager
{
    /// <summary>
    /// Holds the signed-in user, the last fetched project list and the last downloaded archive, and
    /// keeps the status flags that the UI reads between calls.
    /// </summary>
    public class CloudManager
    {
        /// <summary>
        /// Created by Login when it is needed and disposed in Login's finally block, so it is null
        /// whenever no login is running.
        /// </summary>
        private LocalServerService _login_server;
        private CloudUser _user;
        private CloudProjects _projects;
        /// <summary>
        /// Set only by a download that completes, rewound to position 0; UpdateProject returns an
        /// empty string while it is null.
        /// </summary>
        private Stream _file_stream;
        private bool _refresh;
        /// <summary>
        /// True after an attempt with a token has failed; cleared by a successful fetch, by Logout,
        /// or by GetProjects when nobody is logged in.
        /// </summary>
        private bool _syncFailed;
        /// <summary>
        /// True only while GetProjects has a request in flight; every exit path of GetProjects sets
        /// it back to false.
        /// </summary>
        private bool _isFetchingProjects;
        /// <summary>
        /// With 2 retries GetProjectsWithRetry makes at most 3 attempts and waits 15 s before the
        /// second and third, so the delays add up to 30 s on top of each request's 10 s timeout.
        /// </summary>
        private const int GET_PROJECTS_RETRIES = 2;
        private const int GET_PROJECTS_RETRY_DELAY_MS = 15000;

        public CloudUser User => _user;

        public CloudProjects Projects => _projects;

        public bool Refresh
        {
            get => _refresh;
            set => _refresh = value;
        }

        public bool SyncFailed => _syncFailed;

        public bool IsFetchingProjects => _isFetchingProjects;

        /// <summary>The cloud portal (login page, project list and project download).</summary>
        private static string CloudServer => commComponents.CloudElrivexApiClient.CloudServer;

        /// <summary>
        /// Starts signed out and restores the stored credential only when its token carries an exp
        /// claim that parses as a whole number of Unix seconds and lies strictly after the current
        /// second.
        /// </summary>
        public CloudManager()
        {
            this._user = new CloudUser();
            this._projects = new CloudProjects();
            this._syncFailed = false;
            this._isFetchingProjects = false;

            if (Utils.WindowsCredentialManager.ReadCredential("GarvaVioConfigurator", out var username, out var password))
            {
                // The comparison is strict, so a token whose exp equals the current second is
                // already treated as expired and the user stays signed out.
                if (ulong.TryParse(LoginUtility.ExtractTagFromToken(password, "exp"), out ulong exp) && exp > (ulong)DateTimeOffset.Now.ToUnixTimeSeconds())
                {
                    this._user.user_name = username;
                    this._user.user_token = password;
                }
            }
        }

        /// <summary>
        /// Returns true only when the callback brought a token that has not expired and the token
        /// was stored (on Windows) or kept for the session (elsewhere); any exception along the way
        /// yields false.
        /// </summary>
        public async Task<bool> Login()
        {
            bool success = false;

            try
            {
                if (_login_server == null) _login_server = new LocalServerService();
                // The listener must be running before the browser is opened so that the portal's
                // redirect finds something to answer it.
                _login_server.Start();

                // The redirect address given to the portal must match the listener's prefix in
                // LocalServerService, or the callback never reaches this process.
                string redirectUri = await LoginManager.StartLoginGetAsync(CloudServer + "/portal/login.php?redirect_uri=http://localhost:54648", _login_server);
                Uri uri = new Uri(redirectUri);
                var parameters = System.Web.HttpUtility.ParseQueryString(uri.Query);

                // Writes every callback parameter to the console, with the token's value masked.
                foreach (string key in parameters.AllKeys)
                {
                    string value = key == "token" ? "***" : parameters[key];
                    Console.WriteLine($"{key}: {value}");
                }

                // As for a stored token, one whose exp claim is not in the future is not taken.
                if (!(ulong.TryParse(LoginUtility.ExtractTagFromToken(parameters["token"], "exp"), out ulong exp) && exp > (ulong)DateTimeOffset.Now.ToUnixTimeSeconds()))
                    return false;
                // A callback with no user parameter leaves user_name null, while the token is
                // still taken.
                _user.user_name = parameters["user"];
                _user.user_token = parameters["token"];

                // The credential is saved under the same target name the constructor reads and
                // Logout deletes. Login reports success only if this write succeeded. Off Windows
                // there is no credential store: the token is kept for this session only, and the
                // login succeeds when the callback brought one.
                success = Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? Utils.WindowsCredentialManager.SaveCredential("GarvaVioConfigurator", _user.user_name, _user.user_token)
                    : _user.IsLoggedIn;
                if (!success)
                {
                    int error = Marshal.GetLastWin32Error();
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit, including the early return for an expired token, so the port
                // is freed and any pending wait is cancelled.
                if (_login_server != null)
                {
                    _login_server.Dispose();
                    _login_server = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Contains no await, so the whole body runs before the caller resumes; the UI is notified
        /// last so its icons show the signed-out state.
        /// </summary>
        public async void Logout()
        {
            Utils.WindowsCredentialManager.DeleteCredential("GarvaVioConfigurator");
            _user = new CloudUser();
            _projects = new CloudProjects();
            _syncFailed = false;
            _isFetchingProjects = false;
            NotifyProjectsUpdated();
        }

        /// <summary>
        /// Fetches cloud projects with up to two retries after a delay if an attempt fails (e.g. SSO timing, network).
        /// Does not clear the discovered projects list on failure so the UI can keep showing discovered projects.
        /// </summary>
        public async Task GetProjectsWithRetry()
        {
            // Attempt 0 runs at once, and attempts 1 and 2 wait first; if all three fail, the
            // method returns without throwing and leaves SyncFailed true.
            for (int attempt = 0; attempt <= GET_PROJECTS_RETRIES; attempt++)
            {
                if (attempt > 0)
                    await Task.Delay(GET_PROJECTS_RETRY_DELAY_MS);
                // Checked again after each delay, so a Logout during the wait ends the retries.
                if (!_user.IsLoggedIn)
                    return;
                if (await GetProjects())
                    return;
            }
        }

        /// <summary>
        /// Returns true only when the call succeeds at the HTTP level and the body deserializes
        /// with IsSuccess set; on failure the previous project list is kept.
        /// </summary>
        public async Task<bool> GetProjects()
        {
            if (!_user.IsLoggedIn)
            {
                _syncFailed = false;
                _isFetchingProjects = false;
                return false;
            }

            _isFetchingProjects = true;

            try
            {
                // A new client is built for each call with a 10 s timeout; a timeout throws and
                // ends in the failure path below.
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _user.user_token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    
                    string projectsApiHostAddress = CloudServer + "/cloud/api/get_servers_projects.php";
                    // The request has no body and is sent as a POST; the caller is identified only
                    // by the bearer header.
                    HttpResponseMessage response = await client.PostAsync(projectsApiHostAddress, null);
                    
                    if (response.IsSuccessStatusCode)
                    {
                        string jsonString = await response.Content.ReadAsStringAsync();
                        CloudProjects cloudProjects = Newtonsoft.Json.JsonConvert.DeserializeObject<CloudProjects>(jsonString);
                        // A 2xx response whose body is empty or reports no success still counts as
                        // a failure.
                        if (cloudProjects != null && cloudProjects.IsSuccess)
                        {
                            _projects = cloudProjects;
                            _syncFailed = false;
                            _isFetchingProjects = false;
                            NotifyProjectsUpdated();
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached on a non-success status, an unusable body or any exception; _projects is
            // left as it was so the UI can go on showing it.
            _syncFailed = true;
            _isFetchingProjects = false;
            NotifyProjectsUpdated();
            return false;
        }

        /// <summary>
        /// Reaches the open window through the shared project manager instance and skips the redraw
        /// when there is no window, it is disposed, or its handle does not yet exist; the call is
        /// made directly on the caller's thread.
        /// </summary>
        private static void NotifyProjectsUpdated()
        {
            OpenWindow form = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject?.OpenFormInstance;
            if (form != null && !form.IsDisposed && form.IsHandleCreated)
                form.UpdateCloudIcons();
        }


        // Downloads the zip into memory, with optional progress reporting.
        // progress.Report((bytesRead, totalBytes, statusMessage))
        public async Task<bool> DownloadProject(
            string serial, string password,
            IProgress<(long bytesRead, long totalBytes, string status)> progress = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Progress uses -1 as totalBytes to mean the size is unknown; status-only reports
                // carry 0 bytes read.
                progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusConnecting));

                var client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(60);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _user.user_token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

                // The serial and master password travel as form fields in the POST body, and the
                // bearer token goes in the header.
                var formData = new FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string>
                {
                    { "server_serial", serial },
                    { "master_password", password },
                });

                var projectDownloaderApiHostAddress = CloudServer + "/cloud/api/download_project_cfg.php";

                progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusDownloadStarted));

                var request = new HttpRequestMessage(HttpMethod.Post, projectDownloaderApiHostAddress)
                {
                    Content = formData
                };

                // ResponseHeadersRead returns once the headers arrive, so the body is streamed
                // chunk by chunk below and progress can be reported while the download runs.
                var response = await client.SendAsync(request,
                    HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                if (response.IsSuccessStatusCode)
                {
                    // Null when the server sends no Content-Length; the status then shows only the
                    // bytes read so far, and -1 is reported as the total.
                    var totalBytes = response.Content.Headers.ContentLength;

                    using (var contentStream = await response.Content.ReadAsStreamAsync())
                    {
                        var ms = new MemoryStream();
                        var buffer = new byte[8192];
                        long totalRead = 0;
                        int read;

                        // Each read returns up to 8192 bytes. With a Content-Length of 20000, the
                        // first full chunk shows "8 KB / 19 KB", since both figures are whole
                        // kilobytes after integer division.
                        while ((read = await contentStream.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            await ms.WriteAsync(buffer, 0, read, cancellationToken);
                            totalRead += read;
                            string downloadingStatus = ProjectManager.Resources.CloudProjectLanguages.statusDownloading + $"{totalRead / 1024} KB";
                            if (totalBytes.HasValue && totalBytes > 0)
                                downloadingStatus += $" / {totalBytes.Value / 1024} KB";
                            progress?.Report((totalRead, totalBytes ?? -1, downloadingStatus));
                        }

                        // The buffer is stored only after the whole body has been read, so a
                        // cancelled or failed download keeps the previously stored archive.
                        ms.Position = 0;
                        _file_stream = ms;
                    }
                    return true;
                }
                else
                {
                    // On a non-success status the server's body text is appended to the error
                    // status, and the method returns false.
                    var error = await response.Content.ReadAsStringAsync();
                    progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusError + error));
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation reports its own status and returns false instead of the generic
                // download-error message.
                progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusDownloadCancelled));
                return false;
            }
            catch (Exception ex)
            {
                progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.captionDownloadError + ex.Message));
            }
            return false;
        }


        /// <summary>
        /// Same as the full overload with no old folder, so only a folder already named after the
        /// archive's project is replaced.
        /// </summary>
        public string UpdateProject(string timestamp, IProgress<(long bytesRead, long totalBytes, string status)> progress = null)
        {
            return UpdateProject(timestamp, null, progress);
        }

        /// <summary>
        /// Updates the project: reads cfg.xml to get the project name, deletes the OLD project folder so the list
        /// shows the cloud version (not the previous one), then extracts the downloaded project into the projects folder and refreshes.
        /// </summary>
        /// <param name="timestamp">Timestamp from cloud API (Unix seconds or date string) to set cfg.xml file date.</param>
        /// <param name="oldProjectDirectory">If non-null, current project folder being updated is deleted before extracting the new one, so only one folder remains (the updated one).</param>
        /// <param name="progress">Optional progress (bytesRead, totalBytes, status) for status label and progress bar.</param>
        public string UpdateProject(string timestamp, string oldProjectDirectory, IProgress<(long bytesRead, long totalBytes, string status)> progress = null)
        {
            try
            {
                // Nothing has been downloaded yet, so an empty string is returned with no progress
                // report.
                if (_file_stream == null)
                    return string.Empty;

                progress?.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusUpdate));
                Stream useStream = _file_stream;
                // The archive is read twice (once for the name, once to extract), and each pass
                // rewinds, so a stream that cannot seek is first copied into memory.
                if (!_file_stream.CanSeek)
                {
                    var ms = new MemoryStream();
                    _file_stream.CopyTo(ms);
                    ms.Position = 0;
                    useStream = ms;
                }
                else
                {
                    _file_stream.Position = 0;
                }

                string projectName = string.Empty;

                // First pass: only an entry named exactly cfg.xml at the archive root matches; it
                // is opened with the cloud export password, and its root element's name becomes
                // the project name and folder name, e.g. a root element Plant gives the folder
                // Plant.
                using (var zip = Ionic.Zip.ZipFile.Read(useStream))
                {
                    foreach (var entry in zip)
                    {
                        if (entry.FileName == "cfg.xml")
                        {
                            using (Stream entryStream = entry.OpenReader(Utils.StaticRes.ExportForCloudPassword))
                            {
                                var xdoc = new System.Xml.XmlDocument();
                                xdoc.Load(entryStream);
                                projectName = xdoc.DocumentElement.Name;
                                break;
                            }
                        }
                    }
                }
                // Empty only when the archive has no root cfg.xml; a cfg.xml that cannot be read
                // or parsed throws and ends in the catch below.
                if (string.IsNullOrEmpty(projectName))
                {
                    if (progress != null)
                        progress.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusProjectNameNotFound));
                    return string.Empty;
                }
                if (progress != null)
                    progress.Report((0, -1, string.Format(ProjectManager.Resources.CloudProjectLanguages.statusUpdating, projectName)));

                string targetFolder = System.IO.Path.Combine(
                    ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory,
                    projectName);

                // Remove OLD project folder first so the projects list shows only the updated (cloud) version, not the previous one.
                if (!string.IsNullOrEmpty(oldProjectDirectory) && System.IO.Directory.Exists(oldProjectDirectory) &&
                    !string.Equals(oldProjectDirectory.TrimEnd('\\', '/'), targetFolder.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                {
                    // Paths are compared without trailing slashes and ignoring case, so an old
                    // folder that is the open project is closed and cleared before it is deleted.
                    if (string.Equals(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory?.TrimEnd('\\', '/'),
                        oldProjectDirectory.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                    {
                        ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = "";
                        ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.CloseProject();
                    }
                    try
                    {
                   
                        // Migrate pinned entry from old project name to new one.
                        string oldProjName = System.IO.Path.GetFileName(oldProjectDirectory.TrimEnd('\\', '/'));
                        // If the old name is pinned, the pin is renamed, e.g. pins [A, B] with old
                        // A and new C become [C, B]; if the old name is not pinned, any pin on the
                        // new name is removed, so [B, C] with old A and new C become [B].
                        var pinned = commComponents.ApplicationSettings.GetPinnedProjects();
                        int idx = pinned.FindIndex(n => string.Equals(n, oldProjName, StringComparison.OrdinalIgnoreCase));
                        if (idx >= 0)
                        {
                            pinned[idx] = projectName;
                            commComponents.ApplicationSettings.SetPinnedProjects(pinned);
                        }
                        else if (pinned.RemoveAll(n => string.Equals(n, projectName, StringComparison.OrdinalIgnoreCase)) > 0)
                        {
                            commComponents.ApplicationSettings.SetPinnedProjects(pinned);
                        }
                        // Deletes the old folder recursively; any failure here, including in the
                        // pin update, is swallowed and the update goes on.
                        System.IO.Directory.Delete(oldProjectDirectory, true);
                    }
                    catch { /* ignore: folder may be locked */ }
                }

                // The target folder itself is about to be deleted, so it is closed first if it is
                // the project currently open.
                if (string.Equals(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory?.TrimEnd('\\', '/'),
                    targetFolder.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                {
                    ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = "";
                    ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.CloseProject();
                }

                // Removing the existing target first means the folder ends up holding only the
                // archive's files, with nothing left over from before.
                if (System.IO.Directory.Exists(targetFolder))
                    System.IO.Directory.Delete(targetFolder, true);

                useStream.Position = 0;
                using (var zip = Ionic.Zip.ZipFile.Read(useStream))
                {
                    // The password set on the archive applies to every entry that ExtractAll
                    // writes.
                    zip.Password = Utils.StaticRes.ExportForCloudPassword;
                    zip.ExtractAll(targetFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }

                // Must run after extraction, because the scheme files only exist on disk from that
                // point.
                RenameXmlSFiles(targetFolder);

                // A positive whole number is taken as Unix seconds and applied as UTC; anything
                // else is parsed as a date string in local time; a value that fits neither leaves
                // the file's date as extracted.
                if (!string.IsNullOrEmpty(timestamp))
                {
                    string cfgPath = System.IO.Path.Combine(targetFolder, "cfg.xml");
                    if (System.IO.File.Exists(cfgPath))
                    {
                        if (ulong.TryParse(timestamp, out ulong ts) && ts > 0)
                        {
                            var dt = DateTimeOffset.FromUnixTimeSeconds((long)ts).UtcDateTime;
                            System.IO.File.SetLastWriteTimeUtc(cfgPath, dt);
                        }
                        else if (DateTime.TryParse(timestamp, out var dt))
                        {
                            System.IO.File.SetLastWriteTime(cfgPath, dt);
                        }
                    }
                }

                if (useStream is MemoryStream)
                    useStream.Dispose();

                if (progress != null)
                    progress.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusRefreshing));

                // Reloads the projects from disk and then refreshes the list, if a window is open,
                // so the new folder appears.
                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.LoadInMemoryStoredProjectsAndInitializeSnapshotsEnvirorment();
                var form = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.OpenFormInstance;
                if (form != null && !form.IsDisposed)
                    form.RefreshProjectsList();

                if (progress != null)
                    progress.Report((100, 100, ProjectManager.Resources.CloudProjectLanguages.statusSuccess));

                return projectName;
            }
            catch (Exception extractEx)
            {
                // Any exception reports its message and returns an empty string; steps already
                // done, such as deleting folders, are not undone.
                if (progress != null)
                    progress.Report((0, -1, ProjectManager.Resources.CloudProjectLanguages.statusError + extractEx.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// Renames the *.xml_s files in the schemes folder to *.xml so the project can be loaded (they are exported as _s but it's not a valid format for the app).
        /// </summary>
        private void RenameXmlSFiles(string targetFolder)
        {
            try
            {
                var schemesPath = Path.Combine(targetFolder, "schemes");
                if (!Directory.Exists(schemesPath)) return;
                foreach (var file in Directory.GetFiles(schemesPath, "*.xml_s"))
                {
                    // Extract new name going to drop the last characters (_s) 
                    string newName = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + ".xml");
                    if (File.Exists(newName))
                        File.Delete(newName);
                    File.Move(file, newName);
                }
            }
            catch {  }
        }

    

    }

    /// <summary>
    /// Opens the portal's login page in the system browser and waits for the local listener to
    /// receive the redirect.
    /// </summary>
    public static class  LoginManager
    {
        public static async Task<string> StartLoginGetAsync(string baseUrl, LocalServerService _server)
        {
            // The wait is registered before the browser opens so that a callback arriving quickly
            // is not missed.
            var uriTask = _server.WaitForResponse();
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(baseUrl) { UseShellExecute = true });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Without a browser opener (mono with no xdg-open) the portal's address is written
                // out for the user to open; the wait for its callback goes on.
                Console.WriteLine("Open " + baseUrl);
            }
            // There is no timeout here: the await ends only when the callback arrives or the wait
            // is cancelled, for example by disposing the server.
            return await uriTask;
        }

    }
    /// <summary>
    /// Runs a loopback HTTP listener that passes the URL of the first valid callback to whoever is
    /// waiting through WaitForResponse.
    /// </summary>
    public class LocalServerService : IDisposable
    {
        private System.Net.HttpListener _listener;
        private TaskCompletionSource<string> _tcs;
        /// <summary>
        /// Must match the redirect address that Login gives the portal.
        /// </summary>
        private const string Url = "http://localhost:54648/";

        public LocalServerService()
        {
            _listener = new System.Net.HttpListener();
            _listener.Prefixes.Add(Url);
        }

        /// <summary>
        /// Does nothing if the listener is already running; otherwise it starts the listen loop
        /// without awaiting it and rethrows any startup error, such as the port being taken.
        /// </summary>
        public void Start()
        {
            if (!_listener.IsListening)
            {
                try
                {
                    _listener.Start();
                    ListenLoop(); //Started attendig
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Keeps accepting requests while the listener runs; once it is closed, GetContextAsync
        /// throws ObjectDisposedException and the loop ends, while any other error is skipped and
        /// listening continues.
        /// </summary>
        private async void ListenLoop()
        {
            while (_listener.IsListening)
            {
                try
                {
                    var context = await _listener.GetContextAsync();
                    // The full URL, query included, is what Login parses for the user and token.
                    var responseUrl = context.Request.Url.ToString();

                    // Only /callback or the root path completes the login; any other path, such as
                    // a favicon request, gets a 404 and leaves the wait pending.
                    if (context.Request.Url.LocalPath.Equals("/callback", StringComparison.OrdinalIgnoreCase) ||
                        context.Request.Url.LocalPath.Equals("/", StringComparison.Ordinal))
                    {
                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes("<html><body style='font-family:sans-serif; text-align:center; padding-top:50px;'><h1>Login terminato</h1><p>Puoi chiudere questa finestra e tornare all'applicazione.</p></body></html>");
                        context.Response.ContentLength64 = buffer.Length;
                        context.Response.ContentType = "text/html; charset=utf-8";
                        context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                        context.Response.Close();

                        // Once the wait has completed, later callbacks are ignored; if no wait is
                        // registered, the URL is dropped.
                        _tcs?.TrySetResult(responseUrl);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                    }
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch
                {
                }
            }
        }

        public Task<string> WaitForResponse()
        {
            // Cancels any earlier wait, so only the latest caller receives the next callback.
            _tcs?.TrySetCanceled();
            _tcs = new TaskCompletionSource<string>();
            return _tcs.Task;
        }

        /// <summary>
        /// Stops and closes the listener only if it is running, then cancels any pending wait so
        /// its awaiter gets a cancellation instead of hanging.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_listener != null && _listener.IsListening)
                {
                    _listener.Stop();
                    _listener.Close();
                }
            }
            catch { /* Ignore closing errors */ }

            _tcs?.TrySetCanceled();
        }
    }

    public class LoginUtility
    {
        /// <summary>
        /// Returns the claim converted to a string, e.g. a numeric exp yields its digits; a missing
        /// claim gives null, which the exp checks treat as not parseable, and a malformed token
        /// throws.
        /// </summary>
        public static string ExtractTagFromToken(string token, string searchTag)
        {
            return (string)Newtonsoft.Json.Linq.JObject.Parse(DecodePayload(token))[searchTag];
        }
        /// <summary>
        /// Decodes the second dot-separated segment of a token as base64url-encoded UTF-8 text.
        /// </summary>
        public static string DecodePayload (string token)
        {
            // A token with fewer than two segments throws ArgumentException, and a null token
            // throws before the check is reached.
            string[] parts = token.Split('.');
            if (parts.Length < 2)
                throw new ArgumentException("Invalid token format.");

            string payload = parts[1];

            // Maps the base64url alphabet to standard base64 and restores the padding, e.g. length
            // 10 (remainder 2) gets "==" and length 11 gets "="; a remainder of 1 is not valid
            // base64, so FromBase64String throws.
            payload = payload.Replace('-', '+').Replace('_', '/');
            switch (payload.Length % 4)
            {
                case 2: payload += "=="; break;
                case 3: payload += "="; break;
            }

            byte[] decodedBytes = Convert.FromBase64String(payload);
            return System.Text.Encoding.UTF8.GetString(decodedBytes);
        }
    }
}
