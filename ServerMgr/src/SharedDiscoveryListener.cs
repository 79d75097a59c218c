using System;
using System.Net;
using System.Net.Sockets;

namespace ServerMgr
{
    /// <summary>
    /// Ref-counted singleton that owns the single UDP receive loop
    /// and fans inbound datagrams out to whichever owner is
    /// currently interested.
    /// 
    /// Lifecycle:
    ///   - First Acquire opens the listener + starts BeginReceive chain.
    ///   - Subsequent Acquires just swap in a new handler and bump the
    ///     refcount.
    ///   - Release decrements; when the refcount hits zero the listener
    ///     is closed and any in-flight callback bails out cleanly via
    ///     the `_stopping` flag.
    /// </summary>
    internal static class SharedDiscoveryListener
    {
        /// <summary>
        /// Runs on a thread-pool thread from the receive callback, not on the UI thread.
        /// </summary>
        internal delegate void DatagramHandler(byte[] data, IPEndPoint from);

        // Win32 IOCTL code for SIO_UDP_CONNRESET.
        private const int SIO_UDP_CONNRESET = -1744830452;

        private static readonly object _sync = new object();
        private static UdpClient _listener;
        private static int _refCount;
        private static volatile bool _stopping;
        private static DatagramHandler _handler;

        /// <summary>
        /// Bring up (or attach to) the shared UDP listener and route
        /// every datagram through <paramref name="handler"/>. Calling
        /// Acquire twice with different handlers redirects delivery —
        /// useful for switching discovery owners without tearing the
        /// socket down.
        /// </summary>
        internal static void Acquire(int port, DatagramHandler handler)
        {
            // The handler swap and the refcount bump happen together under the lock, so OnReceive
            // never sees a half-switched owner.
            lock (_sync)
            {
                _handler = handler;
                // The count is bumped even if the socket setup below fails, so every Acquire still
                // needs a matching Release.
                _refCount++;
                if (_listener != null)
                {
                    // Already running. The handler swap above is all
                    // the new owner needs.
                    return;
                }
                try
                {
                    // Cleared before the new socket starts receiving, otherwise a
                    // Release-then-Acquire cycle would see the old stop flag and drop every
                    // datagram.
                    _stopping = false;
                    UdpClient client = new UdpClient(AddressFamily.InterNetwork);
                    // Address reuse has to be set before Bind, or it has no effect on the bind.
                    client.Client.SetSocketOption(SocketOptionLevel.Socket,
                                                   SocketOptionName.ReuseAddress,
                                                   true);
                    client.ExclusiveAddressUse = false;
                    client.Client.Bind(new IPEndPoint(IPAddress.Any, port));
                    client.EnableBroadcast = true;
                    // Suppress Windows' "ICMP port unreachable → SocketException"
                    // semantics on connectionless receives.
                    try
                    {
                        byte[] inBuf = new byte[4];     // FALSE
                        byte[] outBuf = new byte[4];
                        // Without this, an ICMP port-unreachable reply makes the next receive
                        // throw, and OnReceive would then stop re-arming.
                        client.Client.IOControl(SIO_UDP_CONNRESET, inBuf, outBuf);
                    }
                    catch { /* IOCTL unsupported on this OS. */ }
                    _listener = client;
                    BeginReceive(client);
                }
                catch (Exception)
                {
                    // On failure the refcount stays raised. A later Acquire, while owners remain,
                    // returns early without retrying the bind.
                    _listener = null;
                }
            }
        }

        /// <summary>
        /// Decrement the refcount; close the listener when no owners
        /// remain. Safe to call from the finally block of an owner that
        /// never managed to acquire — extra calls are no-ops.
        /// </summary>
        internal static void Release()
        {
            UdpClient toClose = null;
            lock (_sync)
            {
                if (_refCount > 0) _refCount--;
                // Extra calls stop at zero. With no socket open there is nothing to close.
                if (_refCount > 0 || _listener == null) return;
                // Last owner out — shut down the socket.
                _stopping = true;
                toClose = _listener;
                _listener = null;
                _handler = null;
            }
            // Closed outside the lock. The pending BeginReceive then completes, and its EndReceive
            // throws or the stop flag makes it return.
            try { toClose.Client.Close(); toClose.Close(); } catch { }
        }

        private static void BeginReceive(UdpClient client)
        {
            try
            {
                client.BeginReceive(OnReceive, client);
            }
            catch (Exception) { /* Socket may have closed mid-startup. */ }
        }

        private static void OnReceive(IAsyncResult result)
        {
            // Checked before EndReceive so a callback fired by Close does no further work.
            if (_stopping) return;
            UdpClient client = (UdpClient)result.AsyncState;
            IPEndPoint remote = null;
            byte[] data;
            try { data = client.EndReceive(result, ref remote); }
            catch { return; }

            DatagramHandler handler;
            lock (_sync)
            {
                // A callback from a socket that has since been replaced gets no handler, so a
                // stale client cannot deliver into the new owner.
                handler = _listener == client ? _handler : null;
            }
            if (handler != null && data != null)
            {
                // The handler is called outside the lock, so it can call Acquire or Release
                // without deadlocking.
                try { handler(data, remote); }
                catch (Exception) { /* never let handler exceptions kill the loop */ }
            }
            // Re-arms after every datagram. This is the only place the receive chain continues, so
            // any early return above ends the loop for this socket.
            if (!_stopping)
                BeginReceive(client);
        }
    }
}
