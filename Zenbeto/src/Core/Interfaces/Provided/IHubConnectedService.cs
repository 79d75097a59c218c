namespace Zenbeto.Core.Interfaces.Provided
{
    using FluentResults;
    using System.Threading.Tasks;

    /// <summary>
    /// Takes no arguments; success or failure comes back as a FluentResults Result.
    /// </summary>
    public interface IHubConnectedService
    {
        /// <summary>
        /// Aggiunge o aggiorna la lista delle installazioni connesse.
        /// </summary>
        Task<Result> StoreHubConnected();
    }
}
