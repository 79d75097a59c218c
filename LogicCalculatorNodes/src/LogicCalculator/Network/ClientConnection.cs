/*
 * Wraps one accepted TCP client in a server-side TLS stream and runs its receive and send paths.
 * AssignClient must be called first: it authenticates with the given certificate, starts an
 * asynchronous read loop in StreamReceiver, and starts a background thread running _SendSerial.
 * Received bytes go into a SerialBuffer and are passed to the LineReceived delegate. Outgoing
 * packets are queued through EnqueueForSending into buffer_send, which is guarded by a Monitor
 * lock on the list and signalled with OnSomethingToSend. KillClient stops the sender loop, closes
 * the connection and sets mark_for_remove.
 */
using LogicCalculator.Utils;
using CyvoDex;
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace LogicCalculator.Network
{
    class ClientConnection
    {
        short ping_trials;
        public bool isAuthenticated;
        /// <summary>
        /// Keeps the sender thread's outer loop running; KillClient clears it.
        /// </summary>
        private bool signal_send_enable;
        /// <summary>
        /// Size of readBuffer, and so the most bytes a single read can deliver.
        /// </summary>
        public const int READ_BUFFER_SIZE = 1024;
        SerialBuffer bufferCom;
        private TcpClient client;
        private byte[] readBuffer;
        private Thread SERIALSEND;
        private ManualResetEvent OnSomethingToSend;
        /// <summary>
        /// Queue shared by callers and the sender thread; touch it only while holding its Monitor
        /// lock.
        /// </summary>
        public LinkedList<LogicConnectionPacket> buffer_send;
        public bool mark_for_remove;
        public int connection_time;
        AsyncCallback CB;
        public string sourceIP;
        /// <summary>
        /// Consecutive failed writes, reset by every successful write.
        /// </summary>
        public int write_errors_counter;
        /// <summary>
        /// Because the check is counter &gt; limit, the client is killed on the sixth consecutive
        /// failure.
        /// </summary>
        public const int write_error_limit = 5;
        public int last_write_time;
        public string id;
        public d_LineReceivedClient LineReceived;
        public d_preprocessData PreprocessData;
        public SslStream enc_stream;

        public ClientConnection()
        {
            this.ping_trials = 0;
            this.isAuthenticated = false;
            readBuffer = new byte[READ_BUFFER_SIZE];
            this.write_errors_counter = 0;
            this.last_write_time = Environment.TickCount;
            this.buffer_send = new LinkedList<LogicConnectionPacket>();
        }

        public void AssignClient(TcpClient client, X509Certificate cert)
        {
            bufferCom = new SerialBuffer(2048);
            this.client = client;
            // Keeps only the text before the first colon of the remote endpoint, which drops the
            // port.
            this.sourceIP = client.Client.RemoteEndPoint.ToString().Split(':')[0];
            client.ReceiveBufferSize = readBuffer.Length;
            NetworkStream stream = client.GetStream();

            if(stream != null)
            {
                // remoteCerVerification decides on any client certificate. Passing false means
                // closing the SslStream also closes the underlying network stream.
                enc_stream = new SslStream(stream, false, remoteCerVerification);
            }

            this.connection_time = Environment.TickCount;

            // Blocks until the TLS handshake completes and does not ask for a client certificate.
            // SslProtocols.None lets the operating system pick the protocol version, and the last
            // argument enables revocation checking. A failed handshake throws before the read loop
            // or the sender thread exists.
            enc_stream.AuthenticateAsServer(cert, false, SslProtocols.None, true);

            CB = new AsyncCallback(StreamReceiver);
            // The connection is passed as state so that the static StreamReceiver can find it.
            enc_stream.BeginRead(readBuffer, 0, readBuffer.Length, CB, this);

            // EnqueueForSending signals this event, so it depends on AssignClient having reached
            // this point.
            OnSomethingToSend = new ManualResetEvent(false);
            this.signal_send_enable = true;
            SERIALSEND = new Thread(_SendSerial);
            SERIALSEND.IsBackground = true;
            SERIALSEND.Name = "Server Send Thread";
            SERIALSEND.Priority = ThreadPriority.AboveNormal;
            SERIALSEND.Start();
        }

        /// <summary>
        /// Accepts the remote certificate when there are no policy errors or when no certificate
        /// was sent; a chain or name error fails the handshake.
        /// </summary>
        static public bool remoteCerVerification(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            Console.WriteLine("CloudConnection|Server Certificate Validated", 4);
            return sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateNotAvailable;
        }

        /// <summary>
        /// Completes one read and issues the next one only after processing, so reads on the stream
        /// stay one at a time.
        /// </summary>
        static void StreamReceiver(IAsyncResult ar)
        {
            ClientConnection state = ar.AsyncState as ClientConnection;
            int read;

            if (state == null) return;

            read = 0;

            try
            {
                try
                {
                    // If EndRead throws, read stays 0, so the connection is marked for removal
                    // here and killed below.
                    read = state.enc_stream.EndRead(ar);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("StreamReceiver : Problemi ad ottenere lo stream : " + state.sourceIP + " - "+ex.Message);
                    state.mark_for_remove = true;
                }

                // A zero-byte read means the peer closed the stream. No BeginRead is reissued, and
                // the client is closed.
                if (read > 0)
                {
                    try
                    {
                        // An exception from buffering or from LineReceived is logged, and the read
                        // loop still continues.
                        state.bufferCom.CheckIntegrity();
                        state.bufferCom.Add(state.readBuffer, read);
                        state.LineReceived(state, state.bufferCom);
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("exception elaborating command : " + ex.Message);
                    }
                    try
                    {
                        Console.WriteLine("Simulation Server|Start reading from stream...");
                        state.enc_stream.BeginRead(state.readBuffer, 0, READ_BUFFER_SIZE, state.CB, state);
                    }
                    catch (Exception ex2)
                    {
                        Console.WriteLine("StreamReceiver| Problemi ad ottenere lo stream (2): "+ex2.Message);
                    }    
                }
                else
                {
                    state.KillClient();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false for a null packet, when the lock is not obtained within 300 ms, or when
        /// 1000 packets are already queued. Priority packets go to the front and are sent next.
        /// </summary>
        internal bool EnqueueForSending(LogicConnectionPacket data, bool priority)
        {
            if (data != null)
            {
                bool lockToken = Monitor.TryEnter(this.buffer_send, 300);
                try
                {
                    if (lockToken)
                    {
                        if (this.buffer_send.Count < 1000)
                        {
                            if (priority)
                                this.buffer_send.AddFirst(data);
                            else
                                this.buffer_send.AddLast(data);
                            OnSomethingToSend.Set();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Client Connection|Enqueue for sending error: " + ex.Message, 5);
                    return false;
                }
                finally
                {
                    if (lockToken)
                        Monitor.Exit(this.buffer_send);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Waits up to 5 seconds for the send signal, then drains the queue one packet at a time.
        /// The lock is held only while each packet is removed, so writing to the network does not
        /// block callers that are enqueuing.
        /// </summary>
        private void _SendSerial()
        {
            LogicConnectionPacket data = null;

            while (this.signal_send_enable)
            {
                //riferimento a null: problemi di riferimento nella gestione della coda
                data = null;

                //attesa di un nuovo segnale per un invio o al minimo una durata di 5 secondi
                OnSomethingToSend.WaitOne(5000, true);

                do
                {
                    //richiesta di ingresso
                    bool lockToken = Monitor.TryEnter(this.buffer_send, 300);
                    try
                    {
                        // The event is reset only while the lock is held and the queue is seen
                        // empty, so a packet enqueued afterwards sets it again and is not missed.
                        if (lockToken)
                            //gestione della coda dati: se ci sono dati li devo prendere dalla coda e far partire il mandando dello stesso
                            if (this.buffer_send.Count > 0)
                            {
                                data = this.buffer_send.First.Value;
                                this.buffer_send.RemoveFirst();
                            }
                            else
                            {
                                //la coda è vuota posso rimettere invariato l'evento per riattendere un evento di segnalazione
                                OnSomethingToSend.Reset();
                                data = null;
                            }
                        else data = null;
                    }
                    catch
                    {
                        //exception occurred
                        data = null;
                    }
                    finally
                    {
                        //liberazione dell'oggetto se avevo bloccato l'accesso
                        if (lockToken)
                            Monitor.Exit(this.buffer_send);
                    }

                    //se c'è qualcosa da mandare, chiamo la funzione di invio
                    if (data != null)
                        SendDataFast(data.content);
                } while (data != null);
            }
        }

        /// <summary>
        /// Writes and flushes the whole buffer synchronously on the TLS stream; it returns false
        /// without writing when KillClient has already cleared client.
        /// </summary>
        public bool SendDataFast(byte[] data)
        {
            if (this.client == null) return false;
            try
            {
                enc_stream.Write(data, 0, data.Length);
                enc_stream.Flush();
                this.write_errors_counter = 0;
                this.last_write_time = Environment.TickCount;
            }
            catch (Exception)
            {
                this.write_errors_counter++;
                if (write_errors_counter > write_error_limit)
                {
                    KillClient();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clearing signal_send_enable and then setting the event wakes the sender thread so that
        /// it leaves its loop instead of waiting out its timeout. LineReceived is cleared, so later
        /// reads no longer reach the handler.
        /// </summary>
        public void KillClient()
        {
            try
            {
                this.signal_send_enable = false;
                if (OnSomethingToSend != null) OnSomethingToSend.Set();
                if (this.client != null)
                {
                    if (client.GetStream() != null) client.GetStream().Close();
                    client.Close();
                    this.client = null;
                    this.LineReceived = null;
                }
                this.mark_for_remove = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Network|KillClient - " + ex.Message);
            }
        }
    }
}
