/*
 * Tracks one outstanding call by method name. The receive handler stores the reply payload and
 * extras before it completes the completion source, so anything awaiting that task can read them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenbeto.Common.Poco
{
    public partial class PendingCall
    {
        public PendingCall(string name)
        {
            MethodName = name;
        }

        public string MethodName { get; }
        public IDictionary<string, string> Extras { get; set; }
        public byte[] Payload { get; set; }
        public TaskCompletionSource<Void> CompletionSource { get; } = new TaskCompletionSource<Void>();
        /// <summary>
        /// Local time at construction, not UTC.
        /// </summary>
        public DateTime DateCreated { get; } = DateTime.Now;
    }
}
