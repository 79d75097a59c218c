namespace Zenbeto.Core.Interfaces.Provided
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IVirtualActorService
    {
        /// <summary>
        /// Parameters go positionally as objects for methodName; the outcome is a bool.
        /// </summary>
        Task<bool> ExecuteCommand(string deviceIdentifier, string functionChannelId, string methodName, object[] parameters);

        /// <summary>
        /// Legge il valore di una proprietà del dispositivo.
        /// </summary>
        /// <param name="hubId">Identificativo del gateway.</param>
        /// <param name="functionChannelId">Identificativo del componente da cui leggere la proprietà.</param>
        /// <param name="property">Nome della proprietà da leggere.</param>
        Task<IDictionary<string, object>> ReadProperty(string hubId, string functionChannelId, string property = "");
    }
}
