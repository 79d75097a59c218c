namespace Zenbeto.Core.Interfaces.Provided
{
    using System.Threading.Tasks;

    /// <summary>
    /// Create and Delete take the same hub identifier and timer thumbprint that form a TimerInfo's
    /// keys, and report the outcome as a bool.
    /// </summary>
    public interface IDkronService
    {
        /// <summary>
        /// Crea o modifica un processo per l'esecuzione periodica di azioni di tipo asincrono.
        /// </summary>
        /// <param name="hubIdentifier">Identificativo dell'Hub.</param>
        /// <param name="timerThumbprint">Un salt per l'expression crontab utilizzata per attivare le esecuzioni.</param>
        Task<bool> Create(string hubIdentifier, string timerThumbprint, bool onNextDay);
        /// <summary>
        /// Elimina le esecuzioni pianificate di azioni asincrone.
        /// </summary>
        /// <param name="hubIdentifier">Identificativo dell'Hub.</param>
        Task<bool> Delete(string hubIdentifier, string timerThumbprint);
        /// <summary>
        /// Overload taking only the hub identifier, with no thumbprint to narrow it.
        /// </summary>
        Task<bool> Delete(string hubIdentifier);
    }
}
