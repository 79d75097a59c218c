using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace Utils
{
    public static class RemoteClientIpcBridge
    {
        // Must match the pipe name used by the remote client.
        private const string PIPE_NAME = "CalnoVio_Ipc_Pipe_9A2175A9";

        // Fire-and-forget. Never throws into the configurator process.
        public static bool SendMessage(string message, int timeoutMs = 250)
        {
            try
            {
                using (var client = new NamedPipeClientStream(
                    ".",
                    PIPE_NAME,
                    PipeDirection.Out))
                {
                    // Throws TimeoutException when no server accepts within timeoutMs; the catch
                    // turns this into false.
                    client.Connect(timeoutMs);

                    // Disposing the writer also closes the pipe. Encoding.UTF8 emits a byte order
                    // mark before the first line, so the reader must tolerate it.
                    using (var writer = new System.IO.StreamWriter(client, Encoding.UTF8))
                    {
                        writer.WriteLine(message);
                        writer.Flush();
                    }
                }

                return true;
            }
            catch
            {
                // Peer not listening or not running — silence is the right answer.
                return false;
            }
        }

        public static void NotifyConfiguratorOpened()
        {
            // Non-blocking, off the configurator's startup path.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                SendMessage("--configurator-opened", 250);
            });
        }

        public static void NotifyConfiguratorClosing()
        {
            // On FormClosing. Tell the peer we're no longer there.
            SendMessage("--configurator-closed", 300);
        }
    }
}
