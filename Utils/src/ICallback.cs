using System;
using System.Net;
using System.Threading.Tasks;

namespace Utils
{
    /// <summary>
    /// Interface for HTTP callback handlers.
    ///
    /// Implementations handle GET/POST responses from the server.
    /// All method calls are async.
    /// </summary>
    public interface ICallback
    {
        /// <summary>
        /// Called when request succeeds.
        /// </summary>
        Task OnSuccessAsync(string content, HttpWebResponse response);

        /// <summary>
        /// Called when request fails.
        /// </summary>
        Task OnErrorAsync(Exception error, HttpWebResponse response);
    }
}
