using System;
using System.Net;
using System.Threading.Tasks;

namespace Utils
{
    /// <summary>
    /// ICallback that hands each outcome to a delegate. A missing error delegate ignores errors.
    /// </summary>
    public class DelegatingCallback : ICallback
    {
        private readonly Func<string, HttpWebResponse, Task> _onSuccess;
        private readonly Func<Exception, HttpWebResponse, Task> _onError;

        /// <summary>
        /// Both delegates may be null. A missing one makes its method return an already-completed
        /// task, so callers can always await the result.
        /// </summary>
        public DelegatingCallback(Func<string, HttpWebResponse, Task> onSuccess, Func<Exception, HttpWebResponse, Task> onError = null)
        {
            _onSuccess = onSuccess;
            _onError = onError;
        }

        public Task OnSuccessAsync(string content, HttpWebResponse response)
        {
            return _onSuccess != null ? _onSuccess(content, response) : Task.CompletedTask;
        }

        public Task OnErrorAsync(Exception error, HttpWebResponse response)
        {
            return _onError != null ? _onError(error, response) : Task.CompletedTask;
        }
    }
}
