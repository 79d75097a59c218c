using System.Collections.Generic;
using System.Threading.Tasks;
using Zenbeto.Common.Configuration;

namespace Zenbeto.Common.Interfaces.Provided
{
    /// <summary>
    /// The status store shared by StatusRedisService and StatusLiteDBService: records are grouped by
    /// their runtime type and addressed by partition key and row key.
    /// </summary>
    public interface IStatusService
    {
        Task PurgeTopology(string hubIdentifier);
        Task PurgeStatus(string hubIdentifier);
        Task PurgeWarmup(string hubIdentifier);
        Task PurgeDeviceConfig(string hubIdentifier);
        Task DeleteConfigurationAndStatus(string hubIdentifier, int dbno);
        Task Set<T>(T item) where T : ContainerInfo;
        Task Set<T>(IEnumerable<T> containerInfos) where T : ContainerInfo;
        Task<List<T>> Get<T>(string partitionKey, string[] keys) where T : ContainerInfo;
        Task<List<T>> Get<T>(string partitionKey) where T : ContainerInfo;
        Task<T> Get<T>(string partitionKey, string rowKey) where T : ContainerInfo;
        Task<List<string>> Get<T>() where T : ContainerInfo;
        Task Del<T>(T obj) where T : ContainerInfo;
        Task Del<T>(IEnumerable<T> containerInfos) where T : ContainerInfo;
        Task Del<T>(string partitionKey) where T : ContainerInfo;
    }

    /// <summary>
    /// The status store kept in a local file (StatusLiteDBService), which holds the file open until
    /// it is disposed.
    /// </summary>
    public interface IStatusServiceExtended : IStatusService, System.IDisposable
    {
    }
}
