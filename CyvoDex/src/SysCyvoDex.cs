/*
 * Keeps a TLS session over TCP with a bridge device, sends it queued command frames and decodes
 * the SLIP-delimited frames it returns into node, group and scene collections and notifications.
 * Reconnect opens the TCP link, runs the BouncyCastle TLS handshake, starts a send thread plus
 * either a blocking receive thread or a chain of async BeginRead calls, and then queues the
 * password frame. The bridge's confirmation of that frame marks the session authenticated.
 * Incoming bytes go from ReadBuffer into serialCommunicationBuffer; VerifyAndElaborateResponse
 * cuts out whole frames and DecodeAndElaborateResponse dispatches on their two-byte command code.
 * A one-second heartbeat timer reconnects when the link is down or InError is set, and otherwise
 * polls the bridge state. Outgoing commands pass through CommandsQueue under CommandsQueueLocker,
 * and reads and writes on the TLS stream lock the stream object itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.IO;
using System.Threading;
using CyvoDex.Frames;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using System.Runtime.CompilerServices;
using CyvoDex.Constants;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;

namespace CyvoDex
{
    /// <summary>
    /// Client for one bridge connection. It owns the socket, the TLS protocol object, both worker
    /// threads and the heartbeat timer, and all of them are replaced on each Reconnect.
    /// </summary>
    public class SysCyvoDex
    {
        //properties
        public byte[] ReadBuffer { get; private set; }
        /// <summary>
        /// One size, 1024 bytes, is used for ReadBuffer, for the SerialBuffer capacity and for the
        /// socket's ReceiveBufferSize, so changing it changes all three.
        /// </summary>
        public int ReadBufferSize { get; private set; } = 1024;
        /// <summary>
        /// Completion callback for the async read chain. It is set in Reconnect only when no
        /// receive thread is used, and DataArrived passes it on to each follow-up BeginRead.
        /// </summary>
        public AsyncCallback CB { get; private set; }
        /// <summary>
        /// Created on the first group notification that arrives, so it stays null until the bridge
        /// has reported at least one group.
        /// </summary>
        public AllGroups Groups { get; private set; }
        /// <summary>
        /// Filled by appending each scene-list notification frame; no other code in this class
        /// replaces it.
        /// </summary>
        public AllScenes Scenes { get; private set; }
        /// <summary>
        /// Error flag that the heartbeat checks through ConnectionRequireRestart. It is set by
        /// error notifications, a wrong password, failed sends and reads that end without data, and
        /// it is cleared by KillClient.
        /// </summary>
        public bool InError { get; private set; }
        /// <summary>
        /// Set to true by the groups-finished notification and reset to false only in the
        /// constructor, so once true it stays true for the life of the instance.
        /// </summary>
        public bool AllGroupFinished { get; private set; }
        /// <summary>
        /// Set to true by the nodes-finished notification and, like AllGroupFinished, reset only in
        /// the constructor.
        /// </summary>
        public bool AllNodeFinished { get; private set; }
        /// <summary>
        /// Receives every message that goes through WriteCallBack, including progress messages, so
        /// it grows with the log rather than holding only the last error.
        /// </summary>
        public string ErrorMessage { get; private set; }

        //Fields
        public LogWriter ExtWriteCallBack = null;

        /// <summary>
        /// External listener. localNotificationHandler calls it after updating local state, and
        /// WriteException and the heartbeat also call it directly.
        /// </summary>
        public NotificationHandler NotificationHandler = null;
        /// <summary>
        /// Byte accumulator between the raw TLS reads and frame extraction. Both receive paths add
        /// to it, and VerifyAndElaborateResponse consumes complete frames from it.
        /// </summary>
        private SerialBuffer serialCommunicationBuffer = null;

        //Velux receive loop
        private ManualResetEvent OnSomethingToSend = null; //SEND THREAD
        /// <summary>
        /// Loop condition of SendToBridge. RestartThreads sets it to true and KillClient sets it to
        /// false to let the thread leave its loop.
        /// </summary>
        private bool signal_send_enable = false;
        /// <summary>
        /// Thread that runs SendToBridge. A new one is created on each RestartThreads.
        /// </summary>
        private Thread SERIALSEND = null;

        //Velux Send
        private bool signal_receive_enable = false;

        /// <summary>
        /// Thread that runs ReceiveStreamDirect. It exists only when use_receive_thread is true.
        /// </summary>
        private Thread SERIALRECEIVE = null;
        /// <summary>
        /// Selects the receive path: true uses the blocking reader thread, false uses the
        /// BeginRead/DataArrived chain.
        /// </summary>
        private bool use_receive_thread = true;

        /// <summary>
        /// SLIP escape byte. In received data it is followed by SlipESC_END or SlipESC_ESC.
        /// </summary>
        public const int SlipESC = 0xDB;

        /// <summary>
        /// SLIP frame delimiter, which both opens and closes each frame in the received stream.
        /// </summary>
        public const int SlipEND = 0xC0;
        /// <summary>
        /// Follows SlipESC to stand for a literal SlipEND byte inside a frame.
        /// </summary>
        public const int SlipESC_END = 0xDC;

        /// <summary>
        /// Follows SlipESC to stand for a literal SlipESC byte inside a frame.
        /// </summary>
        public const int SlipESC_ESC = 0xDD;

        public int Port = 0;
        public AllNodes Nodes = null;
        /// <summary>
        /// Heartbeat timer. StartHeartBeat creates it or re-arms it; stopCommunication disposes it
        /// and sets it to null.
        /// </summary>
        private System.Threading.Timer tHeartBeat;
        /// <summary>
        /// BouncyCastle TLS client over the TCP stream. Its Stream object also serves as the lock
        /// that keeps reads and writes from overlapping.
        /// </summary>
        public Org.BouncyCastle.Crypto.Tls.TlsClientProtocol protocol;

        public string Host;
        public string Password;
        /// <summary>
        /// Outgoing frames waiting for SendToBridge. A linked list is used so that
        /// EnqueueForSending can also add to the front. It holds at most 50 entries.
        /// </summary>
        private LinkedList<byte[]> CommandsQueue;
        /// <summary>
        /// Lock for CommandsQueue. Every access uses Monitor.TryEnter with a timeout, so a busy
        /// lock turns into a failed enqueue or an empty pop instead of blocking.
        /// </summary>
        private object CommandsQueueLocker = null;
        /// <summary>
        /// TCP connection under the TLS session. Reconnect replaces it and KillClient closes it and
        /// sets it to null.
        /// </summary>
        private TcpClient client = null;
        /// <summary>
        /// Commands listed here are GW_GET_STATE_CFM, the reply to the heartbeat poll, and the
        /// per-node information notification.
        /// </summary>
        private List<CyvoDex.Constants.Command> NotPrintThisCommand;

        /// <summary>
        /// Builds the state shared by both connection modes. No socket is opened here; Reconnect
        /// does that. use_thread defaults to false, so callers get the async read chain unless they
        /// ask for the thread.
        /// </summary>
        public SysCyvoDex(LogWriter logWriter, NotificationHandler notificationHandler, bool use_thread=false)
        {
            // The receive mode is fixed here for the instance. RestartThreads and Reconnect read
            // it on every reconnect.
            this.use_receive_thread = use_thread;
            this.Scenes = new AllScenes();
            this.NotificationHandler = notificationHandler;
            this.ExtWriteCallBack = logWriter;
            this.ReadBuffer = new byte[ReadBufferSize];
            // On a new instance the field is still null at this point, so a new SerialBuffer is
            // created here.
            if (this.serialCommunicationBuffer == null)
            {
                this.serialCommunicationBuffer = new SerialBuffer(ReadBufferSize);
            }
            else
            {
                this.serialCommunicationBuffer.CheckIntegrity();
            }
            // Nodes is created here, while Groups is created lazily on the first group frame.
            Nodes = new AllNodes();
            CommandsQueue = new LinkedList<byte[]>();
            CommandsQueueLocker = new object();
            NotPrintThisCommand = new List<Constants.Command>();
            // Both entries are commands that repeat often: the state reply arrives about once per
            // second from the heartbeat poll, and node information arrives once per node.
            NotPrintThisCommand.Add(Constants.Command.GW_GET_STATE_CFM);
            NotPrintThisCommand.Add(Constants.Command.GW_GET_ALL_NODES_INFORMATION_NTF);
            InError = false;
            AllGroupFinished = false;
            AllNodeFinished = false;
            ErrorMessage = "";
        }

        /// <summary>
        /// Chained to the main constructor with null logger and handler, so no external logging or
        /// notifications happen and the async read path is used. It only stores the connection
        /// settings; ConnectAndGetObjects uses them later.
        /// </summary>
        public SysCyvoDex(string host, string password, int port) : this(null, null)
        {
            this.Port = port;
            this.Host = host;
            this.Password = password;
        }

        /// <summary>
        /// Connects, requests nodes and groups, and polls every 500 ms for both finished flags. It
        /// gives up after 10 polls (about 5 seconds) or at the first InError. The out values are
        /// filled only on success; on failure ErrorMessage explains why.
        /// </summary>
        public bool ConnectAndGetObjects(out AllNodes Nodes, out AllGroups Groups, out string ErrorMessage)
        {
            // Default failure text. It is overwritten below with the instance's ErrorMessage or
            // with the timeout text when those apply.
            ErrorMessage = "Error during connection";
            Nodes = null;
            Groups = null;
            // Passes async false, so the TCP connect and TLS handshake complete before the
            // requests below are queued. The password frame queued by Reconnect is already ahead
            // of them.
            if (connectToBridge(Host, Password, Port, false))
            {
                // Both requests only enqueue frames. The results arrive through
                // DecodeAndElaborateResponse on the receive path, which fills Nodes and Groups and
                // sets the finished flags polled below.
                LoadUpdateNodes();
                LoadUpdateGroups();
                //query made...
                int i = 0;
                //wait to have all groups and nodes inside or 5 seconds of timeout..
                while ((!AllNodeFinished || !AllGroupFinished) && !InError && i < 10)
                {
                    // Each pass waits 500 ms, so i reaching 10 means roughly 5 seconds have passed
                    // without both finished notifications and without an error.
                    System.Threading.Thread.Sleep(500);
                    i++;
                }
                //check why loops ended..
                if (InError)
                {
                    ErrorMessage = this.ErrorMessage;
                    return false;
                }
                else
                {
                    // The loop ran its full 10 passes, so at least one of the finished flags was
                    // still false at the last check.
                    if (i == 10)
                    {
                        ErrorMessage = "Timeout...";
                        return false;
                    }
                    else
                    {
                        //ok!
                        Nodes = this.Nodes;
                        // Groups stays null when the bridge reported no group before sending its
                        // groups-finished notification.
                        Groups = this.Groups;
                        return true;
                    }
                }
            }
            else
            {
                // A failed connect goes through WriteException, which appends to
                // this.ErrorMessage. That text, when not empty, replaces the generic message.
                if (!string.IsNullOrEmpty(this.ErrorMessage))
                {
                    ErrorMessage = this.ErrorMessage;
                }
                return false;
            }
        }

        /// <summary>
        /// Central notification path: it first updates local state (node positions, finished flags,
        /// error state) and then forwards the same notification to the external handler, if there
        /// is one.
        /// </summary>
        private void localNotificationHandler(Notification notification, SysCyvoDex lib)
        {
            // Notification types not listed below change no local state but are still forwarded to
            // the external handler.
            switch (notification.Type)
            {
                case NotificationType.NodeChanged:
                    NodeChangedNotification nn = (NodeChangedNotification)notification;
                    // Only nodes already loaded by a node-information notification are updated. A
                    // change for an unknown id is forwarded but not stored.
                    if (lib.Nodes != null && lib.Nodes.ContainsKey(nn.NodeId))
                    {
                        //a known node changed, change its position...
                        SytemexNode nod = lib.Nodes[nn.NodeId];
                        nod.current_position = nn.current_position;
                        nod.target = nn.target;
                    }
                    break;

                // Marks the node list as complete for the wait loop in ConnectAndGetObjects.
                case NotificationType.GetAllNodeInformationFinisched:
                    this.AllNodeFinished = true;
                    break;

                case NotificationType.GetAllGroupsInformationFinished:
                    this.AllGroupFinished = true;
                    break;

                // Setting InError here makes the next heartbeat tick restart the connection
                // through ConnectionRequireRestart.
                case NotificationType.ErrorNotification:
                    this.InError = true;
                    this.ErrorMessage = ((ErrorNotification)notification).StringError;
                    this.Write("ERROR!!!!!!!!!:" + ((ErrorNotification)notification).StringError);
                    break;
            }

            // Forwarding happens after the local update, so the external handler already sees the
            // new node positions and flags.
            if (this.NotificationHandler != null)
            {
                NotificationHandler.Invoke(notification, lib);
            }
        }

        /// <summary>
        /// Stores the connection settings and connects. With async true it returns true right away
        /// and leaves the actual connect to the heartbeat.
        /// </summary>
        public bool connectToBridge(string host, string password, int port, bool async = false)
        {
            Console.WriteLine("Going to connect to Bridge...");
            this.Port = port;
            this.Host = host;
            this.Password = password;
            return this.Reconnect(async);
        }

        /// <summary>
        /// Shuts everything down. Clearing enable_connection stops the heartbeat from reconnecting.
        /// The timer is stopped and disposed before KillClient so no tick can start a reconnect
        /// while the link is being torn down.
        /// </summary>
        public bool stopCommunication()
        {
            enable_connection = false;
            //wait for active intervals to end...
            this.tHeartBeat.Change(Timeout.Infinite, Timeout.Infinite);
            //stop others ...
            this.tHeartBeat.Dispose();
            // StartHeartBeat creates a new timer on the next Reconnect because this field is null.
            this.tHeartBeat = null;

            // KillClient also clears enable_connection, stops both threads and closes the socket.
            KillClient();
            return true;
        }

        /// <summary>
        /// Runs a synchronous Reconnect with the stored host, port and password, tearing down any
        /// existing client first.
        /// </summary>
        public bool restartCommunication()
        {
            Console.WriteLine("restartCommunication invoked");
            return this.Reconnect();
        }

        /// <summary>
        /// Only queues the request. Each node arrives as its own notification, followed by a
        /// finished notification that sets AllNodeFinished.
        /// </summary>
        public void LoadUpdateNodes()
        {
            GetAllNodeInformationRequest nodesRequest = new GetAllNodeInformationRequest();
            byte[] cmd = nodesRequest.GetRequets();
            EnqueueForSending(cmd);
        }

        public void LoadUpdateGroups()
        {
            // Asks for user groups only. The replies come back as one notification per group, then
            // a finished notification.
            GetAllGroupInformationRequest gai_request = new GetAllGroupInformationRequest(false,Constants.GroupType.USER_GROUP);
            byte[] cmd = gai_request.GetRequets();
            EnqueueForSending(cmd);
        }

        /// <summary>
        /// Only queues the request. Replies are appended to Scenes until a frame signals the end of
        /// the list.
        /// </summary>
        public void LoadUpdateScenes()
        {
            GetAllScenesRequest scenesRequest = new GetAllScenesRequest();
            byte[] cmd = scenesRequest.GetRequets();
            EnqueueForSending(cmd);
        }

        #region Top Layer Messages API

        /// <summary>
        /// Handles one complete frame that still has its SLIP delimiters and escapes. It unescapes
        /// the frame, strips the delimiters, reads the command code and updates collections or
        /// raises notifications.
        /// </summary>
        private void DecodeAndElaborateResponse(byte[] DataArrivedToDecode)
        {
            byte[] CommandFrame;
            // The unescape order matters: DB DC becomes C0 first, then DB DD becomes DB. For
            // example, C0 DB DD DB DC C0 becomes C0 DB DD C0 C0 after the first pass and C0 DB C0
            // C0 after the second.
            byte[] tempBytes = new byte[DataArrivedToDecode.Length];

            //De-escape the bytes
            tempBytes = ReplaceBytes(DataArrivedToDecode, new byte[] { 0xDB, 0xDC }, new byte[] { 0xC0 });
            tempBytes = ReplaceBytes(tempBytes, new byte[] { 0xDB, 0xDD }, new byte[] { 0xDB });

            //Slice the byte stream to extract only the command frame
            CommandFrame = new byte[tempBytes.Length - 2];
            // Drops the first and last byte, the opening and closing C0. A frame of n bytes gives
            // a CommandFrame of n-2 bytes. A frame shorter than 2 bytes would make the length
            // negative and throw, which the caller's catch logs.
            Array.Copy(tempBytes, 1, CommandFrame, 0, tempBytes.Length - 2);

            //Switch through the bytes in frame (extract the Command and the data payload)
            switch ((Command)((CommandFrame[2] << 8) + CommandFrame[3]))
            {
                #region GENERAL COMMAND

                // The command code switched on is CommandFrame[2] as the high byte and
                // CommandFrame[3] as the low byte. For example, bytes 0x01 and 0x02 give (0x01 <<
                // 8) + 0x02 = 0x0102.
                case Command.GW_GET_NETWORK_SETUP_CFM:
                    {
                        break;
                    }

                case Command.GW_SET_NETWORK_SETUP_CFM:
                    {
                        //network setup confirmation
                        break;
                    }

                case Command.GW_GET_VERSION_CFM:
                    {
                        localNotificationHandler(new SytemexVersion(CommandFrame),this);
                        break;
                    }

                case Command.GW_GET_PROTOCOL_VERSION_CFM:
                    {
                        localNotificationHandler(new ProtocolVersion(CommandFrame), this);
                        break;
                    }

                case Command.GW_REBOOT_CFM:
                    {
                        Write("REBOOTING");
                        break;
                    }

                case Command.GW_PASSWORD_ENTER_CFM:
                    {
                        // CommandFrame[4] holds the login result: 0 means success and any other
                        // value means failure.
                        if (CommandFrame[4] == 0)
                        {
                            Write("Password confirmed - login successful");
                            // Enabling the house status monitor right after login is what makes
                            // position-change notifications arrive later.
                            EnableHouseMonitorRequest ehm = new EnableHouseMonitorRequest();
                            EnqueueForSending(ehm.GetRequets());
                            // From here on the heartbeat sends state polls, and clearing
                            // connection_attempts restarts the count that it reports in
                            // ConnectionIssueNotification.
                            isAuthenticated = true;
                            connection_attempts = 0;
                        }
                        else
                        {
                            // InError causes the heartbeat to reconnect, which sends the same
                            // password again.
                            InError = true;
                            isAuthenticated = false;
                            ErrorMessage = "Wrong Password";
                            Write("Password wrong - unable to login");
                        }
                        break;
                    }

                #endregion GENERAL COMMAND

                #region NODES

                case Command.GW_ERROR_NTF:
                    {
                        // The bridge's error frame is turned into an ErrorNotification.
                        // localNotificationHandler then sets InError and stores its text.
                        localNotificationHandler(new ErrorNotification(CommandFrame), this);
                        break;
                    }

                case Command.GW_GET_ALL_NODES_INFORMATION_NTF:
                    {
                        try
                        {
                            SytemexNode node = null;
                            // Node type and subtype are read big-endian from CommandFrame[73] and
                            // [74]. For example, bytes 0x01 and 0x40 give 0x0140, which is matched
                            // against NodeTypeWithSubtype.
                            switch ((CyvoDex.Constants.NodeTypeWithSubtype)((CommandFrame[73] << 8) + CommandFrame[74]))
                            {
                                case CyvoDex.Constants.NodeTypeWithSubtype.INTERIOR_VENETIAN_BLIND:
                                    node = new InteriorVenetianBlind(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.ROLLER_SHUTTER:
                                case CyvoDex.Constants.NodeTypeWithSubtype.BLADE_OPENER:
                                    node = new RollerShutter(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.ADJUSTABLE_SLUTS_ROLLING_SHUTTER:
                                    node = new RollerShutterWithAdjustableSlats(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.ADJUSTABLE_SLUTS_ROLLING_SHUTTER_WITH_PROJECTION:
                                    node = new RollerShutterWithProjection(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VERTICAL_EXTERIOR_AWNING:
                                    node = new VerticalExteriorAwning(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.WINDOW_OPENER:
                                    node = new WindowsOpener(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.WINDOW_OPENER_WITH_RAIN_SENSOR:
                                    node = new WindowsOpenerWithRainSensor(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.GARAGE_DOOR_OPENER:
                                    node = new GarageDoorOpener(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.LINAR_ANGULAR_POSITION_OF_GARAGE_DOOR:
                                    node = new GarageDoorOpener(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.LIGHT:
                                    node = new Light(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.LIGHT_ON_OFF:
                                    node = new LightOnOff(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.GATE_OPENER:
                                    node = new GateOpener(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.GATE_OPENER_ANGULAR_POSITION:
                                    node = new GateOpener(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.DOOR_LOCK:
                                    node = new DoorLock(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.WINDOW_LOCK:
                                    node = new WindowLock(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VERTICAL_INTERIOR_BLINDS:
                                    node = new VerticalInteriorBlinds(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.DUAL_ROLLER_SHUTTER:
                                    node = new DualRollerShutter(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.ON_OFF_SWITCH:
                                    node = new OnOffSwitch(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.HORIZONTAL_AWNING:
                                case CyvoDex.Constants.NodeTypeWithSubtype.HORIZONTAL_AWNING2:
                                    node = new HorizontalAwning(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.EXTERIOR_VENETIAN_BLIND:
                                    node = new ExteriorVenetianBlind(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.LOUVER_BLIND:
                                    node = new LouverBlind(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.CURTAIN_TRACK:
                                    node = new CurtainTrack(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VENTILATION_POINT:
                                    node = new VentilationPoint(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VENTILATION_POINT_AIR_INLET:
                                    node = new AirInlet(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VENTILATION_POINT_AIR_TRANSFER:
                                    node = new AirTransfer(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.VENTILATION_POINT_AIR_OUTLET:
                                    node = new AirOutlet(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.EXTERIOR_HEATING:
                                    node = new ExteriorHeating(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.SWINGING_SHUTTERS:
                                    node = new SwingingShutters(this, CommandFrame);
                                    break;

                                case CyvoDex.Constants.NodeTypeWithSubtype.SWINGING_SHUTTER_WITH_INDEPENDENT_LEAVES:
                                    node = new SwingingShutters(this, CommandFrame);
                                    break;

                                // A node that reports no type leaves node null, so nothing is
                                // stored for it.
                                case CyvoDex.Constants.NodeTypeWithSubtype.NO_TYPE:
                                    break;

                                default:

                                    // An unknown type is reported through WriteException, which
                                    // notifies the handler and appends the text to ErrorMessage,
                                    // and node stays null.
                                    this.WriteException(new Exception("NodeType not recognized " + ((CommandFrame[73] << 8) + CommandFrame[74]).ToString()));
                                    //exit with default
                                    break;
                            }
                            // The node id is CommandFrame[4]. A repeated id replaces the stored
                            // node, so reloading nodes refreshes existing entries instead of
                            // failing on a duplicate key.
                            if (node != null)
                            {
                                if (!Nodes.ContainsKey(CommandFrame[4]))
                                {
                                    Nodes.Add(CommandFrame[4], node);
                                }
                                else
                                {
                                    Nodes[CommandFrame[4]] = node;
                                }
                            }
                        }
                        catch(Exception exc)
                        {
                            // Any exception from the node constructors, such as a frame too short
                            // for index 73 or 74, is only logged, so the other nodes of the
                            // listing are still processed.
                            this.Write(exc.Message);
                        }
                        break;
                    }

                case Command.GW_GET_ALL_NODES_INFORMATION_FINISHED_NTF:
                    {
                        //GetAllNodeInformationFinisched
                        localNotificationHandler(new GetAllNodeInformationFinishedNotification(), this);
                        break;
                    }
                case Command.GW_GET_ALL_GROUPS_INFORMATION_NTF:
                    {
                        // Groups is created on the first group frame.
                        if (Groups == null)
                        {
                            Groups = new AllGroups();
                        }

                        // The group is stored under its own GroupID, replacing any earlier entry
                        // with the same id.
                        SytemexGroup gr = new SytemexGroup(this, CommandFrame);
                        if (Groups.ContainsKey(gr.GroupID))
                        {
                            Groups[gr.GroupID] = gr;
                        }
                        else
                        {
                            Groups.Add(gr.GroupID, gr);
                        }
                        break;
                    }

                case Command.GW_GET_ALL_GROUPS_INFORMATION_FINISHED_NTF:
                    {
                        localNotificationHandler(new GetAllGroupsInformationFinishedNotification(), this);
                        break;
                    }

                // Confirms the monitor enable queued after login.
                case Command.GW_HOUSE_STATUS_MONITOR_ENABLE_CFM:
                    {
                        localNotificationHandler(new HouseStatusMonitorEnabled(), this);
                        break;
                    }

                // The notification parses the new position from the frame, and
                // localNotificationHandler copies it into the stored node.
                case Command.GW_NODE_STATE_POSITION_CHANGED_NTF:
                    {
                        localNotificationHandler(new NodeChangedNotification(CommandFrame), this);
                        break;
                    }
                case Command.GW_SESSION_FINISHED_NTF:
                    {
                        //SessionFinished
                        localNotificationHandler(new CommandExecutionFinished(CommandFrame), this);
                        break;
                    }
                #endregion NODES
                #region SCENES

                // Each frame is appended to the scene list. A value of 0 in the byte before the
                // last marks the final frame, and then the finished notification is raised.
                case Command.GW_GET_SCENE_LIST_NTF:
                    {
                        Scenes.AddByteArray(CommandFrame);
                        if (CommandFrame[CommandFrame.Length - 2] == 0)
                        {
                            localNotificationHandler(new GetSceneListFinisced(), this);
                        }
                        break;
                    }
                #endregion SCENES

                #region KNOWN COMMANDS WITHOUT HANDLING

                // Recognised replies that need no action are ignored here so that they do not
                // reach the default branch and get reported as unknown.
                case Command.GW_SET_FACTORY_DEFAULT_CFM:
                case Command.GW_GET_STATE_CFM:
                case Command.GW_LEAVE_LEARN_STATE_CFM:
                case Command.GW_CS_GET_SYSTEMTABLE_DATA_CFM:
                case Command.GW_CS_GET_SYSTEMTABLE_DATA_NTF:
                case Command.GW_CS_DISCOVER_NODES_CFM:
                case Command.GW_CS_DISCOVER_NODES_NTF:
                case Command.GW_CS_REMOVE_NODES_CFM:
                case Command.GW_CS_VIRGIN_STATE_CFM:
                case Command.GW_CS_CONTROLLER_COPY_CFM:
                case Command.GW_CS_CONTROLLER_COPY_NTF:
                case Command.GW_CS_CONTROLLER_COPY_CANCEL_NTF:
                case Command.GW_CS_RECEIVE_KEY_CFM:
                case Command.GW_CS_RECEIVE_KEY_NTF:
                case Command.GW_CS_PGC_JOB_NTF:
                case Command.GW_CS_SYSTEM_TABLE_UPDATE_NTF:
                case Command.GW_CS_GENERATE_NEW_KEY_CFM:
                case Command.GW_CS_GENERATE_NEW_KEY_NTF:
                case Command.GW_CS_REPAIR_KEY_CFM:
                case Command.GW_CS_REPAID_KEY_NTF:
                case Command.GW_CS_ACTIVATE_CONFIGURATION_MODE_CFM:
                case Command.GW_GET_NODE_INFORMATION_CFM:
                case Command.GW_GET_ALL_NODES_INFORMATION_CFM:
                case Command.GW_SET_NODE_VARIATION_CFM:
                case Command.GW_SET_NODE_NAME_CFM:
                case Command.GW_SET_NODE_VELOCITY_CFM:
                case Command.GW_NODE_INFORMATION_CHANGED_NTF:
                case Command.GW_SET_NODE_ORDER_AND_PLACEMENT_CFM:
                case Command.GW_GET_NODE_INFORMATION_NTF:
                case Command.GW_GET_GROUP_INFORMATION_CFM:
                case Command.GW_SET_GROUP_INFORMATION_CFM:
                case Command.GW_GROUP_INFORMATION_CHANGED_NTF:
                case Command.GW_DELETE_GROUP_CFM:
                case Command.GW_NEW_GROUP_CFM:
                case Command.GW_GET_ALL_GROUPS_INFORMATION_CFM:
                case Command.GW_GROUP_DELETED_NTF:
                case Command.GW_GET_GROUP_INFORMATION_NTF:
                case Command.GW_HOUSE_STATUS_MONITOR_DISABLE_CFM:
                case Command.GW_COMMAND_SEND_CFM:
                case Command.GW_COMMAND_RUN_STATUS_NTF:
                case Command.GW_COMMAND_REMAINING_TIME_NTF:
                case Command.GW_STATUS_REQUEST_CFM:
                case Command.GW_STATUS_REQUEST_NTF:
                case Command.GW_WINK_SEND_CFM:
                case Command.GW_WINK_SEND_NTF:
                case Command.GW_SET_LIMITATION_CFM:
                case Command.GW_GET_LIMITATION_STATUS_CFM:
                case Command.GW_LIMITATION_STATUS_NTF:
                case Command.GW_MODE_SEND_CFM:
                case Command.GW_MODE_SEND_NTF:
                case Command.GW_INITIALIZE_SCENE_CFM:
                case Command.GW_INITIALIZE_SCENE_NTF:
                case Command.GW_INITIALIZE_SCENE_CANCEL_CFM:
                case Command.GW_RECORD_SCENE_CFM:
                case Command.GW_RECORD_SCENE_NTF:
                case Command.GW_DELETE_SCENE_CFM:
                case Command.GW_RENAME_SCENE_CFM:
                case Command.GW_GET_SCENE_LIST_CFM:
                case Command.GW_GET_SCENE_INFORMATION_CFM:
                case Command.GW_GET_SCENE_INFORMATION_NTF:
                case Command.GW_ACTIVATE_SCENE_CFM:
                case Command.GW_STOP_SCENE_CFM:
                case Command.GW_SCENE_INFORMATION_CHANGED_NTF:
                case Command.GW_ACTIVATE_PRODUCTGROUP_CFM:
                case Command.GW_ACTIVATE_PRODUCTGROUP_NTF:
                case Command.GW_GET_CONTACT_INPUT_LINK_LIST_CFM:
                case Command.GW_SET_CONTACT_INPUT_LINK_CFM:
                case Command.GW_REMOVE_CONTACT_INPUT_LINK_CFM:
                case Command.GW_GET_ACTIVATION_LOG_HEADER_CFM:
                case Command.GW_CLEAR_ACTIVATION_LOG_CFM:
                case Command.GW_GET_ACTIVATION_LOG_LINE_CFM:
                case Command.GW_ACTIVATION_LOG_UPDATED_NTF:
                case Command.GW_GET_MULTIPLE_ACTIVATION_LOG_LINES_NTF:
                case Command.GW_GET_MULTIPLE_ACTIVATION_LOG_LINES_CFN:
                case Command.GW_SET_UTC_CFM:
                case Command.GW_RTC_SET_TIME_ZONE_CFM:
                case Command.GW_GET_LOCAL_TIME_CFM:
                case Command.GW_PASSWORD_CHANGE_CFM:
                case Command.GW_PASSWORD_CHANGE_NTF:
                    {
                        break;
                    }
                #endregion KNOWN COMMANDS WITHOUT HANDLING

                // Any command code not listed above goes through WriteException to the handler and
                // into ErrorMessage. The frame is otherwise ignored.
                default:
                    {
                        this.WriteException(new Exception("COMMAND NOT FOUND"));
                        break;
                    }
            }
        }

        #endregion Top Layer Messages API

        //bridge commands

        public void RebootBridge()
        {
            // Only queues the request. The confirmation just logs a message.
            RebootRequest rr = new RebootRequest();
            byte[] cmd = rr.GetRequets();
            EnqueueForSending(cmd);
        }

        /// <summary>
        /// returns a new monotonically sequenced session id...
        /// </summary>
        /// <returns></returns>
        internal ushort GetSessionID()
        {
            // Post-increment on an int, then truncated to ushort. After 65535, id 65536 comes back
            // as 0, so ids wrap around.
            return (ushort)this.sessionID++;
        }

        /// <summary>
        /// Notifies the external handler, if set, with the exception, then logs its message with an
        /// "EXCEPTION:" prefix.
        /// </summary>
        private void WriteException(Exception e)
        {
            if (this.NotificationHandler != null)
            {
                this.NotificationHandler.Invoke(new ExceptionNotification(e), this);
            }
            WriteCallBack("EXCEPTION:" + e.Message, null);
        }

        /// <summary>
        /// Every log line is also appended to ErrorMessage before being passed to the optional
        /// external writer.
        /// </summary>
        private void WriteCallBack(string message, object sender)
        {
            this.ErrorMessage += message;
            if (this.ExtWriteCallBack != null)
            {
                ExtWriteCallBack(message, sender);
            }
        }

        /// <summary>
        /// Shortcut for WriteCallBack with no sender.
        /// </summary>
        private void Write(string message)
        {
            WriteCallBack(message, null);
        }

        #region SBCOM

        /// <summary>
        /// Called after each chunk of received bytes. It skips leading bytes until a frame start
        /// and decodes each complete C0-delimited frame. Any incomplete tail stays buffered for the
        /// next chunk.
        /// </summary>
        private void VerifyAndElaborateResponse()
        {
            try
            {
                // Search bytes contained in communication buffer and delete all bytes before 0xC0 (START OF FRAME)
                if (serialCommunicationBuffer.bytes > 0)
                {
                    // A stream that begins in the middle of a frame has leading bytes that cannot
                    // be decoded. This loop drops them until it reaches a delimiter or the buffer
                    // is empty.
                    byte firstByteInBuffer = serialCommunicationBuffer.Peek(0);
                    while (firstByteInBuffer != SlipEND)
                    {
                        firstByteInBuffer = serialCommunicationBuffer.Peek(0);
                        serialCommunicationBuffer.Discard(1);
                        if(serialCommunicationBuffer.bytes == 0)
                        {
                            break;
                        }
                    }
                    // Decode the buffered bytes once a whole frame is there
                    while (serialCommunicationBuffer.bytes > 0)
                    {
                        // The buffer is copied without consuming it, so an incomplete frame is not
                        // lost when the loop breaks.
                        byte[] byteBuff = serialCommunicationBuffer.BytesFromBufferWithoutConsumption(0, serialCommunicationBuffer.bytes);
                        // Decoding happens only when the buffered bytes start with 0xC0 and hold a
                        // closing 0xC0, and only the bytes up to that closing 0xC0 are taken as the
                        // frame. Otherwise the bytes stay buffered for later reads to complete.
                        int frameEnd = Array.IndexOf(byteBuff, (byte)SlipEND, 1);
                        // For example, with C0 00 03 01 02 05 C0 0A buffered, frameEnd is 6. The 7
                        // bytes C0..C0 are taken and decoded, and 0A stays buffered and does not
                        // start with C0, so the loop stops.
                        if (byteBuff[0] == SlipEND && frameEnd > 0)
                        {
                            // Extract the frame from communication buffer and send it to DecodeAndElaborateResponse.
                            DecodeAndElaborateResponse(serialCommunicationBuffer.BytesFromBuffer(0, frameEnd + 1));
                        }
                        else
                        {
                            // frame not complete yet, wait for more data
                            break;
                        }
                    }
                }
            }
            catch (Exception verifyExc)
            {
                // Errors from decoding any frame end processing of this chunk and are only logged.
                // Bytes not yet consumed remain in the buffer.
                Write("VELUX SERVER RESPONSE ARRIVED ERROR:" + verifyExc.Message+"  "+verifyExc.StackTrace);
            }
        }

        /// <summary>
        /// Counts consecutive heartbeat reconnects. A successful login resets it.
        /// </summary>
        private int connection_attempts = 0;
        /// <summary>
        /// heartbeat: reconnects when needed, otherwise polls the bridge state.
        /// </summary>
        /// <param name="state"></param>
        private void TimerCallBack(Object state)
        {
            // Runs on each heartbeat tick. It reconnects when needed, or otherwise polls the
            // bridge with a state request once authenticated.
            try
            {
                // Stopping the timer first keeps ticks from overlapping while a slow Reconnect
                // runs. The finally block re-arms it, so the next tick comes one second after this
                // one finishes.
                if (this.tHeartBeat.Change(Timeout.Infinite, 0))
                {
                    // Ticks do nothing while stopped or while a connect is in progress. Reconnect
                    // sets isConnecting before its blocking TCP and TLS calls.
                    if (this.enable_connection && !isConnecting)
                    {
                        // A restart is needed when there is no client, InError is set, or the TCP
                        // or TLS layer is down.
                        if (ConnectionRequireRestart())
                        {

                            Console.WriteLine("Going to reconnect from heartbeat");
                            // The count goes to the handler before the attempt is made, so
                            // listeners see how many reconnects have been started since the last
                            // good login.
                            this.connection_attempts++;
                            if (this.NotificationHandler != null)
                            {
                                ConnectionIssueNotification conissue = new ConnectionIssueNotification(this.connection_attempts);
                                this.NotificationHandler.Invoke(conissue, this);
                            }
                            this.Reconnect();
                        }
                        else if (isAuthenticated)
                        {
                            // Once authenticated, each tick without a restart queues a state
                            // request, which keeps traffic flowing on the link.
                            FrameGetStateRequest gs = new FrameGetStateRequest();
                            EnqueueForSending(gs.GetRequets());
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // Re-arms the timer even after an exception, which the empty catch swallows, so
                // the heartbeat keeps running until stopCommunication disposes it.
                StartHeartBeat();
            }
        }

        /// <summary>
        /// Completion callback of the async read chain. It finishes the pending read under the
        /// stream lock, feeds the bytes into the buffer for decoding, and starts the next read, so
        /// there is always one read pending while data keeps arriving.
        /// </summary>
        private void DataArrived(IAsyncResult ar)
        {
            //get stream from the tls connection...
            Int32 n = 0;

            //lock the stream and read it all....
            bool gotlock = false;
            try
            {
                try
                {
                    // The stream object is the same lock SendCommand uses, so completing a read
                    // waits up to 500 ms for a write in progress to finish.
                    gotlock = Monitor.TryEnter(protocol.Stream, 500);
                }
                catch (Exception exc)
                {
                }

                if (gotlock)
                {
                    try
                    {
                        // n stays 0 if the lock was not obtained or EndRead throws. That case is
                        // handled by the n > 0 test below.
                        n = protocol.Stream.EndRead(ar);
                    }
                    catch (Exception exc1)
                    {

                    }
                    finally
                    {
                        // The lock is released before decoding, so sends are not blocked while
                        // frames are processed.
                        Monitor.Exit(protocol.Stream);
                    }
                }

                // Bytes land in the shared ReadBuffer. They are copied into
                // serialCommunicationBuffer before the next BeginRead, which reuses that array.
                if (n > 0)
                {
                    try
                    {
                        // Errors while buffering or decoding are swallowed, and the read chain
                        // still continues below.
                        serialCommunicationBuffer.CheckIntegrity();
                        serialCommunicationBuffer.Add(this.ReadBuffer, n);
                        //Check If Velux Response is arrived
                        VerifyAndElaborateResponse();
                    }
                    catch (Exception exc)
                    {
                    }

                    //lock the input stream again and queue the next read
                    try
                    {
                        // The next BeginRead is started under the same stream lock.
                        gotlock = Monitor.TryEnter(protocol.Stream, 500);
                    }
                    catch (Exception exc)
                    {
                    }
                    if (gotlock)
                    {
                        try
                        {
                            if (protocol.Stream.CanRead)
                            {
                                // protocol is passed as the async state, which lets the callback
                                // tell a read of the current link apart from one started on a
                                // replaced protocol.
                                protocol.Stream.BeginRead(ReadBuffer, 0, ReadBufferSize, CB, protocol);
                            }
                        }
                        catch (Exception exc3)
                        {
                        }
                        finally
                        {
                            Monitor.Exit(protocol.Stream);
                        }
                    }
                }
                else if (ReferenceEquals(ar.AsyncState, protocol))
                {
                    // A read of the current link that ended without data leaves no read queued,
                    // so InError is set and the heartbeat restarts the link.
                    InError = true;
                }
            }
            catch (Exception exc4)
            {
                WriteException(exc4);
                // Any unexpected failure also sets InError, so the heartbeat rebuilds the link.
                InError = true;
            }
        }
        /// <summary>
        /// true if everything if online and ok..
        /// </summary>
        /// <returns></returns>
        public bool isConnected()
        {
            // Fully connected means not in the middle of a connect, TCP and TLS both up, and the
            // password accepted.
            if (isConnecting)
            {
                return false;
            }
            if (!isNetConnected())
            {
                return false;
            }
            else
            {
                if (!this.isAuthenticated)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// network connection is connected ?...
        /// </summary>
        /// <returns></returns>
        private bool isNetConnected()
        {
            // True only when a client exists, its socket reports connected, and a TLS protocol
            // exists and is not closed.
            if (client != null)
            {
                if (client.Connected)
                {
                    if (this.protocol != null)
                    {
                        if (protocol.IsClosed)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Decides on each heartbeat tick whether to reconnect. A missing client, a set InError, or
        /// a dropped TCP or TLS link all return true.
        /// </summary>
        private bool ConnectionRequireRestart()
        {
            if (client != null)
            {
                if (InError)
                {
                    Write("Internal logic is in error state!");
                    return true;
                }

                return !isNetConnected();
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// restart connection
        /// </summary>
        private bool Reconnect(bool async = false)
        {
            // Tears down any current link and builds a new one, or, with async true, only arms the
            // heartbeat. In that case the next tick finds no client and calls this again with
            // async false.
            try
            {
                // Clearing both flags first means isConnected reports false and the heartbeat
                // stops polling until the new login succeeds.
                this.isAuthenticated = false;
                this.isConnecting = false;
                this.enable_connection = true;
                // In async mode enable_connection is set and isConnecting is clear, so the first
                // heartbeat tick, one second later, passes its checks and runs the actual connect.
                if (async == true)
                {
                    //stay in async mode assuming internet connection
                    Console.WriteLine("Adopting connection async method!");
                    // Returns true without having connected. Success or failure only shows up
                    // later through notifications and isConnected.
                    this.StartHeartBeat();
                    return true;
                }

                // The buffer is kept across reconnects. CheckIntegrity is run on it instead of
                // replacing it.
                if (this.serialCommunicationBuffer == null)
                {
                    this.serialCommunicationBuffer = new SerialBuffer(ReadBufferSize);
                }
                else
                {
                    this.serialCommunicationBuffer.CheckIntegrity();
                }

                // The event is created on the first connect and reset on later ones, so the new
                // send thread starts waiting on a clear signal.
                if (OnSomethingToSend != null)
                {
                    this.OnSomethingToSend.Reset();
                }
                else
                {
                    this.OnSomethingToSend = new ManualResetEvent(false);
                }

                // Commands queued for the old link are dropped. Only what is queued after this
                // point, starting with the password frame below, is sent on the new link.
                lock (this.CommandsQueueLocker)
                {
                    this.CommandsQueue.Clear();
                }

                // KillClient also clears enable_connection, so it is set again here to keep the
                // heartbeat reconnecting if this attempt fails.
                if (client != null)
                {
                    KillClient();
                    this.enable_connection = true;
                }
                // Set before the blocking connect so that heartbeat ticks during the TCP connect
                // and TLS handshake skip their reconnect check.
                this.isConnecting = true;
                this.StartHeartBeat();

                WriteCallBack($"Connecting to {this.Host}:{this.Port}", null);

                // The TcpClient constructor resolves the host and connects synchronously, and
                // throws on failure. The catch below clears isConnecting and reports the
                // exception.
                client = new TcpClient(this.Host, this.Port);

                if (client.Connected)
                {
                    // Socket send timeout is 1 second; stream read and write timeouts below are 15
                    // seconds. Linger of 1 second limits how long Close waits for unsent data.
                    client.ReceiveBufferSize = ReadBufferSize;
                    client.SendTimeout = 1000;
                    client.LingerState = new System.Net.Sockets.LingerOption(true, 1);
                    signal_send_enable = true;
                    var stream = client.GetStream();

                    stream.ReadTimeout = 15000;
                    stream.WriteTimeout = 15000;

                    // The TLS protocol wraps the plain network stream. After Connect, all frame
                    // traffic goes through protocol.Stream.
                    protocol = new Org.BouncyCastle.Crypto.Tls.TlsClientProtocol(stream, new SecureRandom());

                    // Runs the TLS handshake with CustomTlsClient before any frame is sent. A
                    // handshake failure throws into the catch below.
                    this.protocol.Connect(new CustomTlsClient());

                    this.WriteCallBack($"TLS protocol connected to {this.Host}", null);

                    // Without a receive thread, the first BeginRead starts the DataArrived chain.
                    // Each completion starts the next read.
                    if (!use_receive_thread)
                    {
                        this.CB = new AsyncCallback(this.DataArrived);
                        protocol.Stream.BeginRead(ReadBuffer, 0, this.ReadBufferSize, this.CB, protocol);
                        this.WriteCallBack("Async read started", null);
                    }

                    // The send thread is started before the password frame is queued. The event
                    // set by EnqueueForSending then wakes it immediately.
                    RestartThreads();
                    //connection started...
                    isConnecting = false;
                    //Start authentication on the bridge ...
                    Frames.PasswordEntryFrame.FramePasswordEnterRequest PEreq = new Frames.PasswordEntryFrame.FramePasswordEnterRequest(this.Password);
                    // The password frame is the first command on the new link. Its confirmation
                    // sets isAuthenticated and queues the monitor enable.
                    byte[] PGEcmd = PEreq.GetRequets();
                    EnqueueForSending(PGEcmd);
                    this.WriteCallBack("Connection is fully started", null);

                    return true;
                }
                // Reached only when the TcpClient reports not connected right after construction.
                isConnecting = false;
                WriteException(new Exception("Error connecting tcp tls client to velux bridge"));
                return false;
            }
            catch (Exception exc)
            {
                isConnecting = false;
                WriteException(exc);
            }
            return false;
        }

        /// <summary>
        /// Starts a new send thread and, in receive-thread mode, a new blocking reader. KillClient
        /// is expected to have stopped the previous ones, since each flag is simply set to true
        /// again.
        /// </summary>
        private void RestartThreads()
        {
            // Set to true before Start so the new thread's loop condition holds from its first
            // check.
            signal_send_enable = true;

            //SERIAL SEND
            SERIALSEND = new Thread(new ThreadStart(SendToBridge));
            // Background threads do not keep the process alive after the main thread ends.
            SERIALSEND.IsBackground = true;
            SERIALSEND.Name = "Velux Tcp Tls Send Thread";
            SERIALSEND.Priority = ThreadPriority.AboveNormal;
            SERIALSEND.Start();
            // In async mode no reader thread is created; DataArrived does the reading instead.
            if (use_receive_thread)
            {
                signal_receive_enable = true;
                //SERIAL RECEIVE
                SERIALRECEIVE = new Thread(new ThreadStart(ReceiveStreamDirect));
                SERIALRECEIVE.IsBackground = true;
                SERIALRECEIVE.Name = "Dorvador Receive Thread";
                SERIALRECEIVE.Priority = ThreadPriority.AboveNormal;
                SERIALRECEIVE.Start();
            }
        }

        /// <summary>
        /// Adds a frame to the send queue and wakes the send thread. It returns false for null or
        /// empty frames, when the lock is not obtained within 300 ms, when 50 frames are already
        /// waiting, or on any exception. With first true the frame jumps ahead of everything
        /// already queued.
        /// </summary>
        public bool EnqueueForSending(byte[] cmd, bool first = false)
        {
            if (cmd != null)
            {
                if (cmd.Length == 0)
                {
                    return false;
                }
                bool interlockdone = false;
                try
                {
                    // Waiting at most 300 ms keeps callers such as the heartbeat or the decoder
                    // from blocking for long on a busy queue.
                    interlockdone = Monitor.TryEnter(CommandsQueueLocker,300);
                    if (interlockdone)
                    {
                        // With 50 frames waiting, new frames are rejected instead of queued, so
                        // the queue never grows past 50.
                        if (this.CommandsQueue.Count < 50)
                        {
                            if (first == true)
                            {
                                this.CommandsQueue.AddFirst(cmd);
                            }
                            else
                            {
                                this.CommandsQueue.AddLast(cmd);
                            }
                            // Until Reconnect has created OnSomethingToSend this field is null,
                            // and the call throws inside the try, so the catch returns false.
                            this.OnSomethingToSend.Set();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (interlockdone)
                    {
                        Monitor.Exit(CommandsQueueLocker);
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Blocking reader for receive-thread mode. It loops while signal_receive_enable is set,
        /// reads from the TLS stream into ReadBuffer, buffers the bytes and decodes complete
        /// frames.
        /// </summary>
        private void ReceiveStreamDirect()
        {
            //read direct blocking
            Write("Starting receiver Thread Direct");
            try
            {
                Int32 n = 0;
                while (this.signal_receive_enable)
                {
                    //read...
                    if ((protocol != null) && (protocol.Stream != null))
                    {
                        try
                        {
                            // Blocks until data arrives or the 15-second stream read timeout
                            // expires. A timeout throws and is treated as no data.
                            n = protocol.Stream.Read(this.ReadBuffer, 0, this.ReadBufferSize);
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("Error reading: " + exc.Message);
                            // A failed read counts as zero bytes, which leads to the 100 ms pause
                            // below instead of a tight retry loop.
                            n = 0;
                        }

                        if (n > 0)
                        {
                            //write to global corim buffer...
                            try
                            {
                                this.serialCommunicationBuffer.CheckIntegrity();
                                this.serialCommunicationBuffer.Add(this.ReadBuffer, n);
                                //Check If Velux Response is arrived
                                VerifyAndElaborateResponse();
                            }
                            catch (Exception exc)
                            {
                                // If buffering or decoding fails, everything buffered is dropped.
                                // The next frame is then found again from its C0 start byte.
                                serialCommunicationBuffer.DiscardAll();
                                n = 0;
                                //problem adding to incoming buffer (numbytes too much !?) stream middle arrived ?
                            }
                        }
                        // After a successful read the loop reads again at once. It sleeps only
                        // when nothing was read or there was no protocol.
                        if (n > 0)
                        {
                            continue;
                        }
                    }
                    //not fast to resend since no reset signal in send thread...
                    System.Threading.Thread.Sleep(100);
                    Console.WriteLine("Read main loop----");
                }
            }
            catch
            {
                Write("Receiver Thread killed with exception!");
            }
            Write("Receiver Thread Direct killed!");
        }
        /// <summary>
        /// Send Loop Task queue..
        /// </summary>
        private void SendToBridge()
        {
            // Send loop. It waits up to 5 seconds for the queue signal, then sends queued frames
            // one at a time with 100 ms between them until the queue is empty, and then waits
            // again.
            byte[] cmdtosend = null;
            while (signal_send_enable)
            {
                //pop command and eventually send...
                cmdtosend = null;
                try
                {
                    // The 5-second timeout lets the loop recheck signal_send_enable even if no
                    // command arrives.
                    this.OnSomethingToSend.WaitOne(5*1000, true);

                    // Drains the queue. The loop ends when a pop returns nothing, either because
                    // the queue is empty or because the lock was not obtained within 300 ms.
                    do
                    {
                        //pop command...
                        if (cmdtosend != null)
                        {
                            // The pause applies only between frames, not before the first one, so
                            // a single command goes out without delay.
                            System.Threading.Thread.Sleep(100);
                        }

                        bool lockTaken = false;
                        try
                        {
                            // The same 300 ms lock timeout as in EnqueueForSending. A busy lock
                            // ends this drain pass, and the next wait retries.
                            lockTaken = Monitor.TryEnter(CommandsQueueLocker,300);
                            if (lockTaken == true)
                            {
                                if (this.CommandsQueue.Count > 0)
                                {
                                    cmdtosend = this.CommandsQueue.First.Value;
                                    this.CommandsQueue.RemoveFirst();
                                }
                                else
                                {
                                    // The event is reset only while holding the lock and after
                                    // seeing an empty queue, so a frame enqueued later still sets
                                    // it and wakes the thread.
                                    this.OnSomethingToSend.Reset();	//reset for next cycle...
                                    cmdtosend = null;
                                }
                            }
                            else
                            {
                                cmdtosend = null;
                            }
                        }
                        catch
                        {
                            cmdtosend = null;
                        }
                        finally
                        {
                            if (lockTaken == true)
                            {
                                Monitor.Exit(CommandsQueueLocker);
                            }
                        }

                        //ok now we have a command to send
                        if (cmdtosend != null)
                        {
                            //send it...
                            if (!this.SendCommand(cmdtosend))
                            {
                                // A failed write marks the link as in error, and the next
                                // heartbeat tick reconnects. The frame that failed is not put back
                                // on the queue.
                                InError = true;
                                Write("No Reply from device !");
                            }
                        }
                    } while (cmdtosend != null);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// send data to device...
        /// </summary>
        /// <param name="data"></param>
        private bool SendCommand(byte[] data)
        {
            //protected against writing together 2 encoded frames in stream.
            if (protocol != null)
            {
                // Writes one whole frame while holding the protocol.Stream lock, which is also
                // taken by DataArrived, so frames are not interleaved. It returns false when there
                // is no protocol or the write throws, and true after a successful write.
                bool interlock = false;
                try
                {
                    if (this.protocol.Stream != null)
                    { 
                        // Waits up to 1 second for the stream lock. If the lock is not obtained,
                        // the branch below returns true and the frame is not written.
                        interlock = Monitor.TryEnter(this.protocol.Stream,1000);
                    }
                    else
                    {
                        // A protocol without a stream marks the link as failed for the heartbeat,
                        // and interlock stays false.
                        InError = true;
                    }
                    if (interlock == true)
                    {
                        bool written = false;
                        try
                        {
                            this.protocol.Stream.Write(data, 0, data.Length);
                            this.protocol.Stream.Flush();
                            written = true;
                        }
                        catch (Exception exc1)
                        {
                            this.WriteException(exc1);
                            InError = true;
                        }
                        finally
                        {
                            Monitor.Exit(this.protocol.Stream);
                            // Cleared right after the inner release so that the outer finally does
                            // not call Monitor.Exit a second time.
                            interlock = false;
                        }
                        return written;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    this.InError = true;
                    return false;
                }
                finally
                {
                    if (interlock)
                    {
                        Monitor.Exit(this.protocol.Stream);
                        interlock = false;
                    }
                }
            }
            else
            {
                InError = true;
                return false;
            }
        }

        /// <summary>
        /// Stops both worker threads and closes the socket. It clears the connection flags,
        /// including enable_connection, and finally clears InError so that a new link does not
        /// start out in error. Each stage catches its own exceptions.
        /// </summary>
        private void KillClient()
        {
            try
            {
                // Clearing the loop flags lets the threads leave their loops on their own before
                // Join times out.
                this.signal_send_enable = false;
                this.signal_receive_enable = false;
                this.isAuthenticated = false;
                this.isConnecting = false;
                this.enable_connection = false;

                if (this.OnSomethingToSend != null)
                {
                    // Wakes the send thread from its 5-second wait so it sees the cleared flag at
                    // once.
                    this.OnSomethingToSend.Set();   //just signal all stuff to continue (read threads rec loops etc)
                }

                #region KILL SEND

                Write("Going to kill SERIAL SEND");
                if (SERIALSEND != null)
                {
                    if (this.SERIALSEND.IsAlive)
                    {
                        // Up to three rounds of a 400 ms Join followed by Abort. The loop stops as
                        // soon as the thread is no longer alive.
                        for (var i = 0; i < 3; i++)
                        {
                            try
                            {
                                this.SERIALSEND.Join(400);	//wait for stop thread
                                // Abort is wrapped in the try, so a runtime that rejects it falls
                                // back to the Join waits and the IsAlive check.
                                this.SERIALSEND.Abort();	//kill
                            }
                            catch
                            {
                            }
                            if (!this.SERIALSEND.IsAlive)
                            {
                                break; //exit cycle if thread is dead
                            }
                        }
                    }
                }
                #endregion KILL SEND

                #region KILL RECEIVE

                // The receive thread exists only in receive-thread mode, so this stage is skipped
                // in async mode.
                if (use_receive_thread)
                {
                    Write("Going to kill SERIAL RECEIVE");
                    if (SERIALRECEIVE != null)
                    {
                        if (this.SERIALRECEIVE.IsAlive)
                        {
                            for (var i = 0; i < 3; i++)
                            {
                                try
                                {
                                    this.SERIALRECEIVE.Join(400);	//wait for stop thread
                                    this.SERIALRECEIVE.Abort();	//kill
                                }
                                catch
                                {
                                }
                                if (!this.SERIALRECEIVE.IsAlive)
                                {
                                    break;	//exit cycle if thread is dead
                                }
                            }
                        }
                    }
                }
                #endregion KILL RECEIVE

                #region TLSKILL

                try
                {
                    Write("Going to kill PROTOCOL");
                    if (this.protocol != null)
                    {
                        // The client is closed only when a protocol exists; closing the network
                        // stream also ends the TLS layer above it. Both references are then set to
                        // null, which makes ConnectionRequireRestart return true.
                        if (client.Connected)
                        {
                            client.GetStream().Close();
                        }
                        client.Close();
                        client = null;
                        this.protocol = null;
                    }
                }
                catch
                {
                    Write("Exception killing protocol");
                }
                #endregion TLSKILL

                // Cleared last, after teardown, so the next Reconnect starts with no error. A
                // failure on the new link sets it again.
                this.InError = false;

                Write("Kill Client done!");
            }
            catch (Exception exc)
            {
                Console.WriteLine("Problems when killing client : " + exc.Message);
            }
        }

        /// <summary>
        /// Replaces every occurrence of search with repl, left to right, without rescanning
        /// replaced bytes. When search is not found, src itself is returned, not a copy.
        /// </summary>
        private byte[] ReplaceBytes(byte[] src, byte[] search, byte[] repl)
        {
            // If search is never found, the loop body never runs and src is returned as is.
            byte[] dst = src;
            int offset = 0;
            int index = FindBytes(src, search);
            while (index >= 0)
            {
                // FindBytes ran on the tail starting at offset, so its result is made absolute
                // again by adding offset back.
                index += offset;
                // Each match builds a new array that is search.Length - repl.Length bytes shorter,
                // 1 byte shorter for the two-byte SLIP escapes.
                dst = new byte[src.Length - search.Length + repl.Length];
                // before found array
                Buffer.BlockCopy(src, 0, dst, 0, index);
                // repl copy
                Buffer.BlockCopy(repl, 0, dst, index, repl.Length);
                // rest of src array
                Buffer.BlockCopy(src, index + search.Length, dst, index + repl.Length, (src.Length - (index + search.Length)));
                // Searching resumes after the inserted replacement. A C0 produced by replacing DB
                // DC therefore cannot join a following byte into a new match.
                offset = index + repl.Length;
                src = dst;
                // The search runs on a copy of the tail after offset, so the index it returns is
                // relative to offset.
                index = FindBytes(src.Skip(offset).ToArray(), search);
            }
            return dst;
        }

        // SearchBytes
        private int FindBytes(byte[] src, byte[] find)
        {
            // Returns the index where find starts in src, or -1. matchIndex counts how many bytes
            // of find have matched so far.
            int index = -1;
            int matchIndex = 0;
            // handle the complete source array
            for (int i = 0; i < src.Length; i++)
            {
                // For example, src 01 DB DD with find DB DD: at i=1 matchIndex becomes 1, and at
                // i=2 the last byte matches, so the result is 2-1 = 1.
                if (src[i] == find[matchIndex])
                {
                    if (matchIndex == (find.Length - 1))
                    {
                        index = i - matchIndex;
                        break;
                    }
                    matchIndex++;
                }
                else if (src[i] == find[0])
                {
                    // A mismatching byte that equals find's first byte starts a new partial match,
                    // so a run like DB DB DD is still found at index 1.
                    matchIndex = 1;
                }
                else
                {
                    matchIndex = 0;
                }
            }
            return index;
        }

        #endregion SBCOM

        #region Heartbeat client

        /// <summary>
        /// Creates the one-second timer on first use, or re-arms the existing one. TimerCallBack
        /// stops the timer on entry and calls this again when it finishes.
        /// </summary>
        private void StartHeartBeat()
        {
            if (this.tHeartBeat == null)
            {
                // TimerCallBack is the tick handler. The timer receives no state object.
                this.tHeartBeat = new Timer(this.TimerCallBack);
                // fire after 1 second, then every second
                this.tHeartBeat.Change(1000, 1000);
            }
            else
            {
                try
                {
                    // The try guards Change on a timer that has already been disposed.
                    this.tHeartBeat.Change(1000, 1000);
                }
                catch
                {
                }
            }
        }
        #endregion Heartbeat client


        /// <summary>
        /// Permission to reconnect. Reconnect sets it, and stopCommunication and KillClient clear
        /// it. The heartbeat only acts while it is true.
        /// </summary>
        private bool enable_connection = false;
        /// <summary>
        /// Counter behind GetSessionID. It starts at 0 for each instance.
        /// </summary>
        private int sessionID;
        /// <summary>
        /// True during the blocking part of Reconnect. The heartbeat skips its checks and
        /// isConnected reports false while it is set.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Set by a successful password confirmation and cleared on every reconnect and teardown.
        /// It gates both the heartbeat's state polling and isConnected.
        /// </summary>
        private bool isAuthenticated = false;
    }
}
