/*
 * Contract for handlers that expose topics and process raw message bodies per hub.
 */
namespace Zenbeto.Core.Interfaces.Provided
{
    using System.Threading.Tasks;

    public interface IProcessor
    {
        string[] Topics { get; }
        Task Process(string hubIdentifier, string funcName, string routingKey, byte[] body);
    }
}
