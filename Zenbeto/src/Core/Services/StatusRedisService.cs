/*
 * Stores objects derived from ContainerInfo as JSON in Redis hashes, where the partition key is
 * the hash key and the row key is the field name. The database number comes from the suffix of the
 * type name. Reads build each object through its (partitionKey, rowKey) constructor and then fill
 * its other properties from the stored JSON using JsonUtilities.PopulateObject. Every database
 * access first goes through OpenConnection, which lazily creates one multiplexer and replaces it
 * when it is no longer connected. The Purge methods delete every key in one database that starts
 * with the normalized hub identifier.
 */
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Zenbeto.Common.Attributes;
using Zenbeto.Common.Configuration;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Json;
using Zenbeto.Core.Models.Poco;
using Zenbeto.Common.Utils;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using StackExchange.Redis;

namespace Zenbeto.Core.Services;

// ReSharper disable InconsistentNaming
#pragma warning disable MA0048

[AutoWireSingleton]
public class StatusRedisService : IStatusService
{
    /// <summary>
    /// Static, so the double-checked reconnect in OpenConnection is serialized across all
    /// instances, not only per object.
    /// </summary>
    private static readonly SemaphoreSlim SemaphoreSlim = new(1);

    private readonly ApplicationConfiguration _configuration;
    private readonly ILogger<StatusRedisService> _logger;

    private readonly ISerializerOptions _serializerOptions;

    /// <summary>
    /// Read without the lock by every accessor, and replaced only inside OpenConnection while the
    /// semaphore is held.
    /// </summary>
    private ConnectionMultiplexer _connectionMultiplexer;

    public StatusRedisService(IConfiguration configuration, ILogger<StatusRedisService> logger, ISerializerOptions serializerOptions)
    {
        _logger = logger;
        _serializerOptions = serializerOptions;
        _configuration = configuration.ApplicationConfiguration();
    }

    public async Task PurgeTopology(string hubIdentifier)
    {
        // Database 0 is also where GetDatabase(string) puts type names ending in "Info".
        await DeleteConfigurationAndStatus(hubIdentifier, 0);
    }

    public async Task PurgeStatus(string hubIdentifier)
    {
        // Database 1 is also where GetDatabase(string) puts type names ending in "Status".
        await DeleteConfigurationAndStatus(hubIdentifier, 1);
    }

    public async Task PurgeWarmup(string hubIdentifier)
    {
        // Database 2 is also where GetDatabase(string) puts type names ending in "Operation".
        await DeleteConfigurationAndStatus(hubIdentifier, 2);
    }

    public async Task Set<T>(T obj) where T : ContainerInfo
    {
        // The database is chosen from the static type argument, but serialization below uses the
        // runtime type, so properties of a derived class are still written.
        IDatabase redisDatabase = await GetDatabase(typeof(T).Name);
        string jsonObject = JsonSerializer.Serialize(obj, obj.GetType(), _serializerOptions.WriteOptionsForRedis());
        await redisDatabase.HashSetAsync(obj.PartitionKey, obj.RowKey, jsonObject);
    }

    public async Task Set<T>(IEnumerable<T> containerInfos1) where T : ContainerInfo
    {
        // Null items are dropped. Items are grouped first by runtime type name, because that picks
        // the database, and then by partition key, so each hash gets a single HSET with all its
        // fields.
        IEnumerable<T> containerInfos = containerInfos1.Where(m => m is not null);
        IEnumerable<IGrouping<string, (string TypeName, T ContainerInfo)>> typeNameGroup = containerInfos
            .Select(m => (TypeName: m.GetType().Name, ContainerInfo: m)).GroupBy(m => m.TypeName);
        foreach (IGrouping<string, (string TypeName, T ContainerInfo)> tupleGroups in typeNameGroup)
        {
            IEnumerable<T> containerInfo = tupleGroups.Select(m => m.ContainerInfo);
            IDatabase redisDatabase = await GetDatabase(tupleGroups.Key);
            // Example: two "PortStatus" items under "HUB1" and one "HubInfo" item give one call on
            // database 1 with two fields and one call on database 0.
            IEnumerable<IGrouping<string, T>> groups = containerInfo.GroupBy(r => r.PartitionKey);
            foreach (IGrouping<string, T> entries in groups)
            {
                IEnumerable<HashEntry> hashEntries = entries.Select(ToHashEntry);
                await redisDatabase.HashSetAsync(entries.Key, hashEntries.ToArray());
            }
        }
    }

