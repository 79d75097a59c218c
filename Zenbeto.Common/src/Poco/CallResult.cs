/*
 * Holds a reply status code together with its raw result bytes. Implicit conversions let callers
 * return a (status, payload) tuple or a bare byte array, and a bare array counts as a success.
 */
namespace Zenbeto.Common.Poco
{
    public class CallResult
    {
        public const string STATUS_OK = "OK";
        /// <summary>
        /// WaitForReply compares the reply's "status" value with this code to decide whether the
        /// payload holds an exception.
        /// </summary>
        public const string STATUS_EXCEPTION = "EX";
        public const string STATUS_TIMEOUT = "TO";
        public byte[] Result;
        public string Status;

        public static implicit operator CallResult((string status, byte[] resultPayload) p)
            => new CallResult() { Result = p.resultPayload, Status = p.status };

        public static implicit operator CallResult(byte[] payload) => new CallResult() { Result = payload, Status = STATUS_OK };


    }
}
