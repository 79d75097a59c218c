/*
 * Declares per-hub, per-user notification subscription operations, each returning a FluentResults
 * result.
 */
using Zenbeto.Core.Models.Poco;
using FluentResults;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenbeto.Core.Interfaces.Provided
{
    public interface INotificationService
    {
        Task<Result> Subscribe(string hubIdentifier, string username, SubscriptionUpdate subscriptionUpdate);
        Task<Result> UnSubscribe(string hubIdentifier, string username, string installationId);
        /// <summary>
        /// This overload, scoped to one installation id, yields a sequence of strings.
        /// </summary>
        Task<Result<IEnumerable<string>>> GetNotifications(string hubIdentifier, string username, string installationId);
        /// <summary>
        /// This overload has no installation id and yields a string-to-string dictionary instead.
        /// </summary>
        Task<Result<IDictionary<string, string>>> GetNotifications(string hubIdentifier, string username);
        Task<Result<IDictionary<string, string>>> GetNotificationsByUsername(string username);
    }
}
