/*
 * Serves files from a root folder over HTTP on a TCP port, accepting only GET, and also answers
 * query-string commands that a status page sends. The constructor binds the listener and starts
 * StartListen on a background thread. StartListen hands each accepted socket to a thread-pool
 * worker running ProcessClientSocket. That method parses the request line, maps the directory to a
 * physical folder (the root or a data\VDirs.Dat entry) and splits the query into up to 10
 * name/value pairs. It then streams the file raw (serve_fast), answers a "cmd" query through the
 * host's get_status, get_fields_status and cmd_routine delegates, or sends the file with TMPL_VAR
 * substitution for HTML. Sends raise progress, completion and error events. KillServer clears the
 * shared listen flag to stop every loop, and clientList and update_timecounter are shared between
 * the command handling and a 5 s timer.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace PulsarWeb
{
    /// <summary>
    /// Receives the '|'-separated pieces of an action value; "cmd=action&amp;p=a|b" calls the
    /// handler with {"a","b"}.
    /// </summary>
    public delegate void CommandHandle(string[] message);
    /// <summary>
    /// Supplies the response text for status queries; the returned string is sent as the body.
    /// </summary>
    public delegate string GetStatusHandle();

    public class WebServer
    {
        /// <summary>
        /// Binds and starts listening on mport, launches the accept loop on a background thread and
        /// starts a 5 s timer, all before returning. With serve_fast set, every existing file is
        /// streamed raw and command handling is bypassed. On any failure the listener is stopped
        /// and the exception rethrown, so a failed construction does not keep the port bound.
        /// </summary>
        public WebServer(String startupPath, string default_file , int mport = 5050,bool m_serve_fast = false)
        {
            try
            {
                //Actual Path is provided by the input parameter,
                 m_ServerRoot = startupPath;
                //the web page to serve as default
                m_DefaultFile = default_file;
                //the listening port
                port = mport;
                serve_fast = m_serve_fast;
                // IPAddress.Any accepts connections on every network interface, not only loopback.
                myListener = new TcpListener(IPAddress.Any, port);   //Set a listener at the port
                
                // allow immediate reuse of port/address after process exit
                try
                {
                    // Set before Start because the option only takes effect on the bind that Start
                    // performs; a platform that refuses it does not stop startup.
                    myListener.Server.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);
                }
                catch
                {
                    // ignore if the platform does not support this socket option
                }

                myListener.Start();                     //Start it
                listen = true;
                Console.WriteLine("Web Server Running... Press ^C to Stop...");
                clientList = new Hashtable();
                // Marked as a background thread so a blocked accept loop does not keep the process
                // alive at exit.
                th = new System.Threading.Thread(new System.Threading.ThreadStart(StartListen));
                th.IsBackground = true;
                th.Start();
                first_start = false;
                //start the timer to detect client disconnection.
                timer_alive = new System.Timers.Timer();
                timer_alive.Elapsed += new System.Timers.ElapsedEventHandler(timer_alive_Tick);
                // Each 5000 ms tick increments update_timecounter, which ages out clientList.
                timer_alive.Interval = 5000;
                timer_alive.Enabled = true;
                timer_alive.Start();
                
            }
            catch (Exception )
            {
                // Cleared so IsRunning reports false and any loop checking listen stops; the
                // listener is released before rethrowing.
                listen = false;
                try
                {
                    myListener?.Stop();
                }
                catch
                {
                    // ignore
                }
                myListener = null;
                throw;
            }
        }

        /// <summary>
        /// True from a successful construction until KillServer clears listen and drops the
        /// listener.
        /// </summary>
        public bool IsRunning => listen && myListener != null;
        /// <summary>
        /// Guards the request path against the host's delegate: an unassigned or throwing
        /// get_status yields null instead of an exception.
        /// </summary>
        private string GetStatus()
        {
            try
            {
                return get_status();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same guard for get_fields_status, used by the fieldsStatus command.
        /// </summary>
        private string GetFieldsStatus()
        {
            try
            {
                return get_fields_status();
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Runs on a timer thread every 5 s. An update request with a new id resets
        /// update_timecounter to 0. The list is therefore cleared only after more than 20 ticks
        /// (about 105 s) without such a request, and then again on each tick until the next reset.
        /// </summary>
        private void timer_alive_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {

            try
            {
                update_timecounter++;
                if (update_timecounter > 20)
                {
                    //no one is interested in pulsar status, anymore.
                    //let's forget them..
                    clientList.Clear();
                }
            }
            catch (Exception )
            {
            }
        }
        
        //code the nested class operator delegates
        public delegate void ClientConnectedDelegate(string client_ip);
        public delegate void DownloadPercentageChanged(double percentage);
        public delegate void ClientDownloadProgressDelegate(string client_ip, double percentage);
        public delegate void ClientDownloadCompletedDelegate(string client_ip);
        public delegate void ClientDownloadErrorDelegate(string client_ip, string error_message);
        public delegate void DownloadError();

        // Nested class events
        public event ClientConnectedDelegate onClientConnected;
        /// <summary>
        /// Progress events carry a 0–100 percentage of bytes sent so far over the total; the
        /// per-client variants fire only when the client IP could be read.
        /// </summary>
        public event DownloadPercentageChanged onDownloadPercentageChanged;
        /// <summary>
        /// Raised together with the per-client error on send failures, but not for the resets and
        /// aborts that the filtered SocketException catch treats as disconnects.
        /// </summary>
        public event DownloadError onDownloadError;
        public event ClientDownloadProgressDelegate onClientDownloadProgress;
        public event ClientDownloadCompletedDelegate onClientDownloadCompleted;
        public event ClientDownloadErrorDelegate onClientDownloadError;

        /// <summary>
        /// Invoked for "cmd=action" requests without a null test, so it must be assigned before
        /// such a request arrives; otherwise the worker drops the connection without a reply.
        /// </summary>
        public CommandHandle cmd_routine;
        /// <summary>
        /// get_status answers connect, update and updateAll; get_fields_status answers
        /// fieldsStatus.
        /// </summary>
        public GetStatusHandle get_status;
        public GetStatusHandle get_fields_status;
        
        private TcpListener myListener;
        /// <summary>
        /// Cleared by KillServer or a failed constructor; the accept loop, the chunked sender and
        /// fast streaming all check it to stop early.
        /// </summary>
        private bool listen = true;
        private int port = 5050;            //Default Listening Port
        private System.Threading.Thread th;     //The Thread Object , Just to free the Thread picking up the request
        private bool first_start = true;
        private bool serve_fast;
        /// <summary>
        /// Keyed by client IP string with a fixed value of 100; "connect" adds entries and the
        /// timer wipes them.
        /// </summary>
        private Hashtable clientList;
        /// <summary>
        /// Compared with the id in "update" requests; this class never assigns it, so any id other
        /// than -1 gets a status reply.
        /// </summary>
        private int update_id = -1;
        public  string message_to_send = "";
        private int client_updated;
        /// <summary>
        /// Number of 5 s ticks since the last update reply that reset it.
        /// </summary>
        private int update_timecounter;
        private System.Timers.Timer timer_alive;
        /// <summary>
        /// Default root, overwritten by the constructor and optionally by GetTheDefaultPath.
        /// Physical paths are built by plain concatenation, so the root must end with a separator.
        /// </summary>
        private string m_ServerRoot = Application.StartupPath + "\\web\\";
        /// <summary>
        /// Served when the request path ends in '/'; an empty value makes those requests answer
        /// 404.
        /// </summary>
        private string m_DefaultFile;

        /// <summary>
        /// Order matters here. listen goes false first so the send and accept loops see it; closing
        /// the listening socket then makes the blocked AcceptSocket throw, which StartListen takes
        /// as its exit signal. The listener thread gets at most 500 ms to finish, and the join is
        /// skipped when KillServer runs on that thread. A second call finds every field null and
        /// does nothing further.
        /// </summary>
        public void KillServer()
        {
            listen = false;
            try
            {
                if (myListener != null)
                {
                    try { myListener.Server?.Close(0); } catch { }
                    myListener.Stop();
                }
            }
            catch { }
            try
            {
                if (th != null && th.IsAlive && !object.ReferenceEquals(th, System.Threading.Thread.CurrentThread))
                {
                    th.Join(500);
                }
            }
            catch { }
            if (timer_alive != null)
            {
                try { timer_alive.Stop(); timer_alive.Dispose(); } catch { }
                timer_alive = null;
            }
            myListener = null;
            th = null;
        }

        /// <summary>
        /// Returns the first name listed in data\Default.Dat, one per line, that exists as a file
        /// under sLocalDirectory, or "". When the list runs out, sLine is null, so the final check
        /// tests the directory path alone, which File.Exists reports as false.
        /// </summary>
        public string GetTheDefaultFileName(string sLocalDirectory)
        {
            StreamReader sr;
            String sLine = "";
            try
            {
                //Open the File Read Only
                sr = new StreamReader(Application.StartupPath + "\\data\\Default.Dat");
                //Read it line by line
                while ((sLine = sr.ReadLine()) != null)
                {
                    if (File.Exists(sLocalDirectory + sLine) == true) break;
                }
            }
            catch (Exception )
            {
            }
            if (File.Exists(sLocalDirectory + sLine) == true)
                return sLine;
            else
                return "";

        }

        /// <summary>
        /// Replaces m_ServerRoot with the first line of data\Path.Dat; a missing or empty file
        /// leaves the root unchanged.
        /// </summary>
        public void GetTheDefaultPath()
        {
            StreamReader sr;
            String sLine = "";
            try
            {
                //Open the File Read Only
                sr = new StreamReader(Application.StartupPath + "\\data\\Path.Dat");
                //Read it to get the Path
                sLine = sr.ReadLine();
                if (sLine != null)
                    m_ServerRoot = sLine;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only extensions starting with ".htm" (.htm and .html, any case) map to text/html, which
        /// also triggers TMPL_VAR substitution. All others give "", which SendHeader also sends as
        /// text/html, so the caller sets application/zip itself.
        /// </summary>
        public string GetMimeType(string sRequestedFile)
        {
            // Let's not needlessly slow down request processing! 
            return Path.GetExtension(sRequestedFile).StartsWith(".htm", StringComparison.OrdinalIgnoreCase) ? "text/html" : "";
        }

        /// <summary>
        /// Looks up a virtual directory such as "/docs/" in data\VDirs.Dat, whose lines read
        /// "virtual;physical", comparing in lowercase. For example, the line "/Docs/;C:\Web\Docs\"
        /// matched by "/docs/" returns "c:\web\docs\", lowercased because the whole line is
        /// lowered. No match, a missing file, or a line without ';' (its Substring throws inside
        /// the try and ends the scan) yields "", which the caller answers with 404.
        /// </summary>
        public string GetLocalPath(string sMyWebServerRoot, string sDirName)
        {
            StreamReader sr;
            string sLine = "";
            string sVirtualDir = "";
            string sRealDir = "";
            int iStartPos = 0;

            //Remove extra spaces
            sDirName = sDirName.Trim();

            //Convert to lowercase
            sMyWebServerRoot = sMyWebServerRoot.ToLower();
            sDirName = sDirName.ToLower();
            try
            {
                //Open the File
                sr = new StreamReader(Application.StartupPath + "\\data\\VDirs.Dat");
                //Read the Entire Content of the file
                while ((sLine = sr.ReadLine()) != null)
                {
                    //Remove extra spaces
                    sLine = sLine.Trim();
                    // Blank lines are skipped so they never reach the separator split.
                    if (sLine.Length > 0)
                    {
                        //Find the Seperator
                        iStartPos = sLine.IndexOf(";");

                        //Convert the Line into lowercase
                        sLine = sLine.ToLower();

                        //Extract the Virtual Directory Name
                        sVirtualDir = sLine.Substring(0, iStartPos);

                        //Remove extra Spaces
                        sRealDir = sLine.Substring(iStartPos + 1);

                        if (sVirtualDir == sDirName) break;
                    }
                }
            }
            catch (Exception )
            {
            }

            Console.WriteLine("Virtual Dir : " + sVirtualDir);
            Console.WriteLine("Directory   : " + sDirName);
            Console.WriteLine("Physical Dir: " + sRealDir);
            if (sVirtualDir == sDirName)
                return sRealDir;
            else
                return "";
        }
        /// <summary>
        /// Builds the status line and headers in ASCII; "HTTP/1.1" plus " 200 OK" gives "HTTP/1.1
        /// 200 OK", so sStatusCode must carry its leading space. Content-Length must equal the body
        /// bytes sent later, which is why callers pass UTF-8 byte counts for text. The header goes
        /// out through SendToBrowserSimple, so progress percentages cover the body only.
        /// </summary>
        public void SendHeader(string sHttpVersion, string sMIMEHeader, long iTotBytes,
         string sStatusCode, ref Socket mySocket)
        {
            try
            {
                string sBuffer = "";

                // if Mime type is not provided set default to text/html
                if (sMIMEHeader.Length == 0)
                    sMIMEHeader = "text/html";

                sBuffer = sBuffer + sHttpVersion + sStatusCode + "\r\n";
                sBuffer += "Server: PulsarConfiguratorServer\r\n";
                sBuffer = sBuffer + "Content-Type: " + sMIMEHeader + "\r\n";
                sBuffer += "Accept-Ranges: bytes\r\n";
                sBuffer = sBuffer + "Content-Length: " + iTotBytes + "\r\n";
                sBuffer += "Connection: close\r\n\r\n";

                Byte[] bSendData = System.Text.Encoding.ASCII.GetBytes(sBuffer);
                SendToBrowserSimple(bSendData, ref mySocket);

                Console.WriteLine("Total Bytes : " + iTotBytes);

            }
            catch (Exception )
            {
            }

        }

        /// <summary>
        /// Encodes as UTF-8 to match the UTF8.GetByteCount values callers put in Content-Length,
        /// and routes through the chunked sender, so string bodies also raise progress and
        /// completion events.
        /// </summary>
        public void SendToBrowser(String sData, ref Socket mySocket)
        {
            try
            {
                SendToBrowser(System.Text.Encoding.UTF8.GetBytes(sData), ref mySocket);
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// A single Send with no events, used for headers; failures are only logged.
        /// </summary>
        public void SendToBrowserSimple(Byte[] bSendData, ref Socket mySocket)
        {
            int numBytes = 0;
            try
            {

                if (mySocket.Connected)
                {
                    if ((numBytes = mySocket.Send(bSendData, bSendData.Length, 0)) == -1)
                        Console.WriteLine("Socket Error cannot Send Packet");
                    else
                    {
                        Console.WriteLine("No. of bytes send {0}", numBytes);
                    }
                }
                else
                    Console.WriteLine("Connection Dropped....");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error Occurred : {0} ", e);
            }
        }
        /// <summary>
        /// Sends the body in chunks of max(1024, length/50) bytes, so large bodies take about 50
        /// sends: 100,000 bytes gives 2,000-byte chunks, and 10,000 bytes gives 1,024. After each
        /// chunk it raises progress with the running percentage and sleeps 1 ms. A zero-byte send
        /// raises the error events and stops, as does clearing listen. Completion is reported only
        /// when every byte went out.
        /// </summary>
        public void SendToBrowser(Byte[] bSendData, ref Socket mySocket)
        {
            int numBytes = 0;
            try
            {
                string clientIp = string.Empty;
                // The IP is read up front because RemoteEndPoint can throw once the socket is
                // closed; an empty IP suppresses only the per-client events.
                try { if (mySocket != null && mySocket.RemoteEndPoint != null) clientIp = ((IPEndPoint)mySocket.RemoteEndPoint).Address.ToString(); } catch { }
                if (mySocket != null && mySocket.Connected)
                {
                    int offset = 0;
                    int chunk = 0;
                    int step = Math.Max(1024, bSendData.Length / 50);
                    while (listen && mySocket != null && mySocket.Connected)
                    {
                        // send remaining data in chunks
                        if (offset + step < bSendData.Length)
                        {
                            // A full step is sent while more than one step remains, then the
                            // remainder; 2,500 bytes with a step of 1,024 go out as 1,024, 1,024,
                            // then 452.
                            chunk = mySocket.Send(bSendData, offset, step, System.Net.Sockets.SocketFlags.None);
                        }
                        else
                        {
                            chunk = mySocket.Send(bSendData, offset, bSendData.Length - offset, System.Net.Sockets.SocketFlags.None);
                        }
                        if (chunk > 0)
                        {
                            // Send may accept fewer bytes than offered, so offset advances by the
                            // actual count rather than by step.
                            numBytes += chunk;
                            offset += chunk;
                            try
                            {
                                double percentage = (double)numBytes / bSendData.Length * 100.0;
                                System.Threading.Thread.Sleep(1);
                                // notify progress
                                if (onClientDownloadProgress != null && !string.IsNullOrEmpty(clientIp))
                                {
                                    onClientDownloadProgress(clientIp, percentage);
                                }
                                if (onDownloadPercentageChanged != null)
                                {
                                    onDownloadPercentageChanged(percentage);
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            if (onClientDownloadError != null && !string.IsNullOrEmpty(clientIp))
                            {
                                onClientDownloadError(clientIp, "Send error");
                            }
                            if (onDownloadError != null)
                            {
                                onDownloadError();
                            }
                            break;
                        }
                        if (numBytes >= bSendData.Length)
                        {
                            break;
                        }
                    }
                    if (numBytes >= bSendData.Length)
                    {
                        try
                        {
                            if (onClientDownloadCompleted != null && !string.IsNullOrEmpty(clientIp))
                            {
                                onClientDownloadCompleted(clientIp);
                            }
                        }
                        catch { }
                    }
                }
                else
                {
                    Console.WriteLine("Connection Dropped....");
                    if (onClientDownloadError != null && !string.IsNullOrEmpty(clientIp))
                    {
                        onClientDownloadError(clientIp, "Connection dropped");
                    }
                    if (onDownloadError != null)
                    {
                        onDownloadError();
                    }
                }
            }
            catch (System.Net.Sockets.SocketException ex) when (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionReset || ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionAborted || ex.SocketErrorCode == System.Net.Sockets.SocketError.Shutdown || listen == false)
            {
                // Resets, aborts, shutdowns and any socket error after KillServer count as the
                // client leaving: only the per-client "Disconnected" event fires. The IP is read
                // again because clientIp is scoped to the try.
                if (onClientDownloadError != null)
                {
                    string clientIpLocal = string.Empty;
                    try { if (mySocket != null && mySocket.RemoteEndPoint != null) clientIpLocal = ((IPEndPoint)mySocket.RemoteEndPoint).Address.ToString(); } catch { }
                    if (!string.IsNullOrEmpty(clientIpLocal))
                    {
                        onClientDownloadError(clientIpLocal, "Disconnected");
                    }
                }
            }
            catch (Exception e)
            {
                // Any other failure is logged and reported through both error events, the
                // per-client one carrying the exception message.
                Console.WriteLine("Error Occurred : {0} ", e);
                if (onClientDownloadError != null)
                {
                    string clientIpLocal = string.Empty;
                    try { if (mySocket != null && mySocket.RemoteEndPoint != null) clientIpLocal = ((IPEndPoint)mySocket.RemoteEndPoint).Address.ToString(); } catch { }
                    if (!string.IsNullOrEmpty(clientIpLocal))
                    {
                        onClientDownloadError(clientIpLocal, e.Message);
                    }
                }
                if (onDownloadError != null)
                {
                    onDownloadError();
                }
            }

        }

        /// <summary>
        /// Accept loop on the constructor's thread. AcceptSocket blocks; an exception while listen
        /// is still true is retried, while one after KillServer ends the loop. Each socket goes to
        /// a thread-pool worker so a slow client does not delay the next accept. The finally closes
        /// the socket on every path ProcessClientSocket takes, including exceptions the worker
        /// swallows.
        /// </summary>
        public void StartListen()
        {
            while (listen)
            {
                Socket socket = null;
                try
                {
                    socket = myListener.AcceptSocket();
                }
                catch (Exception)
                {
                    // Listener likely stopped/closed; exit loop gracefully
                    if (!listen || myListener == null)
                        break;
                    continue;
                }

                // Guard having accepted socket
                if (socket == null)
                    continue;

                // Handle each client on a pooled thread to allow concurrency
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    var s = (Socket)state;
                    try
                    {
                        ProcessClientSocket(s);
                    }
                    catch (Exception) { }
                    finally
                    {
                        CloseClientSocketGracefully(s);
                    }
                }, socket);
            }
        }

        /// <summary>
        /// Shutdown ends both directions before Close releases the socket. Both steps swallow
        /// errors because ProcessClientSocket often closes the socket itself and the worker's
        /// finally then calls this again.
        /// </summary>
        private void CloseClientSocketGracefully(Socket s)
        {
            if (s == null)
                return;
            try
            {
                if (s.Connected)
                {
                    s.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                }
            }
            catch { }
            try { s.Close(); } catch { }
        }

        /// <summary>
        /// Handles one request per connection from a single receive of up to 1024 bytes, so the
        /// request line must fit in them. It accepts only GET, splits the line into directory, file
        /// name and query, and resolves the directory. It then either streams the file
        /// (serve_fast), runs a "cmd" query, or sends the file. Exceptions are not caught here;
        /// StartListen's worker swallows them and closes the socket.
        /// </summary>
        private void ProcessClientSocket(Socket mySocket)
        {
            Socket s = mySocket; // alias for compatibility
            int iMatchingPos = 0;
            string sRequest, sDirName, sRequestedFile, sErrorMessage;
            string sMyWebServerRoot = "";
            string sMimeType = "";
            string sPhysicalFilePath = "";
            string sMessage = "";
            string sActualData = "";

            if (s == null || !s.Connected)
                return;

            // Derive client IP for notifications
            String client_ip_addr = string.Empty;
            // Left empty when the endpoint cannot be read, which skips the per-client events.
            try { client_ip_addr = ((IPEndPoint)s.RemoteEndPoint).Address.ToString(); } catch { }

            // Avoid hanging indefinitely on slow/disconnected clients
            s.ReceiveTimeout = 60000; // 60s receive timeout
            s.SendTimeout = 120000;   // 120s send timeout

            // For GET Request we do not send any data.
            Byte[] bReceive = new Byte[1024];
            int i = s.Receive(bReceive, bReceive.Length, System.Net.Sockets.SocketFlags.None);
            // Fewer than 4 bytes cannot hold "GET ", and 0 means the client closed without
            // sending.
            if (i < 4)
            {
                CloseClientSocketGracefully(s);
                return;
            }
            string sBuffer = System.Text.Encoding.ASCII.GetString(bReceive, 0, i);
            if (!sBuffer.StartsWith("GET"))
            {
                Console.WriteLine("Only Get Method is supported..");
                CloseClientSocketGracefully(s);
                return;
            }
            // We find the path the Requested File
            iMatchingPos = sBuffer.IndexOf("HTTP", 1);
            // Without "HTTP" after the start the line is malformed; the worker's finally still
            // closes the socket.
            if (iMatchingPos <= 0) return;
            // Takes 8 characters, e.g. "HTTP/1.1", reused as the response version.
            string sHttpVersion = sBuffer.Substring(iMatchingPos, 8);
            // Cuts before the space preceding "HTTP", leaving e.g. "GET /dir/page.htm?cmd=x".
            sBuffer = sBuffer.Substring(0, iMatchingPos - 1);

            sRequest = sBuffer;
            // %xx escapes and '+' are decoded before any splitting, and backslashes become slashes
            // so either separator works.
            sRequest = System.Web.HttpUtility.UrlDecode(sRequest);
            sRequest = sRequest.Replace("\\", "/");

            // A request with no dot anywhere and no trailing slash is taken as a directory, so
            // "GET /docs" becomes "GET /docs/" and gets the default file.
            if (sRequest.IndexOf(".") < 1 && !sRequest.EndsWith("/"))
                sRequest = sRequest + "/";

            //Extract the File Name from the Complete Path
            iMatchingPos = sRequest.LastIndexOf("/") + 1;
            // The file name is everything after the last '/', query included; it is empty when the
            // path ends in '/'. The directory, cut next, starts at the first '/' with length
            // LastIndexOf('/') - 3, which offsets the 4-character "GET " prefix and keeps the
            // trailing slash. "GET /dir/page.htm" gives start 4 and length 8-3 = 5, i.e. "/dir/",
            // and "GET /page.htm" gives "/".
            sRequestedFile = sRequest.Substring(iMatchingPos);

            //Extract the Directory Name
            sDirName = sRequest.Substring(sRequest.IndexOf("/"), sRequest.LastIndexOf("/") - 3);

            //Identify the Physical Directory
            if (sDirName == "/")
                sMyWebServerRoot = m_ServerRoot;
            else
                sMyWebServerRoot = GetLocalPath(m_ServerRoot, sDirName);

            Console.WriteLine("Directory Requested : " + sMyWebServerRoot);
            //If the Physical Directory doesnt exsist then
            // dont do anything
            if (sMyWebServerRoot.Length == 0)
            {
                // Error bodies are plain ASCII, so string Length equals the byte count sent.
                sErrorMessage = "<H2>Error!! Requested Directory does not exists</H2><Br>";
                //Format The Message
                SendHeader(sHttpVersion, "", sErrorMessage.Length, " 404 Not Found", ref mySocket);

                //Send to the browser
                SendToBrowser(sErrorMessage, ref mySocket);
                CloseClientSocketGracefully(s);
                return;
            }

            //If the file is not specified then open the default file
            if (sRequestedFile.Length == 0)
            {
                sRequestedFile = m_DefaultFile;

                if (sRequestedFile == "")
                {
                    sErrorMessage = "<H2>Error!! No Default File Name Specified</H2>";
                    SendHeader(sHttpVersion, "", sErrorMessage.Length, " 404 Not Found", ref mySocket);
                    SendToBrowser(sErrorMessage, ref mySocket);
                    CloseClientSocketGracefully(s);
                    return;
                }
                else
                {
                    // notify user has opened main page
                    try
                    {
                        // Opening the default page counts as a client connecting; requesting a
                        // .zip does too, further on.
                        if (onClientConnected != null && !string.IsNullOrEmpty(client_ip_addr))
                            onClientConnected(client_ip_addr);
                    }
                    catch { }
                }
            }
            // extract filename, filepath and string to be parsed from url
            int query_pos;
            string str_to_parse = "";
            string[] cmd_code = new string[10];
            int cmd_id = 0;
            string[] cmd_val = new string[10];
            int separator_pos = 0;
            int next_separator_pos;
            int equal;

            // Parses the query into parallel arrays: "cmd=update&id=7" gives cmd_code {"cmd","id"}
            // and cmd_val {"update","7"}. A pair without '=' keeps its whole text as the name and
            // a null value; at most 10 pairs are kept.
            query_pos = sRequestedFile.IndexOf("?");

            if (query_pos >= 0)
            {
                //command present in requested file
                str_to_parse = sRequestedFile.Substring(query_pos + 1, sRequestedFile.Length - query_pos - 1);

                // verifica quanti comandi sono stati inviati
                separator_pos = str_to_parse.IndexOf("&", 0);

                if (separator_pos < 0)
                {
                    cmd_code[0] = str_to_parse;
                    equal = cmd_code[0].IndexOf("=");
                    if (equal >= 0)
                    {
                        cmd_val[0] = cmd_code[0].Substring(equal + 1, cmd_code[0].Length - equal - 1);
                        cmd_code[0] = cmd_code[0].Substring(0, equal);
                    }
                    cmd_id = 1;
                }
                else
                {
                    cmd_code[0] = str_to_parse.Substring(0, separator_pos);
                    equal = cmd_code[0].IndexOf("=");
                    if (equal >= 0)
                    {
                        cmd_val[0] = cmd_code[0].Substring(equal + 1, cmd_code[0].Length - equal - 1);
                        cmd_code[0] = cmd_code[0].Substring(0, equal);
                    }

                    cmd_id = 1;
                    // verifica quanti comandi sono stati inviati
                    separator_pos = str_to_parse.IndexOf("&", 0);
                    // Each pass takes the text between this '&' and the next, or to the end if
                    // none follows; cmd_id < 10 keeps the index inside both arrays.
                    while (separator_pos >= 0 && cmd_id < 10)
                    {
                        next_separator_pos = str_to_parse.IndexOf("&", separator_pos + 1);
                        if (next_separator_pos >= 0)
                        {
                            cmd_code[cmd_id] = str_to_parse.Substring(separator_pos + 1, next_separator_pos - separator_pos - 1);
                        }
                        else
                        {
                            cmd_code[cmd_id] = str_to_parse.Substring(separator_pos + 1, str_to_parse.Length - separator_pos - 1);
                        }

                        equal = cmd_code[cmd_id].IndexOf("=");
                        if (equal >= 0)
                        {
                            cmd_val[cmd_id] = cmd_code[cmd_id].Substring(equal + 1, cmd_code[cmd_id].Length - equal - 1);
                            cmd_code[cmd_id] = cmd_code[cmd_id].Substring(0, equal);
                        }
                        cmd_id++;
                        separator_pos = next_separator_pos;
                    }
                }
                // The query is removed so the file lookup uses the bare name.
                sRequestedFile = sRequestedFile.Substring(0, query_pos);
            }

            //Identify File Request Type and act accordingly
            sMimeType = GetMimeType(sRequestedFile);

            //Get the complete Physical Path for the File
            sPhysicalFilePath = sMyWebServerRoot + sRequestedFile;
            Console.WriteLine("File Requested : " + sPhysicalFilePath);

            //Methoode Get
            if (File.Exists(sPhysicalFilePath) == false)
            {
                //File Not Found, send Error Message
                sErrorMessage = "<H2>404 Error! File Does Not Exists...</H2>";
                SendHeader(sHttpVersion, "", sErrorMessage.Length, " 404 Not Found", ref mySocket);
                SendToBrowser(sErrorMessage, ref mySocket);
                Console.WriteLine(sMessage);
            }
            else
            {
                // if file is requested, notify user
                if (sPhysicalFilePath.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // A .zip request raises onClientConnected before its transfer starts.
                        if (onClientConnected != null && !string.IsNullOrEmpty(client_ip_addr))
                            onClientConnected(client_ip_addr);
                    }
                    catch { }
                }
                //send the contents of the file or perform automatic updates
                int iTotBytes = 0;
                sActualData = "";

                // Fast mode sends any existing file as application/zip in raw blocks and returns
                // before the command handling below, so query commands get no answer in this mode.
                if (serve_fast == true)
                {
                    //do not perform web interpreting - faster (fw upgrade thru web page)
                    FileInfo info = new System.IO.FileInfo(sPhysicalFilePath);
                    // Stream size
                    long total_len = info.Length;
                    // The total number of bytes sent so far
                    long totalBytesSent = 0;
                    double percentage;
                    SendHeader(sHttpVersion, "application/zip", total_len, " 200 OK", ref mySocket);
                    FileStream fs = null;
                    BinaryReader br = null;
                    try
                    {
                        // FileShare.ReadWrite allows other writers to keep the file open while it
                        // is streamed.
                        fs = new FileStream(sPhysicalFilePath, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                        br = new BinaryReader(fs);
                        byte[] buffer;
                        // Blocks are 1 MiB above 10 MiB, otherwise a tenth of the file with a 1
                        // KiB floor. A 4 MiB file reads in 10 blocks of 419,430 bytes, and a
                        // 5,000-byte file in 1,024-byte blocks.
                        if (fs.Length > 10 * 1024 * 1024)
                        {
                            buffer = new byte[1024 * 1024];
                        }
                        else
                        {
                            buffer = new byte[Math.Max(1024, fs.Length / 10)];
                        }

                        int read;
                        while ((read = br.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            if (!listen) break;
                            mySocket.Send(buffer, read, System.Net.Sockets.SocketFlags.None);
                            totalBytesSent += read;
                            percentage = (double)totalBytesSent / total_len * 100;
                            if (onClientDownloadProgress != null && !string.IsNullOrEmpty(client_ip_addr))
                            {
                                onClientDownloadProgress(client_ip_addr, percentage);
                            }
                            if (onDownloadPercentageChanged != null)
                            {
                                onDownloadPercentageChanged(percentage);
                            }
                        }
                        // An empty file sends no blocks yet reports completion, since 0 >= 0. A
                        // loop cut short by KillServer reports neither completion nor error.
                        if (totalBytesSent >= total_len)
                        {
                            if (onClientDownloadCompleted != null && !string.IsNullOrEmpty(client_ip_addr))
                            {
                                onClientDownloadCompleted(client_ip_addr);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (onClientDownloadError != null && !string.IsNullOrEmpty(client_ip_addr))
                        {
                            onClientDownloadError(client_ip_addr, e.Message);
                        }
                        if (onDownloadError != null)
                        {
                            onDownloadError();
                        }
                    }
                    finally
                    {
                        if (br != null)
                        {
                            br.Close();
                        }
                        if (fs != null)
                        {
                            fs.Close();
                        }
                    }
                    // Closed here and again by the worker's finally, which tolerates an already
                    // closed socket.
                    CloseClientSocketGracefully(s);
                    return;
                }

                // Commands are recognised only when the first query pair is named "cmd". Its value
                // selects the case, and the second pair's value (cmd_val[1]) is the argument for
                // update and action.
                if (cmd_code[0] == "cmd")
                {
                    switch (cmd_val[0])
                    {
                        case "update":
                            //this is the http respond to an update request
                            try
                            {
                                // Convert.ToInt32 gives 0 for a missing id and throws on
                                // non-numeric text; the catch then returns with no reply.
                                if (update_id != Convert.ToInt32(cmd_val[1]))
                                {
                                    //something of new happened. Unlikely.
                                    update_timecounter = 0;
                                    sMessage = GetStatus();
                                    SendHeader(sHttpVersion, "text/html", System.Text.Encoding.UTF8.GetByteCount(sMessage), " 200 OK", ref mySocket);
                                    SendToBrowser(sMessage, ref mySocket);
                                }

                            }
                            catch (Exception )
                            {
                            }

                            return;

                        // Checking Contains first stops Hashtable.Add from throwing when the same
                        // IP connects twice; new or known, the client then gets the current
                        // status.
                        case "connect":
                            //the fist time a client connect to the web-page
                            if (clientList.Contains(((IPEndPoint)s.RemoteEndPoint).Address.ToString()))
                            {
                                //nothing to do
                            }
                            else
                            {
                                //this client has never recived an update
                                //need to force the update for him
                                //so that he receive the correct number 'update_id'
                                //second click, he will recive the same data
                                clientList.Add(((IPEndPoint)s.RemoteEndPoint).Address.ToString(), 100);
                            }
                            sMessage = GetStatus();
                            SendHeader(sHttpVersion, "text/html", System.Text.Encoding.UTF8.GetByteCount(sMessage), " 200 OK", ref mySocket);
                            SendToBrowser(sMessage, ref mySocket);
                            return;

                        // Replies with status unconditionally, unlike update, which needs a
                        // differing id.
                        case "updateAll":
                            //this is the http respond to an update request
                            sMessage = GetStatus();
                            SendHeader(sHttpVersion, "text/html", System.Text.Encoding.UTF8.GetByteCount(sMessage), " 200 OK", ref mySocket);
                            SendToBrowser(sMessage, ref mySocket);
                            return;

                        case "fieldsStatus":
                            //this is the http respond to a fields status request
                            sMessage = GetFieldsStatus();
                            SendHeader(sHttpVersion, "text/html", System.Text.Encoding.UTF8.GetByteCount(sMessage), " 200 OK", ref mySocket);
                            SendToBrowser(sMessage, ref mySocket);
                            return;

                        case "action":
                            //this is the http respond to an action request
                            string[] actions = cmd_val[1].Split('|');
                            // The second pair's value is split on '|' and passed to cmd_routine; a
                            // missing value throws here and the client gets no reply. "OK" is sent
                            // only after the routine returns.
                            cmd_routine(actions);

                            sMessage = "OK";
                            SendHeader(sHttpVersion, "text/html", System.Text.Encoding.UTF8.GetByteCount(sMessage), " 200 OK", ref mySocket);
                            SendToBrowser(sMessage, ref mySocket);
                            return;


                        // Unknown cmd values get no response; the worker just closes the socket.
                        default:
                            return;

                    }

                }
                else
                {
                    //else, such chooise, part a normal file ...
                    Byte[] bytes;
                    // Reads the whole file into memory. The loop repeats because Read may return
                    // fewer bytes than asked, and stops early if the file shrinks; iTotBytes
                    // records what was actually read.
                    using (FileStream fsf = new FileStream(sPhysicalFilePath, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    {
                        bytes = new byte[fsf.Length];
                        int read = 0;
                        while (read < bytes.Length)
                        {
                            var r = fsf.Read(bytes, read, bytes.Length - read);
                            if (r == 0) break;
                            read += r;
                        }
                        iTotBytes = read;
                    }
                    if (string.Compare(sMimeType, "text/html") == 0)
                    {
                        String file_string = System.Text.Encoding.UTF8.GetString(bytes, 0, iTotBytes);
                        //if the file is HTML we are interested in interpreting some commands
                        //we need devices to be updated

                        int pos_var = file_string.IndexOf("<TMPL_VAR");
                        // Replaces each "<TMPL_VAR name>" tag, up to its next '>', with "1";
                        // "<TMPL_VAR speed>" (the 10-character "<TMPL_VAR " prefix plus the
                        // closing '>') becomes "1". The search resumes just past the insertion.
                        while (pos_var >= 0)
                        {
                            int cmd_last_char_pos = file_string.IndexOf(">", pos_var);
                            string cmd = file_string.Substring(pos_var, cmd_last_char_pos - pos_var + 1);
                            string cmd_name = cmd.Substring(10, cmd.Length - 11);
                            file_string = file_string.Remove(pos_var, cmd.Length);
                            file_string = file_string.Insert(pos_var, "1");
                            pos_var = file_string.IndexOf("<TMPL_VAR", pos_var + 1);
                        }

                        //send the contents of the file
                        SendHeader(sHttpVersion, sMimeType, System.Text.Encoding.UTF8.GetByteCount(file_string), " 200 OK", ref mySocket);
                        // Content-Length uses the UTF-8 byte count of the rewritten text, since
                        // substitution changes its length.
                        SendToBrowser(file_string, ref mySocket);
                    }
                    else
                    {
                        // Treat ZIP as binary
                        string mime = sPhysicalFilePath.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) ? "application/zip" : sMimeType;
                        // .zip files go out as application/zip; other non-HTML files arrive with
                        // "", which SendHeader sends as text/html.
                        SendHeader(sHttpVersion, mime, iTotBytes, " 200 OK", ref mySocket);
                        SendToBrowser(bytes, ref mySocket);
                    }
                }
            }
        }
    }
}