    public async Task<List<T>> Get<T>(string partitionKey, string[] keys) where T : ContainerInfo
    {
        List<T> values = [];
        // HMGET returns values in the same order as the requested fields, so zipping with keys
        // pairs each value with its row key.
        IEnumerable<(string key, RedisValue value)> hashEntriesEnumerable = (await (await GetDatabase(typeof(T).Name)).HashGetAsync(partitionKey, keys.Select(m => new RedisValue(m)).ToArray())).Zip(keys,
            (value, key) => (key, value));
        foreach ((string key, RedisValue content) in hashEntriesEnumerable)
        {
            // Missing fields are skipped, so the result can be shorter than keys and its positions
            // need not match them.
            if (content.HasValue)
            {
                string json = content.ToString();
                // Needs a public constructor taking (string partitionKey, string rowKey); the JSON
                // then fills the remaining properties of this instance.
                T instance = (T)Activator.CreateInstance(typeof(T), partitionKey, key);
                JsonUtilities.PopulateObject(json, instance, _serializerOptions.ReadOptionsForRedis());
                values.Add(instance);
            }
        }

        return values;
    }

    public async Task<List<T>> Get<T>(string partitionKey) where T : ContainerInfo
    {
        List<T> values = [];
        // HGETALL on a missing key gives an empty array, so the result is then an empty list.
        HashEntry[] hashEntries = await (await GetDatabase(typeof(T).Name)).HashGetAllAsync(partitionKey);
        foreach (HashEntry content in hashEntries)
        {
            string json = content.Value.ToString();
            T instance = (T)Activator.CreateInstance(typeof(T), partitionKey, content.Name.ToString());
            JsonUtilities.PopulateObject(json, instance, _serializerOptions.ReadOptionsForRedis());
            values.Add(instance);
        }

        return values;
    }

    public async Task<T> Get<T>(string partitionKey, string rowKey) where T : ContainerInfo
    {
        RedisValue hashEntry = await (await GetDatabase(typeof(T).Name)).HashGetAsync(partitionKey, rowKey);
        if (hashEntry.HasValue)
        {
            string json = hashEntry.ToString();
            T instance = (T)Activator.CreateInstance(typeof(T), partitionKey, rowKey);
            JsonUtilities.PopulateObject(json, instance, _serializerOptions.ReadOptionsForRedis());
            return instance;
        }

        // Returns null for a missing field, since T is a class.
        return default;
    }

    public async Task Del<T>(T obj) where T : ContainerInfo
    {
        await (await GetDatabase(typeof(T).Name)).HashDeleteAsync(obj.PartitionKey, obj.RowKey);
    }

    public async Task Del<T>(IEnumerable<T> containerInfos1) where T : ContainerInfo
    {
        IEnumerable<T> containerInfos = containerInfos1.Where(m => m is not null);
        IEnumerable<IGrouping<string, (string TypeName, T ContainerInfo)>> typeNameGroup = containerInfos
            .Select(m => (TypeName: m.GetType().Name, ContainerInfo: m)).GroupBy(m => m.TypeName);
        foreach (IGrouping<string, (string TypeName, T ContainerInfo)> tupleGroups in typeNameGroup)
        {
            IEnumerable<T> containerInfo = tupleGroups.Select(m => m.ContainerInfo);
            IDatabase redisDatabase = await GetDatabase(tupleGroups.Key);
            IEnumerable<IGrouping<string, T>> groups = containerInfo.GroupBy(r => r.PartitionKey);
            foreach (IGrouping<string, T> entries in groups)
            {
                // All row keys of one hash are removed in a single HDEL, grouped the same way as
                // the bulk Set.
                RedisValue[] rowKeys = entries.Select(ci => new RedisValue(ci.RowKey)).ToArray();
                await redisDatabase.HashDeleteAsync(entries.Key, rowKeys);
            }
        }
    }

    public async Task Del<T>(string partitionKey) where T : ContainerInfo
    {
        // Deletes the whole hash, which removes every row key under this partition at once.
        await (await GetDatabase(typeof(T).Name)).KeyDeleteAsync(partitionKey);
    }

    public async Task Del<T>(string partitionKey, string rowKey) where T : ContainerInfo
    {
        await (await GetDatabase(typeof(T).Name)).HashDeleteAsync(partitionKey, rowKey);
    }

    public async Task<IDatabase> GetDatabase(string typeName)
    {
        // Maps the type name by suffix: Info to 0, Status to 1, Operation to 2, Desired to 3 and
        // System to 15. For example, "HubStatus" gives database 1, and any other suffix throws.
        if (typeName.EndsWith("Info"))
        {
            return await GetDatabase(0);
        }

        if (typeName.EndsWith("Status"))
        {
            return await GetDatabase(1);
        }

        if (typeName.EndsWith("Operation"))
        {
            return await GetDatabase(2);
        }

        if (typeName.EndsWith("Desired"))
        {
            return await GetDatabase(3);
        }

        if (typeName.EndsWith("System"))
        {
            return await GetDatabase(15);
        }

        throw new NotSupportedException();
    }

    private async Task<IDatabase> GetDatabase(int n)
    {
        await OpenConnection();
        return _connectionMultiplexer.GetDatabase(n);
    }

