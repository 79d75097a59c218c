using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;

namespace commComponents
{
    /// <summary>
    /// Sends what the program writes to the console, line by line with its line end, into a queue the
    /// console window reads, and still to the console it had.
    /// </summary>
    public static class ConsoleRedirector
    {
        public static void Attach(ConcurrentQueue<string> buffer)
        {
            Console.SetOut(new QueueWriter(buffer, Console.Out));
            Console.SetError(new QueueWriter(buffer, Console.Error));
        }

        private class QueueWriter : TextWriter
        {
            private readonly ConcurrentQueue<string> buffer;
            private readonly TextWriter original;
            private readonly StringBuilder line = new StringBuilder();

            public QueueWriter(ConcurrentQueue<string> buffer, TextWriter original)
            {
                this.buffer = buffer;
                this.original = original;
            }

            public override Encoding Encoding { get { return original.Encoding; } }

            public override void Write(char value)
            {
                original.Write(value);
                lock (line)
                {
                    line.Append(value);
                    if (value == '\n')
                    {
                        buffer.Enqueue(line.ToString());
                        line.Clear();
                    }
                }
            }
        }
    }
}
