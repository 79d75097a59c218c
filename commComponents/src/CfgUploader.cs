/*
 * Uploads a file to a remote server on a background thread and reports progress through the
 * UploadStatusChanged event as a five-element status array. UploadFile probes the target host's
 * TCP port, then sends the file with WebClientEx.UploadFileAsync and reports from that client's
 * progress and completion callbacks. UploadFileCloud probes the cloud host, asks the cloud whether
 * the server serial is enabled, then posts the fields and file as a hand-built multipart request
 * through HttpUploadFile, treating replies that begin with "@1" as success. Both entry points
 * store their arguments in instance fields that the worker thread reads, and each new call aborts
 * the previous worker.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.IO;
using System.Collections.Specialized;
using System.Net.Sockets;
using System.Security.Cryptography;
using Utils;

namespace commComponents
{
    public class CfgUploader
    {
        // The cloud is a host: the environment variable ELRIVEX_CLOUD_URL points the upload at another one.
        internal static readonly string cloud_url_base = Environment.GetEnvironmentVariable("ELRIVEX_CLOUD_URL") ?? "https://data.projectcloud.example/projectcloud/";
        private const string cloud_url_login = "login.php";
        private const string cloud_url_upload = "proj_upload.php";
        private const string cloud_url_upload_V2 = "proj_upload_v2.php";
        private const string cloud_check_exist = "checkServerExists.php";
        
        /// <summary>
        /// Assigned to ServicePointManager.SecurityProtocol before each https request in
        /// HttpUploadFile; that setting is process-wide, so it applies to every other HTTP
        /// connection in the application as well.
        /// </summary>
        private static SecurityProtocolType actual_security_protocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        
        #region Variabili private
        /// <summary>
        /// Upload parameters copied in by UploadFile or UploadFileCloud and read later by the
        /// worker thread; they are never reset, so fields that one entry point does not set keep
        /// the values of an earlier call.
        /// </summary>
        private string uriString;
        private string fileName;
        private string username;
        private string password;
        private string server_update;
        private string project_name;
        private string project_hash;
        private UInt64 project_timestamp;
        private string server_serial;

        /// <summary>
        /// Cloud user accounts, name to password; null or empty means neither users field is sent.
        /// </summary>
        private Dictionary<string, string> users;

        private Thread WorkingThread;
        #endregion

        #region Override
        #endregion

        #region Eventi
        public event UploadStatusChangedEventHandler UploadStatusChanged;
        #endregion

        #region Delegate
        /// <summary>
        /// status holds, in order: phase as int (0 for the connection check and most failures, 1
        /// while uploading, 2 for a final server answer), percentage as int, success flag, message
        /// code string and remaining time as TimeSpan.
        /// </summary>
        public delegate void UploadStatusChangedEventHandler(object sender, object[] status);
        #endregion
     
        #region Metodi pubblici
        /// <summary>
        /// Returns at once; the connection test and upload run on a background thread of
        /// below-normal priority, and results arrive only through UploadStatusChanged.
        /// </summary>
        public void UploadFile(string _uriString, string _fileName, string _username, string _password)
        {
            uriString = _uriString;
            fileName = _fileName;
            username = _username;
            password = _password;


            try
            {
                if (WorkingThread != null)
                    WorkingThread.Abort();
            }
            catch
            {
            }
            WorkingThread = new Thread(UploadFileInt);
            // A background thread does not keep the process alive if the application exits during
            // an upload.
            WorkingThread.IsBackground = true;
            WorkingThread.Priority = ThreadPriority.BelowNormal;
            WorkingThread.Start();
        }

        /// <summary>
        /// Returns the worker thread so the caller can join or poll it; because UploadFileIntCloud
        /// is fully synchronous, that thread ends only after its final status event.
        /// </summary>
        public Thread UploadFileCloud(string _fileName, string _server_serial, string _password, Dictionary<string, string> _users, string _server_update, string _project_name, string _project_hash, UInt64 _project_timestamp)
        {
            fileName = _fileName;
            server_serial = _server_serial;
            password = _password;
            users = _users;
            server_update = _server_update;            
            project_name = _project_name;
            project_hash = _project_hash;
            project_timestamp = _project_timestamp;
            
            try
            {
                if (WorkingThread != null)
                    WorkingThread.Abort();
            }
            catch
            {
            }
            WorkingThread = new Thread(UploadFileIntCloud);
            WorkingThread.IsBackground = true;
            WorkingThread.Priority = ThreadPriority.BelowNormal;
            WorkingThread.Start();
            
            return WorkingThread;
        }
        #endregion

        #region Metodi privati
        /// <summary>
        /// Worker for UploadFile: it runs a three-second TCP probe of uriString's host and port,
        /// then starts an asynchronous upload and returns, so this thread ends early and the
        /// remaining events come from mUploadProgressChanged and mUploadFileCompleted.
        /// </summary>
        private void UploadFileInt()
        {
            try
            {
                Uri uri;

                //verifico che lo standard endpoint sia attivo
                uri = new Uri(uriString);
                OnUploadStatusChanged(0, 0, false, "CONN_TEST");
                if (CheckTCPPort(uri.Host, uri.Port, 3))
                {
                    OnUploadStatusChanged(0, 100, true, "CONN_OK");
                }
                else
                {
                    OnUploadStatusChanged(0, 100, false, "CONN_ERROR");
                    System.Console.WriteLine("Unable to connect to server!!");
                    return;
                }

                //simulo una pausa
                Thread.Sleep(1000);

                OnUploadStatusChanged(1, 0, false, "STARTING_UPLOAD");
                System.Console.WriteLine("Uploading {0} to {1} ...", fileName, uriString);
                WebClientEx client = new WebClientEx();
                // An empty WebProxy makes the client connect directly instead of using the system
                // proxy settings.
                client.Proxy = new WebProxy();
                client.Timeout = 120000; //120 secondi
                // The credentials travel as query-string values passed through Utilities.MD5c, not
                // as form fields.
                client.QueryString.Add("hash",Utilities.MD5c(username));
                client.QueryString.Add("hash2", Utilities.MD5c(password));
                client.QueryString.Add("upload_from_config", "1");
                client.UploadFileCompleted += new UploadFileCompletedEventHandler(mUploadFileCompleted);
                client.UploadProgressChanged += new UploadProgressChangedEventHandler(mUploadProgressChanged);
                client.UploadFileAsync(new Uri(uriString), fileName);
            }
            catch (Exception ex)
            {
                // Covers an invalid uriString and failures while starting the upload; errors
                // during the transfer itself are reported by mUploadFileCompleted instead.
                OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
            }
        }

        /// <summary>
        /// Worker for UploadFileCloud, run synchronously in three stages: TCP probe, server-enabled
        /// check and multipart upload. Each failing stage raises a final failure status and ends
        /// the thread.
        /// </summary>
        private void UploadFileIntCloud()
        {
            try
            {
                Uri uri;

                //verifico che lo standard endpoint sia attivo
                uri = new Uri(cloud_url_base);
                OnUploadStatusChanged(0, 0, false, "CONN_TEST");
                if (CheckTCPPort(uri.Host, uri.Port, 3))
                {
                    OnUploadStatusChanged(0, 50, true, "CONN_OK");
                }
                else
                {
                    OnUploadStatusChanged(0, 100, false, "CONN_ERROR");
                    System.Console.WriteLine("Unable to connect to server!!");
                    return;
                }

                //simulo una pausa
                Thread.Sleep(1000);

                OnUploadStatusChanged(1, 0, false, "STARTING_UPLOAD");
                
                NameValueCollection nvc = new NameValueCollection();
                
                // mk is the current UTC Unix timestamp as text, sent next to code, which is
                // derived from it, so the pair differs on each request.
                string mk = Utilities.DateTimeToUnixTimestamp(DateTime.UtcNow).ToString();
                string code = Utilities.MD5c("<code-prefix-secret>" + mk + "<code-suffix-secret>");

                nvc.Add("code", code);
                nvc.Add("mk", mk);
                nvc.Add("server_serial", server_serial);

                // invio la richiesta di controllo dello stato del server sul cloud
                String result = null;
                // With file null, HttpUploadFile posts only the form fields; a null result means
                // any transport or HTTP failure and is reported as EXCEPTION_ERROR.
                result = HttpUploadFile(cloud_url_base + cloud_check_exist, null, null, null, nvc);

                if (result != null)
                {
                    // Any other reply, including an empty one, is reported as SERVER_NOT_ENABLED
                    // and stops before the upload.
                    if (!result.StartsWith("@1"))
                    {
                        OnUploadStatusChanged(0, 100, false, "SERVER_NOT_ENABLED");
                        return;
                    }
                }
                else
                {
                    OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
                    return;
                }
                
                //procedo all'upload
                string url_to_upload = cloud_url_base + cloud_url_upload_V2;
                
                // A fresh collection keeps code and mk out of the upload request.
                nvc = new NameValueCollection();
                nvc.Add("server_serial", server_serial);
                nvc.Add("password", Utilities.MD5c(password));
                nvc.Add("update_server", server_update);
                nvc.Add("project_name", project_name);
                nvc.Add("project_hash", project_hash);
                nvc.Add("project_timestamp", project_timestamp.ToString());
                // Example: users {a:x, b:y} gives users_name "a|b" and users_pass "x|y". Substring
                // drops the trailing pipe, which is why an empty dictionary must skip this block,
                // since a length of -1 would throw. Both strings follow the same enumeration
                // order, so names and passwords stay paired by position.
                if (users != null && users.Count > 0)
                {
                    string user_name_str = "", user_pass_str = "";
                    foreach (KeyValuePair<string, string> pair in users)
                    {
                        user_name_str += pair.Key + "|";
                        user_pass_str += pair.Value + "|";
                    }
                    nvc.Add("users_name", user_name_str.Substring(0, user_name_str.Length-1));
                    nvc.Add("users_pass", user_pass_str.Substring(0, user_pass_str.Length-1));
                }

                result = HttpUploadFile(url_to_upload, fileName, "file", "application/octet-stream", nvc);

                if (result != null)
                {
                    // Reply codes: "@1" is success, "@2" is reported as NOT_AUTH, and anything
                    // else as EXCEPTION_ERROR.
                    if (result.StartsWith("@1"))
                    {
                        OnUploadStatusChanged(2, 100, true, "SUCCESS");
                        //refresh del progetto
                        var RefreshProjectMethod = commonDefs.main_form.GetType().GetMethod("RefreshProject");
                        if (RefreshProjectMethod != null)
                        {
                            RefreshProjectMethod.Invoke(commonDefs.main_form, new Object[] { server_serial, project_timestamp });
                        }
                    }
                    else if (result.StartsWith("@2"))
                    {
                        OnUploadStatusChanged(0, 100, false, "NOT_AUTH");
                    }                        
                    else
                    {
                        OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
                    }
                }
                else
                {
                    OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
                }
            }
            catch (Exception ex)
            {
                OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
            }
        }

        /// <summary>
        /// Blocking variant that sends the fields as query-string parameters and lets WebClient
        /// build the multipart body for the file, then decodes the reply as UTF-8. Unlike
        /// HttpUploadFile, its exceptions propagate to the caller.
        /// </summary>
        public string HttpUploadFileEx(string url, string file, string paramName, string contentType, NameValueCollection nvc)
        {
            WebClientEx client = new WebClientEx();
            client.Timeout = 120000; //120 secondi
            client.QueryString.Add(nvc);
            System.Console.WriteLine("Uploading {0} to {1} ...", fileName, uriString);
            byte[] respons_byte = client.UploadFile(new Uri(url), file);
            return System.Text.Encoding.UTF8.GetString(respons_byte);
        }

        /// <summary>
        /// Sends a multipart/form-data POST built by hand: each nvc entry as a text part, then the
        /// optional file in 4 KB chunks with UPLOADING_EXT progress events, then the closing
        /// boundary. Returns the reply body as text, or null on failure.
        /// </summary>
        public string HttpUploadFile(string url, string file, string paramName, string contentType, NameValueCollection nvc)
        {
            // Counts secure-channel failures; after the second one the loop returns null, so a
            // request is tried at most twice.
            int security_protocol_error_cnt = 0;
            
            while (true)
            {
                if (security_protocol_error_cnt > 1)
                {
                    //uscita dopo i vari tentativi
                    return null;
                }

                try
                {
                    // parametri che definiscono la stringa di separazione all'interno del messaggio http
                    string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                    // The boundary comes from the current tick count in hex, so each attempt has
                    // its own; boundarybytes starts with CRLF to close the preceding part's
                    // content.
                    byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                    byte[] trailer = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");

                    HttpWebRequest wr = null;
                    Stream rs;

                    DateTime lastTime = DateTime.MinValue;

                    wr = (HttpWebRequest)WebRequest.Create(url);
                    wr.Method = "POST";
                    wr.KeepAlive = true;
                    // -1 disables the request timeout, so GetRequestStream and GetResponse wait as
                    // long as the server takes.
                    wr.Timeout = -1;
                    wr.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    wr.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

                    NameValueCollection nvc_header = new NameValueCollection();
                    /*accept header*/
                    nvc_header.Add("Accepts-Language", "en-us,en;q=0.5");
                    wr.Headers.Add(nvc_header);
                    wr.ContentType = "multipart/form-data; boundary=" + boundary;
                    // With buffering off and chunked transfer on, the body goes to the server as
                    // it is written, so no Content-Length is needed and the file is never held
                    // whole in memory.
                    wr.AllowWriteStreamBuffering = false;
                    wr.SendChunked = true;

                    if (url.StartsWith("https"))
                    {
                        ServicePointManager.SecurityProtocol = actual_security_protocol;
                        ServicePointManager.ServerCertificateValidationCallback += delegateHttpSsl;
                    }

                    // Opening the stream connects to the server; a TLS handshake failure can
                    // surface here as the SecureChannelFailure that the outer catch retries.
                    rs = wr.GetRequestStream();

                    // True until the first field is written. The first part is opened with
                    // trailer, which has no leading CRLF because nothing precedes it, and later
                    // parts with boundarybytes.
                    bool dataWritten = true;

                    string formitem_template = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                    foreach (string key in nvc.Keys)
                    {
                        if (dataWritten)
                        {
                            rs.Write(trailer, 0, trailer.Length);
                            dataWritten = false;
                        }
                        else
                        {
                            rs.Write(boundarybytes, 0, boundarybytes.Length);
                        }

                        // Example: key "mk" with value "123" yields the header line, a blank line,
                        // then 123. For a repeated key, nvc[key] returns all its values joined by
                        // commas.
                        string formitem = string.Format(formitem_template, key, nvc[key]);
                        byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                        rs.Write(formitembytes, 0, formitembytes.Length);
                    }
                                       
                    bool hasError = false;
                    if (file != null)
                    {
                        rs.Write(boundarybytes, 0, boundarybytes.Length);
                        
                        string header = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n", paramName, new FileInfo(file).Name, contentType);
                        byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                        rs.Write(headerbytes, 0, headerbytes.Length);

                        FileStream fileStream = null;
                        try
                        {
                            fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);

                            FileInfo f = new FileInfo(file);
                            long totalByte = f.Length;
                            
                            lastTime = DateTime.Now;

                            byte[] buffer = new byte[4096];
                            int bytesRead = 0;
                            long ToTalbytesRead = 0;
                            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                rs.Write(buffer, 0, bytesRead);
                                ToTalbytesRead += bytesRead;
                                TimeSpan _timeSpan = DateTime.Now.Subtract(lastTime);
                                // Speed is bytes per millisecond since the copy began. Example:
                                // with 1,000,000 bytes in total and 200,000 sent after 400 ms,
                                // speed is 500, so 800,000 / 500 / 1000 = 1.6 s, truncated to 1 s,
                                // and pct is 20. With no elapsed time, speed is infinite and
                                // secondsLeft comes out 0.
                                double _speed = ToTalbytesRead / _timeSpan.TotalMilliseconds;
                                double secondsLeft = (totalByte - ToTalbytesRead) / _speed / 1000;
                                TimeSpan _tsSecondsLeft = new TimeSpan(0, 0, 0, (int)secondsLeft);
                                int pct = (int)Math.Round((float)ToTalbytesRead / (float)totalByte * 100);
                                rs.Flush();
                                //richiamo l'evento per aggiornare la grafica dell'avanzamento
                                OnUploadStatusChanged(1, pct, pct >= 100, "UPLOADING_EXT", _tsSecondsLeft);
                            }
                        }
                        catch
                        {
                            // A file error is only recorded: the body is still closed and the
                            // response read, but null is returned afterwards.
                            hasError = true;
                        }
                        finally
                        {
                            fileStream.Close();
                        }
                    }

                    byte[] trailerbyte = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                    rs.Write(trailerbyte, 0, trailerbyte.Length);

                    rs.Flush();

                    rs.Close();

                    string result = null;
                    WebResponse response = null;
                    // Any failure here, including an HTTP error status that makes GetResponse
                    // throw, yields null and is not retried.
                    try
                    {
                        response = wr.GetResponse();
                        result = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    }
                    catch (Exception)
                    {

                        if (response != null)
                        {
                            response.Close();
                            response = null;
                        }
                        result = null;
                    }
                    finally
                    {
                        wr = null;
                    }

                    // A file error outweighs a successful reply, so the caller sees the same null
                    // as for a network failure.
                    if (hasError)
                        return null;

                    return result;

                }
                catch (Exception ex)
                {
                    //potrebbe trattarsi di errore securetunnel, ritento
                    if (ex.GetType() == typeof(WebException) &&
                        ((WebException)ex).Status == WebExceptionStatus.SecureChannelFailure)
                    {
                        security_protocol_error_cnt++;
                        continue;
                    }
                    // Every other exception, such as a refused connection, returns null without a
                    // retry.
                    return null;
                }
            }
        }

        /// <summary>
        /// Added to the global certificate check: a server certificate is accepted only when no
        /// policy errors are reported.
        /// </summary>
        private bool delegateHttpSsl(Object obj, System.Security.Cryptography.X509Certificates.X509Certificate c1, System.Security.Cryptography.X509Certificates.X509Chain c2, System.Net.Security.SslPolicyErrors c3)
        {
            return c3 == System.Net.Security.SslPolicyErrors.None;
        }

        private void OnUploadStatusChanged(int phase, int perc, bool result, string message)
        {
            OnUploadStatusChanged(phase, perc, result, message, TimeSpan.Zero);
        }

        /// <summary>
        /// Raises the event on the calling thread, which is a worker or WebClient callback thread
        /// rather than the UI thread, so subscribers must marshal UI updates themselves. Exceptions
        /// thrown by subscribers are swallowed.
        /// </summary>
        private void OnUploadStatusChanged(int phase, int perc, bool result, string message, TimeSpan remaining_timespan)
        {
            try
            {
                if (UploadStatusChanged != null)
                {
                    object[] status = new object[5];
                    status[0] = phase;
                    status[1] = perc;
                    status[2] = result;
                    status[3] = message;
                    status[4] = remaining_timespan;
                    UploadStatusChanged(this, status);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region eventi

        /// <summary>
        /// Example: 512 of 2048 bytes sent gives 25; the success flag turns true once the rounded
        /// value reaches 100.
        /// </summary>
        private void mUploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            try
            {
                int pct = (int)Math.Round((float)e.BytesSent / (float)e.TotalBytesToSend * 100);
                OnUploadStatusChanged(1, pct, pct >= 100, "UPLOADING");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the plain upload's outcome: 401 becomes NOT_AUTH, 301 becomes REDIRECT plus a call
        /// to EndpointResolver.InvalidateUri, other errors become EXCEPTION_ERROR, and no error
        /// becomes SUCCESS. An error that is not a WebException fails the cast and reaches the
        /// outer catch.
        /// </summary>
        private void mUploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    WebException wex = (WebException)e.Error;
                    if (wex.Response != null)
                    {
                        HttpWebResponse webResponse = (HttpWebResponse)wex.Response;
                        if (webResponse.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            System.Console.WriteLine("Unauthorized");
                            OnUploadStatusChanged(2, 100, false, "NOT_AUTH");
                        }
                        else if (webResponse.StatusCode == HttpStatusCode.MovedPermanently)
                        {
                            System.Console.WriteLine("Redirect");
                            OnUploadStatusChanged(2, 100, false, "REDIRECT");
                            Utils.EndpointResolver.InvalidateUri();
                        }
                        else
                        {
                            System.Console.WriteLine(wex.Status.ToString());
                            OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
                        }
                    }
                    else
                    {
                        System.Console.WriteLine(wex.Status.ToString());
                        OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
                    }
                }
                else
                {
                    OnUploadStatusChanged(2, 100, true, "SUCCESS");
                }
            }
            catch
            {
                OnUploadStatusChanged(0, 100, false, "EXCEPTION_ERROR");
            }
        }
        #endregion

        #region Metodi

        /// <summary>
        /// Checks reachability by opening and closing a TCP connection within timeout_sec seconds;
        /// a timeout, refusal or DNS failure all return false.
        /// </summary>
        public bool CheckTCPPort(string hostname, int port, int timeout_sec)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    var result = client.BeginConnect(hostname, port, null, null);
                    var waitHandler = result.AsyncWaitHandle;

                    try
                    {
                        // Throwing on timeout sends control to the catch below, which returns
                        // false.
                        if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(timeout_sec),false))
                        {
                            client.Close();
                            throw new TimeoutException();
                        }

                        client.EndConnect(result);
                        client.Close();
                    }
                    finally
                    {
                        waitHandler.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