    public async Task OpenConnection()
    {
        // Fast path without the lock. The check is repeated after WaitAsync because another caller
        // may have reconnected while this one waited.
        if ((_connectionMultiplexer?.IsConnected ?? false) == true)
        {
            return;
        }

        try
        {
            await SemaphoreSlim.WaitAsync();
            if ((_connectionMultiplexer?.IsConnected ?? false) == true)
            {
                return;
            }

            // The new multiplexer is assigned before the old one is disposed, so the field is not
            // left pointing at a disposed instance during the swap.
            ConnectionMultiplexer previousMultiplexer = _connectionMultiplexer;
            _connectionMultiplexer = await ConnectionMultiplexer.ConnectAsync(_configuration.ConnectionStrings.Redis);
            previousMultiplexer?.Dispose();
        }
        finally
        {
            SemaphoreSlim.Release();
        }
    }

    public static string FormatHubId(string hubId)
    {
        // Removes hyphens and uppercases, so "ab-cd-12" becomes "ABCD12".
        return Regex.Replace(hubId, "\\-", "").ToUpper();
    }

    public async Task DeleteConfigurationAndStatus(string hubIdentifier, int dbno)
    {
        await OpenConnection();
        // Escapes the glob characters \ * ? [ ] so the hub id is matched literally, then appends *
        // for a prefix match. For example, "AB*1" becomes the pattern "AB\*1*".
        string hubFilter = Regex.Replace(FormatHubId(hubIdentifier), @"([\\*?\[\]])", @"\$1") + "*";

        IDatabase database = _connectionMultiplexer.GetDatabase(dbno);
        // Keys live per server, so each endpoint is scanned separately. Each matching key is
        // deleted through the database object of the same number.
        EndPoint[] endpoints = _connectionMultiplexer.GetEndPoints();
        foreach (EndPoint endpoint in endpoints)
        {
            await foreach (RedisKey key in _connectionMultiplexer.GetServer(endpoint).KeysAsync(dbno, hubFilter))
            {
                await database.KeyDeleteAsync(key);
            }
        }
    }


    /// <summary>
    /// This interface member has no Redis-backed form here, and every call fails.
    /// </summary>
    Task<List<string>> IStatusService.Get<T>()
    {
        throw new NotSupportedException();
    }

    public Task PurgeDeviceConfig(string hubIdentifier)
    {
        throw new NotSupportedException();
    }

    private HashEntry ToHashEntry<T>(T entry) where T : ContainerInfo
    {
        // Uses the runtime type, as in the single-item Set, so derived properties are stored. The
        // row key becomes the hash field name.
        string jsonObject = JsonSerializer.Serialize(entry, entry.GetType(), _serializerOptions.WriteOptionsForRedis());
        return new HashEntry(entry.RowKey, jsonObject);
    }

    public static class JsonUtilities
    {
        /// <summary>
        ///     PopulateObject
        /// </summary>
        /// <issue url="https://github.com/dotnet/runtime/issues/58492" />
        public static void PopulateObject(string json, object obj, JsonSerializerOptions options = null)
        {
            // Works on a copy of the options with the resolver wrapped. The copy gives each call
            // its own metadata cache, so the instance-returning CreateObject is not reused for
            // another object.
            JsonSerializerOptions jsonSerializerOptions = options == null ? new JsonSerializerOptions { TypeInfoResolver = new PopulateTypeInfoResolver(obj, new DefaultJsonTypeInfoResolver()) } :
                new JsonSerializerOptions(options) { TypeInfoResolver = new PopulateTypeInfoResolver(obj, options.TypeInfoResolver ?? new DefaultJsonTypeInfoResolver()) };
            // The return value is discarded because deserialization writes into obj itself.
            JsonSerializer.Deserialize(json, obj.GetType(), jsonSerializerOptions);
        }

        internal class PopulateTypeInfoResolver : IJsonTypeInfoResolver
        {
            private readonly IJsonTypeInfoResolver _jsonTypeInfoResolver;
            private readonly object _rootObject;
            private readonly Type _rootObjectType;
            /// <summary>
            /// Starts false for each resolver, and PopulateObject creates a new resolver per call,
            /// so each call hands out its root object exactly once.
            /// </summary>
            private bool _isRootResolved;

            public PopulateTypeInfoResolver(object rootObject, IJsonTypeInfoResolver jsonTypeInfoResolver)
            {
                _rootObject = rootObject;
                _rootObjectType = rootObject.GetType();
                _jsonTypeInfoResolver = jsonTypeInfoResolver;
            }

            public JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
            {
                JsonTypeInfo ti = _jsonTypeInfoResolver.GetTypeInfo(type, options);
                // Only the root object's type is changed. Other types keep the inner resolver's
                // behaviour unchanged.
                if (ti != null && type == _rootObjectType)
                {
                    ti.CreateObject = () =>
                    {
                        // hand out the _rootObject only for the first object created
                        if (!_isRootResolved)
                        {
                            _isRootResolved = true;
                            return _rootObject;
                        }

                        // Nested objects of the same type as the root still get fresh instances,
                        // which needs a parameterless constructor on that type.
                        return Activator.CreateInstance(type);
                    };
                }

                return ti;
            }
        }
    }
}
