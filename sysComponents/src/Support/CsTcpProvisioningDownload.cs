/*
 * Discovers devices on the local network with SSDP and runs a provisioning exchange with a single
 * device. SSDP sends M-SEARCH requests from each address the host name resolves to. It parses HTTP
 * replies that carry a USN header and raises OnSearch for each one. A one-shot timer then closes
 * every socket and raises OnSearchFinished. ClientConnection opens a TCP socket to a device,
 * announces this host's address with an update command, and turns framed replies into completion
 * or error events; SendFile separately uploads a file over HTTP on a background thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using sysComponents;

namespace sysComponents.Support
{

/// <summary>
/// Keeps two tables of UDP clients keyed by local IPAddress; entries are reused by later
/// FindDeviceAsync calls until searchExpired closes them and the failing receive callbacks remove
/// them.
/// </summary>
public class SSDP
    {
        /// <summary>
        /// Set to true once FindDeviceAsync has sent its requests, and back to false when
        /// searchExpired runs.
        /// </summary>
        public bool is_searching = false;

        public event NotifyHandler OnNotify;

        public event SearchHandler OnSearch;

        public event searchFinishedHandler OnSearchFinished;
                
        public const int MulticastPort = 1900;
        public const string MulticastLocalAdminAddressIPv4 = "239.255.255.250";
        public const string MulticastLocalAdminAddressIPv6LinkLocal = "FF02::C";
        public const string MulticastLocalAdminAddressIPv6SiteLocal = "FF05::C";
        public const int SsdpDefaultMulticastTimeToLive = 4;

        public delegate void NotifyHandler(
        System.Net.IPEndPoint source,
        System.Net.IPEndPoint local,
        Uri LocationURL, bool IsAlive, String USN, String ST, int MaxAge, String[] Packet);

        /// <summary>
        /// Callback to indicate a search response has been received.
        /// </summary>
        public delegate void SearchHandler(
          System.Net.IPEndPoint ResponseFromEndPoint,
          System.Net.IPEndPoint ResponseReceivedOnEndPoint,
          Uri DescriptionLocation,
          String USN,
          String SearchTarget,
          int MaxAge,
      String[] additional
      );

        /// <summary>
        /// Callback to indicate the search has expired.
        /// </summary>
        public delegate void searchFinishedHandler();

        /// <summary>
        /// Sender clients, each bound to an ephemeral port on one local address; search replies are
        /// unicast back to these ports.
        /// </summary>
        private System.Collections.Hashtable usessions = new System.Collections.Hashtable();
        /// <summary>
        /// Listener clients bound to port 1900 and joined to the multicast group for one local
        /// address.
        /// </summary>
        private System.Collections.Hashtable sessions = new System.Collections.Hashtable();

        // Maximum wait, in seconds, that devices may use before answering a search.
        private int _mx = 10;

        /// <summary>
        /// Gets or sets the 'MX' value
        /// </summary>
        public int MX
        {
            get
            {
                return _mx;
            }
            // Zero or negative values are ignored, so the MX header sent in each request is always
            // positive.
            set
            {
                if (value > 0)
                {
                    _mx = value;
                }
            }
        }

        /// <summary>
        /// Expiration is the search lifetime in seconds, turned into the one-shot timer delay; the
        /// constructor also sets _mx to 5, replacing the field initializer's 10.
        /// </summary>
        public SSDP(int Expiration)
        {
            exp = Expiration;
            _mx = 5;
        }

        //10 seconds
        int exp = 10;


        /// <summary>
        /// Asynchronously called when data is received while we are sending and waiting
        /// for search responses.
        /// </summary>
        private void OnReceiveSink(IAsyncResult result)
        {
            byte[] buf;
            System.Net.IPEndPoint src = null;
            // The state array is built in FindDeviceAsync: element 0 is the client that received
            // the data, element 1 is the local address with its bound port.
            Object[] objs = (Object[])result.AsyncState;
            UdpClient c = (UdpClient)objs[0];
            System.Net.IPEndPoint localAddress = (System.Net.IPEndPoint)objs[1];


            try
            {
                // EndReceive throws once the client has been closed, for example by searchExpired,
                // and that sends control to the outer catch instead of re-arming.
                buf = c.EndReceive(result, ref src);
                try
                {
                    string packet = new UTF8Encoding().GetString(buf, 0, buf.Length);

                    // Only the header block before the first blank line is parsed; a datagram with
                    // no "\r\n\r\n" is ignored but still re-arms the receive.
                    int packetpos = packet.IndexOf("\r\n\r\n");
                    if (packetpos >= 0)
                    {
                        packet = packet.Substring(0, packetpos);
                        string[] items = packet.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        this.ProcessPacket(items, src, localAddress);
                    }
                }
                catch (System.Exception) { }
                // Each callback starts the next receive, so one BeginReceive in FindDeviceAsync
                // keeps the client listening until a receive fails.
                c.BeginReceive(OnReceiveSink, objs);
            }
            catch (Exception) {

                // TryEnter waits at most 10 ms. That keeps this callback from blocking while
                // searchExpired holds the table lock during its close loop. If the lock is not
                // obtained, the entry is left in the table.
                if (System.Threading.Monitor.TryEnter(usessions, 10))
                {
                    try
                    {
                        usessions.Remove(localAddress.Address);
                    }
                    catch { }
                    finally
                    {
                        System.Threading.Monitor.Exit(usessions);
                    }
                };
                
                if (System.Threading.Monitor.TryEnter(sessions, 10))
                {
                    try
                    {
                        sessions.Remove(localAddress.Address);
                    }
                    catch { }
                    finally
                    {
                        System.Threading.Monitor.Exit(sessions);
                    }
                };
            }

        }

        /// <summary>
        /// msg holds the header lines of one reply; only HTTP responses with a USN header lead to
        /// an OnSearch call.
        /// </summary>
        private void ProcessPacket(String[] msg, System.Net.IPEndPoint src, System.Net.IPEndPoint local)
        {
            if (!msg[0].Contains("HTTP"))
            {
                return;
            }

            string STATUS = "";
            // For "M-SEARCH * HTTP/1.1", pos0 is 9 and STATUS becomes "M-SEARCH", so other hosts'
            // search requests are dropped; a reply such as "HTTP/1.1 200 OK" has no '*' and leaves
            // STATUS empty.
            int pos0 = msg[0].IndexOf("*");
            if (pos0 > 0)
            {
                STATUS = msg[0].Substring(0, pos0 - 1);
            }

            if (STATUS.IndexOf("M-SEARCH", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return;
            }
            

            Hashtable headers = new Hashtable();
            for (int i = 0; i < msg.Length; ++i)
            {
                // Header names are upper-cased and values keep any leading space. A repeated name
                // makes Add throw; the catch in OnReceiveSink absorbs it, so the whole packet is
                // dropped.
                int j = msg[i].IndexOf(":");
                if (j > 0)
                {
                    headers.Add(msg[i].Substring(0, j).ToUpper(), msg[i].Substring(j + 1));
                }
            }


            if (headers.Contains("USN"))
            {
                String DeviceID = headers["USN"].ToString();
                String IDX = "";
                // For "uuid:abc::urn:x", pos2 is 4 and pos is 8, so DeviceID becomes "abc" and IDX
                // becomes "urn:x". Without "::", everything after the first colon is kept.
                int pos = DeviceID.IndexOf("::");
                int pos2 = DeviceID.IndexOf(":");
                if (pos > 0)
                {
                    DeviceID = DeviceID.Substring(pos2 + 1, pos - pos2 - 1);
                    IDX = headers["USN"].ToString().Substring(pos + 2);
                }
                else
                {
                    DeviceID = DeviceID.Substring(pos2 + 1);
                }

                int maxAge = 0;
                string NTS = "";
                if (headers.Contains("NTS"))
                {
                    NTS = headers["NTS"].ToString().ToUpper();
                }

                // This extra header value, or null when it is absent, becomes the only element of
                // the array passed to OnSearch.
                string additional = null;
                if (headers.Contains("X-RINCON-HOUSEHOLD"))
                {
                    additional = headers["X-RINCON-HOUSEHOLD"].ToString();
                }

                if (headers.Contains("LOCATION"))
                {
                    Uri Location = null;
                    String LocationString = headers["LOCATION"].ToString();
                    // An empty or unparsable LOCATION still raises the event, with Location left
                    // null.
                    if (LocationString != null && LocationString.Length > 0)
                    {
                        try
                        {
                            Location = new Uri(LocationString);
                        }
                        catch (Exception)
                        {
                            // Device is not compliant.  We should just skip it.
                            // Since there is no logging available, we will just ignore for right now.
                        }
                    }
                    // Only send the event if we have received the LOCATION decription.
                    if (this.OnSearch != null)
                    {
                        // IDX, the text after "::" in the USN, is passed in the SearchTarget
                        // position.
                        this.OnSearch(src, local, Location, DeviceID, IDX, maxAge, new string[] { additional });
                    }
                }
            }
        }


        /// <summary>
        /// The result is cached in the static fields after the first lookup of the Mono.Runtime
        /// type.
        /// </summary>
        public static bool IsMono()
        {
            if (MonoDetected)
            {
                return MonoActive;
            }

            MonoActive = System.Type.GetType("Mono.Runtime") != null;
            MonoDetected = true;
            return MonoActive;
        }
        
        private static bool MonoDetected = false;
        private static bool MonoActive = false;



        /// <summary>
        /// One-shot expiry timer. It is null whenever no search is pending, which is what lets
        /// FindDeviceAsync create a new one.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Perform a search.
        /// </summary>
        public void FindDeviceAsync(string SearchTarget, System.Net.IPEndPoint RemoteEP)
        {
            // Four-byte input and output buffers shared by the IOControl calls below.
            byte[] InValue = new byte[4];
            byte[] OutValue = new byte[4];


            // SearchTarget may hold several targets separated by commas; "a,,b" gives "a" and "b",
            // and one request is sent per target.
            string[] targets = SearchTarget.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);


            // Each address of the local host name gets its own listener and sender.
            System.Net.IPAddress[] addresses = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
            foreach (System.Net.IPAddress addr in addresses)
            {
                string MulticastLocalAdminAddress = MulticastLocalAdminAddressIPv4;
                // IPv4 addresses use the IPv4 group and IPv6 addresses use the link-local group;
                // any other address family is skipped.
                switch (addr.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        MulticastLocalAdminAddress = MulticastLocalAdminAddressIPv4;
                        break;

                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        MulticastLocalAdminAddress = MulticastLocalAdminAddressIPv6LinkLocal;
                        break;

                    default:
                        continue;
                }

                UdpClient c = null;
                try
                {

                    // A client left from an earlier search is reused, so no second socket is bound
                    // to port 1900 on that address.
                    if (sessions.Contains(addr))
                    {
                        c = (UdpClient)sessions[addr];
                    }
                    else
                    {
                        // ReuseAddress and non-exclusive use are set before Bind so the port can
                        // be shared with other SSDP listeners on the machine.
                        c = new UdpClient(System.Net.Sockets.AddressFamily.InterNetwork);
                        c.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);

                        c.ExclusiveAddressUse = false;
                        // Under Mono the listener binds to the wildcard address rather than to
                        // addr.
                        if (!IsMono())
                        {
                            c.Client.Bind(new System.Net.IPEndPoint(addr, MulticastPort));
                        }
                        else
                        {
                            c.Client.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Any, MulticastPort));
                        }
                        c.EnableBroadcast = true;
                        c.JoinMulticastGroup(System.Net.IPAddress.Parse(MulticastLocalAdminAddress), addr);

                        if (!IsMono())
                        {
                            try
                            {
                                //Ignore WSAEConnReset errors caused by sending UDP data to an endpoint that is momentarily unavailable.
                                c.Client.IOControl(
                                  unchecked((int)0x9800000C),
                                  InValue,
                                  OutValue);
                            }
                            catch { }
                        }
                        // The endpoint in the state array carries addr and the bound port, which
                        // OnReceiveSink uses as the table key when it removes the entry.
                        c.BeginReceive(OnReceiveSink, new Object[] { c, new System.Net.IPEndPoint(addr, ((System.Net.IPEndPoint)c.Client.LocalEndPoint).Port), true });
                    }
                }
                catch (Exception) {
                    // If listener setup fails for an address, that address gets no sender and
                    // sends no search.
                    continue;
                }
                if (c != null)
                {
                    sessions[addr] = c;
                }
                try
                {

                    UdpClient c2;
                    if (usessions.Contains(addr))
                    {
                        c2 = (UdpClient)usessions[addr];
                    }
                    else
                    {
                        // Port 0 lets the system choose a free port; devices answer the M-SEARCH
                        // to that port, and the receive started below picks up their replies.
                        c2 = new UdpClient(new System.Net.IPEndPoint(addr, 0));
                        if (!IsMono())
                        {
                            try
                            {
                                c2.Client.IOControl(
                                  unchecked((int)0x9800000C),
                                  InValue,
                                  OutValue);
                            }
                            catch { }
                        }
                        c2.EnableBroadcast = true;
                        c2.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);
                        c2.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.AddMembership, new System.Net.Sockets.MulticastOption(System.Net.IPAddress.Parse(MulticastLocalAdminAddress), System.Net.IPAddress.Any));
                        c2.BeginReceive(OnReceiveSink, new Object[] { c2, new System.Net.IPEndPoint(addr, ((System.Net.IPEndPoint)c2.Client.LocalEndPoint).Port), false });
                        // The sender is stored only after its receive loop has started.
                        usessions[addr] = c2;
                    }
                    // A sender whose family differs from RemoteEP is kept in the table but sends
                    // nothing in this call.
                    if (RemoteEP.AddressFamily != c2.Client.AddressFamily)
                    {
                        continue;
                    }

                    System.Net.IPEndPoint ep = (System.Net.IPEndPoint)c2.Client.LocalEndPoint;
                    // Sets the outgoing multicast interface to addr, so requests leave through the
                    // interface that owns that address.
                    c2.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface, addr.GetAddressBytes());

                    System.Net.IPEndPoint localEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(MulticastLocalAdminAddress), MulticastPort);
                    foreach (String target in targets)
                    {
                        System.Text.StringBuilder buffer = new System.Text.StringBuilder();

                        // Compose the message to send out.
                        buffer.Append("M-SEARCH * HTTP/1.1\r\n");
                        buffer.Append("HOST: " + localEndPoint.ToString() + "\r\n");
                        buffer.Append("MAN:\"ssdp:discover\"\r\n");
                        buffer.Append("MX: " + this.MX.ToString() + "\r\n");
                        // The trailing blank line ends the request headers.
                        buffer.Append("ST:" + target + "\r\n\r\n");

                        byte[] UDPPushMessageText = System.Text.Encoding.UTF8.GetBytes(buffer.ToString());
                        // Requests go to RemoteEP, not necessarily to the multicast group named in
                        // HOST.
                        c2.Send(UDPPushMessageText, UDPPushMessageText.Length, RemoteEP);


                    }

                }
                catch (System.Exception)
                {
                }
            }

            // Reached even when every address was skipped, so the timer still runs and
            // OnSearchFinished still fires.
            this.is_searching = true;

            // A second call while a search is pending does not extend the expiry; a period of -1
            // makes the timer fire once, exp seconds later.
            if (timer == null)
            {
                timer = new Timer(new TimerCallback(searchExpired), null, exp * 1000, -1);
            }
        }

        /// <summary>
        /// Runs on a timer thread. Closing each client makes its pending receive fail, and
        /// OnReceiveSink then removes it from its table.
        /// </summary>
        public void searchExpired(object state)
        {
            this.is_searching = false;
            try
            {
                System.Collections.Hashtable istance = sessions;
                bool flag = false;
                try
                {
                    // Enter with a flag ensures Exit in the finally block runs only if the lock
                    // was actually taken.
                    System.Threading.Monitor.Enter(istance, ref flag);
                    System.Collections.IDictionaryEnumerator sessions_enum = sessions.GetEnumerator();
                    while (sessions_enum.MoveNext())
                    {
                        try
                        {
                            UdpClient usession = (UdpClient)sessions_enum.Value;
                            usession.Close();
                        }
                        catch { }
                    }
                }
                finally
                {
                    if (flag)
                    {
                        System.Threading.Monitor.Exit(istance);
                    }
                }
                istance = usessions;
                flag = false;
                try
                {
                    System.Threading.Monitor.Enter(istance, ref flag);
                    System.Collections.IDictionaryEnumerator usessions_enum = usessions.GetEnumerator();
                    while (usessions_enum.MoveNext())
                    {
                        try
                        {
                            UdpClient usession = (UdpClient)usessions_enum.Value;
                            usession.Close();
                        }
                        catch { }
                    }
                }
                finally
                {
                    if (flag)
                    {
                        System.Threading.Monitor.Exit(istance);
                    }
                }

                // Disposing and clearing the timer lets the next FindDeviceAsync start a fresh
                // expiry.
                if (timer != null)
                {
                    this.timer.Dispose();
                    this.timer = null;
                }
                if (this.OnSearchFinished != null)
                {
                    this.OnSearchFinished();
                }
            }
            catch (Exception ex) {
                // Errors here only reach the console; OnSearchFinished is not raised when one
                // occurs.
                Console.WriteLine("Search Expired : " + ex.Message);
            }
        }

    }

/// <summary>
/// Groups a 1024-byte read buffer, request and response text builders and the HTTP objects of one
/// asynchronous web request.
/// </summary>
public class RequestState
{

    // This class stores the State of the request.

    const int BUFFER_SIZE = 1024;

    public StringBuilder requestData;

    public StringBuilder responseData;

    public byte[] BufferRead;

    public HttpWebRequest request;

    public HttpWebResponse response;

    public Stream streamResponse;

    public RequestState()

    {

        BufferRead = new byte[BUFFER_SIZE];

        requestData = new StringBuilder("");
        responseData = new StringBuilder("");

        request = null;

        streamResponse = null;

    }

}

/// <summary>
/// Talks to one device over two channels: a TCP command socket framed as "$$...%%%" and an HTTP
/// file upload. Results are reported through the two events and the Request and Connection status
/// properties.
/// </summary>
public class ClientConnection
{
    public delegate void ProvisioningDownloadCompleted(ClientConnection connection);

    public event ProvisioningDownloadCompleted onProvisioningDownloadCompleted;

    public delegate void ProvisioningDownloadError(ClientConnection connection);

    public event ProvisioningDownloadError onProvisioningDownloadError;

    /// <summary>
    /// A frame is COMMAND_START, fields separated by COMMAND_SEPARATOR, then COMMAND_END.
    /// </summary>
    private const string COMMAND_START = "$$";
    private const string COMMAND_END = "%%%";
    private const string COMMAND_SEPARATOR = "|";

    private const string COMMAND_UPDATE = "mustcfgprjupdate";
    private const string DOWNLOAD_ERROR = "errordownload";
    private const string DOWNLOAD_COMPLETED = "endeddownload";

    /// <summary>
    /// Port advertised to the device in the update command, next to this host's address.
    /// </summary>
    private const string LOCAL_SERVER_PORT = "5050";

    private Socket _client;
    private commComponents.WebClientEx _web_client;
    Thread WorkingThread;
    private string _name;
    private string _serial;
    private Uri _uri;
    private string _address;
    private int _port;
    private string _user;
    private string _file;
    private string _password;

    //contiene lo stato della richiesta
    private RequestResult _request_status;
    private ConnectionStatus _connection_status;

    //stringbuilder per parsare il risultato della comunicazione
    StringBuilder response;

    //timer che usiamo per rispettare il timeout sulla connnesione
    System.Threading.Timer _timer;

    public enum RequestResult
    {
        Pending = 0,
        Success = 1,
        Failed = -1
    }

    public enum ConnectionStatus
    {
        AwaitConnection = 0,
        Connected = 1,
        Disconnected = -1,
        Uploading = 2,
        UploadCompleted = 3,
        UploadError = 4,
        Timeout = 502
    }


    /// <summary>
    /// Returns the same field as Address.
    /// </summary>
    public string Hostname
    {
        get
        {
            return _address;
        }
    }

    public int Port
    {
        get
        {
            return _port;
        }
    }

    // Buffer giant enough for our response
    private byte[] buffer = new byte[1024*8];
    /// <summary>
    /// A new connection starts as Pending and AwaitConnection with an empty response buffer.
    /// </summary>
    public ClientConnection(string name, string serial, string user)
    {
        _name = name;
        _serial = serial;
        _user = user;
        _request_status = RequestResult.Pending;
        _connection_status = ConnectionStatus.AwaitConnection;

        response = new StringBuilder();
    }

    //Metodo usato per iniziare la connessione
    public void Connect(string hostname, int port)
    {
        try
        {
            this._address = hostname;
            this._port = port;

            // Create the socket instance
            this._client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Connect to the remote host
            this._client.BeginConnect(hostname, port, OnConnectAsyncCallback, null);
            // A 5000 ms one-shot timer; if the connection is still pending when it fires,
            // OnTimerCallback reports a timeout.
            this._timer = new Timer(OnTimerCallback, null, 5000, 0);

        }
        catch { this._client.Close();  this._client = null;
        }
    }

    /// <summary>
    /// The status is set before Close, and closing makes the pending receive end with an exception,
    /// which stops the receive loop.
    /// </summary>
    public void Disconnect()
    {
        _connection_status = ConnectionStatus.Disconnected;
        if (this._client != null) {
            this._client.Close();
        }
    }

    /// <summary>
    /// The same _timer field holds this connect timer and, after SendFile, the upload timer.
    /// </summary>
    void OnTimerCallback(Object state)
    {
        //PREVENT MULTIPLE EXECUTION
        _timer.Change(-1, -1);
        //se la connessione non è stata stabilita di li a 5 secondi faccio TIMEOUT del test
        if (!_client.Connected && _connection_status == ConnectionStatus.AwaitConnection) {
            // The error event is raised before the status changes, so handlers still see
            // AwaitConnection and Pending.
            onProvisioningDownloadError(this);
            _connection_status = ConnectionStatus.Timeout;
            _request_status = RequestResult.Failed;
        }

        
    }

    /// <summary>
    /// If the connection failed, nothing happens here, and the connect timer reports the timeout.
    /// </summary>
    void OnConnectAsyncCallback(IAsyncResult asyncResult)
    {
        if (_client.Connected) {
            //reset dello string builder che contiene la risposta, e inizio dell'attesa della risposta (evento onDataReceived)
            response.Clear();
            // The command is sent before the first receive is armed, and the buffer is cleared so
            // no earlier data is mixed into the reply.
            this._connection_status = ConnectionStatus.Connected;
            SendContent();
            _client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, OnDataReceivedAsyncCallback, null);
        }
      

    }

    void OnDataReceivedAsyncCallback(IAsyncResult i_AsyncResult)
    {
        try {
            int bytesRead = _client.EndReceive(i_AsyncResult);
            // A read of zero bytes means the peer closed the connection; the loop then stops
            // without re-arming.
            if (bytesRead > 0) {
                // Chunks are appended as ASCII, so a frame split across reads is parsed once its
                // end marker arrives.
                response.Append(Encoding.ASCII.GetString(buffer, 0, bytesRead));
                ElaborateResponse();
                _client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, OnDataReceivedAsyncCallback, null);
            }
        } catch { }
    }

    public void SendContent()
    {
        try {
            
            //Conversione dei dati in un array di byte, trasformazione in stringhe e invio
            string hostname = NetUtils.GetPhysicalIPAddress("");
            // Produces "$$mustcfgprjupdate|<ip>:5050%%%", where <ip> is the address returned by
            // NetUtils.
            string message = COMMAND_START + COMMAND_UPDATE + COMMAND_SEPARATOR + hostname + ":" + LOCAL_SERVER_PORT + COMMAND_END;
            byte[] buffer = Encoding.ASCII.GetBytes(message);
            _client.Send(buffer);
        } catch { }
    }

    /// <summary>
    /// For "xx$$endeddownload|ok%%%yy", the text before and including "$$" is removed and end is
    /// 16, giving the command "endeddownload|ok". "yy" stays in the buffer, and the request is
    /// marked Success.
    /// </summary>
    void ElaborateResponse()
    {
        //elaboro la risposta del dispositivo, se presenti i tag di inizio e fine la elaboro offrendo il risultato
        if (response.Length > 0) {
            string partial_response = response.ToString();

            string received_command = null;
            int start = partial_response.IndexOf(COMMAND_START);
            //controllo se la parte iniziale di comando è presente, se si la rimuovo
            if (start != -1) {
                if (partial_response.Length >= start + COMMAND_START.Length) {
                    partial_response = partial_response.Remove(0, start + COMMAND_START.Length);
                }

            }
            //controllo se la parte finale di comando è presente, se si la rimuovo e prelevo tutto ciò che c'è in mezzo
            int end = partial_response.IndexOf(COMMAND_END);
            // Without an end marker, the buffer is left untouched and the whole text is parsed
            // again after the next chunk.
            if (end != -1) {
                if (partial_response.Length >= end + COMMAND_END.Length)
                {
                    received_command = partial_response.Substring(0, end);
                    partial_response = partial_response.Substring(end + COMMAND_END.Length);
                    // Only the first complete frame is handled per call; anything after it waits
                    // in the buffer for the next receive.
                    response.Clear();
                    response.Append(partial_response);
                }
            }
            //se ho trovato dei comandi gli elaboro
            if (received_command != null) {
                //suddivido in base al comando, se non è riconosciuto NON facio nulla
                string[] command = received_command.Split(new string[] { COMMAND_SEPARATOR }, StringSplitOptions.None);
                if (command != null && command.Length > 0) {
                    // The first field is compared in lower case; any command other than the two
                    // result words is ignored.
                    string result = command[0].ToLower();
                    //gestisco i risultati del provisioning
                    if (result == DOWNLOAD_COMPLETED) {
                        _request_status = RequestResult.Success;
                        onProvisioningDownloadCompleted(this);
                    } else if (result == DOWNLOAD_ERROR) {
                        _request_status = RequestResult.Failed;
                        onProvisioningDownloadError(this);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Stores the upload parameters and restarts the worker thread, so a new call replaces any
    /// upload still running.
    /// </summary>
    public void SendFile(Uri hostname, string file_path, string password = "")
    {
        this._uri = hostname;
        this._password = password;
        this._file = file_path;
        this._connection_status = ConnectionStatus.Uploading;
        try
        {
            if (WorkingThread != null)
                WorkingThread.Abort();
        }
        catch { }
        // A background thread does not keep the process alive if the upload is still running at
        // shutdown.
        WorkingThread = new Thread(UploadFile);
        WorkingThread.IsBackground = true;
        WorkingThread.Priority = ThreadPriority.BelowNormal;
        WorkingThread.Start();
    }

    private void UploadFile()
    {
        try
        {
            // The reachability check uses the host of _uri but the port from EndpointResolver,
            // with a 3000 limit.
            if (Utils.CheckTCPPort(_uri.Host.ToString(), global::Utils.EndpointResolver.GetPort(), 3000))
            {

                // Prepare our data part
                string hash = global::Utils.Utilities.MD5c("service");
                string password = global::Utils.Utilities.MD5c(this._password);

                _web_client = new commComponents.WebClientEx();
                _web_client.Proxy = new WebProxy();
                _web_client.Timeout = 120000;
                _web_client.QueryString.Add("hash", hash);
                _web_client.QueryString.Add("hash2", password);
                _web_client.QueryString.Add("upload_from_config", "1");
                _web_client.UploadFileCompleted += new UploadFileCompletedEventHandler(onUploadCompleted);
                // The call returns at once; the result arrives through onUploadCompleted.
                _web_client.UploadFileAsync(_uri, this._file);

                // A 120000 ms one-shot watchdog that matches the web client's timeout.
                _timer = new Timer(OnTimeoutUploadCallback, null, 120000, 0);
            }
            else
            {
                // An unreachable host or any exception while starting the upload is reported the
                // same way, as Disconnected and Failed.
                _connection_status = ConnectionStatus.Disconnected;
                _request_status = RequestResult.Failed;
                onProvisioningDownloadError(this);
            }
        }
        catch {
            _connection_status = ConnectionStatus.Disconnected;
            _request_status = RequestResult.Failed;
            onProvisioningDownloadError(this);
        }

    }

    void OnTimeoutUploadCallback(Object state)
    {
        //PREVENT MULTIPLE EXECUTION
        _timer.Change(-1, -1);
        // Every status except UploadCompleted, including UploadError, is treated here as a timeout
        // and raises the error event.
        if (_connection_status != ConnectionStatus.UploadCompleted)
        {
            onProvisioningDownloadError(this);
            _connection_status = ConnectionStatus.Timeout;
            _request_status = RequestResult.Failed;
        }


    }

    private void onUploadCompleted(object sender, UploadFileCompletedEventArgs e)
    {
        // Sets only the connection status; the Request status keeps its earlier value.
        if (e.Error != null) {
            _connection_status = ConnectionStatus.UploadError;
            onProvisioningDownloadError(this);
        } else {
            _connection_status = ConnectionStatus.UploadCompleted;
            onProvisioningDownloadCompleted(this);
        }
        
        
    }


    /// <summary>
    /// Setting this replaces the socket that the receive and send paths use.
    /// </summary>
    public Socket Client
    {
        get
        {
            return _client;
        }
        set
        {
            _client = value;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public string Serial
    {
        get
        {
            return _serial;
        }
        set
        {
            _serial = value;
        }
    }

    public string Address
    {
        get
        {
            return _address;
        }
        set
        {
            _address = value;
        }
    }

    public string User
    {
        get
        {
            return _user;
        }
        set
        {
            _user = value;
        }
    }

    public string File
    {
        get
        {
            return _file;
        }
        set
        {
            _file = value;
        }
    }

    public string Password
    {
        get
        {
            return _password;
        }
        set
        {
            _password = value;
        }
    }

    public RequestResult Request
    {
        get
        {
            return _request_status;
        }
        set
        {
            _request_status = value;
        }
    }

    //metodo che offro per recepre il result di questo oggetto
    public ConnectionStatus Connection
    {
        get
        {
            return _connection_status;
        }
        set
        {
            _connection_status = value;
        }
    }

}
}
