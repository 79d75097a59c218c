/*
 * Stores the program's ContainerInfo records, hub snapshots, hub backups and the language setting
 * in one local LiteDB file, and reads and deletes them again. ContainerInfo objects are written as
 * JSON text inside ContainerInfoExtension documents, keyed "PartitionKey:RowKey", in a collection
 * named after the object's type. The query helpers instead store T as its own document and filter
 * it with LiteDB query expressions. Each data method hands a callback to ExecuteDbOperationAsync,
 * which lets one operation at a time reach the database through a semaphore, opens the file lazily
 * via GetDbAsync and skips non-recovery work while setRecovery has set the pause flag. Dispose
 * closes the database, and the next operation reopens it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenbeto.Common;
using Zenbeto.Common.Configuration;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Json;
using Zenbeto.Common.Utils;
using Zenbeto.HappyHome20.ObjModel;
using LiteDB;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization.Metadata;
using System.Text.RegularExpressions;
using GW_Common.Attributes;
using IConfiguration = Microsoft.Extensions.Configuration.IConfiguration;
using Zenbeto.Core.Models.Poco;
using System.Text.Json;
using StackExchange.Redis;
using FluentResults;

namespace Zenbeto.Core.Services;


[GWDriverAutoWireSingleton]
public class StatusLiteDBService : IStatusServiceExtended
{
    /// <summary>
    /// Language that GetLanguage returns and stores when no language record exists yet.
    /// </summary>
    private const string DEFAULT_LANGUAGE = "en";
    /// <summary>
    /// File name used when configuration has no "databaseName" entry; CreateDb opens it relative to
    /// the working directory.
    /// </summary>
    private const string DEFAULT_DB_NAME = "MyData.db";
    /// <summary>
    /// Opened on first use by GetDbAsync and set back to null by Dispose, so a later operation
    /// opens the file again.
    /// </summary>
    private LiteDatabase? _db;
    private BsonMapper? mapper;


    /// <summary>
    /// While true, ExecuteDbOperationAsync returns default for every call not flagged as recovery,
    /// so reads yield null or false and writes are dropped.
    /// </summary>
    private bool pauseForRecovery = false;
    /// <summary>
    /// Sets the pause flag, logs whether recovery has started or ended, and returns the value just
    /// set.
    /// </summary>
    public bool setRecovery(bool value)
    {
        pauseForRecovery = value;
        _logger.LogWarning("Recovery " + (pauseForRecovery ? "in corso..." : "terminato"));
        return pauseForRecovery;
    }

    private readonly Zenbeto.Core.Models.Poco.ApplicationConfiguration _configuration;
    private static readonly SemaphoreSlim SemaphoreSlim = new(1);
    /// <summary>
    /// Lets one database operation run at a time; ExecuteDbOperationAsync waits on it before
    /// opening or using the database and releases it in a finally block.
    /// </summary>
    private readonly SemaphoreSlim _dbLock = new(1, 1);

    private string databaseName;

    private readonly ILogger<StatusLiteDBService> _logger;
    private readonly ISerializerOptions _serializerOptions;

    private ConnectionMultiplexer _connectionMultiplexer;

    public StatusLiteDBService(IConfiguration configuration, ILogger<StatusLiteDBService> logger, ISerializerOptions serializerOptions)
    {
        _logger = logger;

        _serializerOptions = serializerOptions;
        _configuration = configuration.ApplicationConfiguration();
        // Falls back to MyData.db when the "databaseName" key is absent.
        this.databaseName = configuration["databaseName"] ?? DEFAULT_DB_NAME;
    }

    public async Task PurgeTopology(string hubIdentifier)
    {
        // DeviceInfo is the first member of ContainerInfoTopology, so this passes 0, which
        // DeleteConfigurationAndStatus maps to the topology collections.
        await DeleteConfigurationAndStatus(hubIdentifier, (int)ContainerInfoTopology.DeviceInfo);
    }
    public async Task PurgeStatus(string hubIdentifier)
    {
        // 1 selects the ContainerInfoStatus collections in DeleteConfigurationAndStatus.
        await DeleteConfigurationAndStatus(hubIdentifier, 1);
    }
    public async Task PurgeWarmup(string hubIdentifier)
    {
        // 2 selects the ContainerInfoWarmup collections.
        await DeleteConfigurationAndStatus(hubIdentifier, 2);
    }
    public async Task PurgeDeviceConfig(string hubIdentifier)
    {
        await DeleteSavedHubConfiguration(hubIdentifier);
    }

    public async Task Set<T>(T item) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            // The collection is named after the item's runtime type, while the readers below use
            // typeof(T).Name, so a record is found only when the two names agree. Key is the
            // document id, so upserting the same PartitionKey and RowKey replaces the earlier
            // record.
            var collection = db.GetCollection<ContainerInfoExtension>(item.GetType().Name, BsonAutoId.ObjectId);
            // Serialized with the runtime type so properties of derived classes are kept; default
            // System.Text.Json options are used here, not the injected ones.
            var jsonString = System.Text.Json.JsonSerializer.Serialize(item, item.GetType());

            // Example: PartitionKey "ABCDEF" and RowKey "12" give Key "ABCDEF:12".
            var containerInfo = new ContainerInfoExtension { Key = item.PartitionKey + ":" + item.RowKey, PartitionKey = item.PartitionKey, RowKey = item.RowKey, Value = jsonString };
            collection.Upsert(containerInfo);

            return true;
        });
    }

    public async Task Set<T>(IEnumerable<T> containerInfos) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            // Raggruppa ContainerInfos per tipo
            var groupedByType = containerInfos.GroupBy(x => x.GetType().Name).ToDictionary(g => g.Key, g => g.AsEnumerable());

            foreach (var group in groupedByType)
            {
                List<ContainerInfoExtension> containerInfoList = new();

                var typeName = group.Key;
                var items = group.Value;

                // Ottieni la collection per il tipo
                var collection = db.GetCollection<ContainerInfoExtension>(typeName, BsonAutoId.ObjectId);

                // Inserisci tutti gli elementi del gruppo
                foreach (var item in items)
                {
                    var jsonString = System.Text.Json.JsonSerializer.Serialize(item, item.GetType());

                    ContainerInfoExtension containerInfo = new()
                    {
                        Key = item.PartitionKey + ":" + item.RowKey,
                        PartitionKey = item.PartitionKey,
                        RowKey = item.RowKey,
                        Value = jsonString
                    };

                    containerInfoList.Add(containerInfo);
                }

                // One bulk Upsert per type: existing keys are replaced and new ones inserted.
                collection.Upsert(containerInfoList);
            }

            return true;
        });
    }

    public async Task<List<T>> Get<T>(string partitionKey, string[] keys) where T : ContainerInfo
    {
        var list = await ExecuteDbOperationAsync(db =>
        {
            List<T> results = new();

            // Loads every record of the partition, deserializes each to T and keeps those whose
            // RowKey appears in keys. Repeated keys do not duplicate results, and keys with no
            // record are simply absent.
            foreach (var item in db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId).Find(x => x.PartitionKey == partitionKey).ToList().Select(x => (T)System.Text.Json.JsonSerializer.Deserialize(x.Value, typeof(T))!).ToList())
            {
                if (keys.Where(key => key == item.RowKey).Count() > 0)
                {
                    results.Add(item);
                }
            }
            return results;
        });

        return list;
    }


    public async Task<List<T>> Get<T>(string partitionKey) where T : ContainerInfo
    {
        var list = await ExecuteDbOperationAsync(db =>
        {
            // Returns all records of one partition; an unknown partition gives an empty list.
            List<T> results = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId).Find(x => x.PartitionKey == partitionKey).ToList().Select(x => (T)System.Text.Json.JsonSerializer.Deserialize(x.Value, typeof(T))!).ToList();

            return results;
        });

        return list;
    }

    public async Task<List<T>> GetLike<T>(string partitionKey) where T : ContainerInfo
    {
        var list = await ExecuteDbOperationAsync(db =>
        {
            // Substring match on PartitionKey: "CDE" matches "ABCDEF" and any other key containing
            // it.
            List<T> results = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId).Find(x => x.PartitionKey.Contains(partitionKey)).ToList().Select(x => (T)System.Text.Json.JsonSerializer.Deserialize(x.Value, typeof(T))!).ToList();
            return results;
        });

        return list;
    }

    public async Task<List<string>> Get<T>() where T : ContainerInfo
    {
        var list = await ExecuteDbOperationAsync(db =>
        {
            // Returns the PartitionKey of every record in T's collection, one entry per record, so
            // a partition with several rows appears several times.
            List<string> results = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId).FindAll().ToList().Select(x => x.PartitionKey).ToList();

            return results;
        });

        return list;
    }
    public async Task<T?> Get<T>(string partitionKey, string rowKey) where T : ContainerInfo
    {
        var tag = await ExecuteDbOperationAsync(db =>
        {
            var coll = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId);

            ContainerInfoExtension? result = null;
            // Both keys must match exactly, and only the first match is used.
            result = coll.Find(x => x.PartitionKey == partitionKey && x.RowKey == rowKey).FirstOrDefault();
            if (result == null)
            {
                return default(T);
            }

            // T needs a public constructor taking partitionKey and rowKey. That instance is then
            // filled in place from the stored JSON, using the injected read options rather than
            // the defaults used by the other getters.
            var data = (T)Activator.CreateInstance(typeof(T), partitionKey, rowKey)!;
            StatusLiteDBService.JsonUtilities.PopulateObject(result.Value, data, _serializerOptions.ReadOptionsForRedis());

            return data;
        });

        return tag;
    }

    public async Task Del<T>(T obj) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            var coll = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId);
            // Matches on RowKey alone, so records with that RowKey are removed from every
            // partition of the collection.
            coll.DeleteMany(x => x.RowKey == obj.RowKey);
            return true;
        });
    }

    public async Task Del<T>(IEnumerable<T> containerInfos) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            try
            {
                var coll = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId);

                foreach (var currentElement in containerInfos)
                {
                    // Same RowKey-only matching as the single-item overload, with one DeleteMany
                    // per element.
                    coll.DeleteMany(x => x.RowKey == currentElement.RowKey);
                }

                _logger.LogDebug($"Cancellato tag: {System.Text.Json.JsonSerializer.Serialize(containerInfos)}");
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged here and rethrown; ExecuteDbOperationAsync then swallows
                // it if it is a LiteException and rethrows anything else.
                _logger.LogWarning($"Fail to delete {System.Text.Json.JsonSerializer.Serialize(containerInfos)}: {ex.Message}");
                throw ex;
            }
        });
    }

    public async Task Del<T>(string partitionKey) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            var coll = db.GetCollection<ContainerInfoExtension>(typeof(T).Name, BsonAutoId.ObjectId);
            // Prefix match: "AB" removes partitions "AB", "ABCD" and so on.
            coll.DeleteMany(x => x.PartitionKey.StartsWith(partitionKey));

            return true;
        });
    }

    public async Task DelByRowKey<T>(string rowKey) where T : ContainerInfo
    {
        await ExecuteDbOperationAsync(db =>
        {
            // Reads the collection as T instead of the wrapper type; the filter only needs the
            // RowKey field, which wrapper documents also store.
            var coll = db.GetCollection<T>(typeof(T).Name, BsonAutoId.ObjectId);
            coll.DeleteMany(d => d.RowKey == rowKey);
            return true;
        });
    }


    /// <summary>
    /// GWHub is this method's type parameter, so the collection read is named after the type
    /// argument; passing a type named GWHub reaches the records written by Set(string, string,
    /// bool). Returns the stored text of the first record for the hub, or null.
    /// </summary>
    public async Task<string?> GetHubAsync<GWHub>(string hubidentifier)
    {
        var tag = await ExecuteDbOperationAsync(db =>
        {
            var hubInfo = db.GetCollection<ContainerInfoExtension>(typeof(GWHub).Name, BsonAutoId.ObjectId).Find(x => x.PartitionKey == hubidentifier).FirstOrDefault();

            if (hubInfo == null)
            {
                return null;
            }

            return hubInfo.Value;
        });

        return tag;
    }

    /// <summary>
    /// The type parameter is not used; the lookup always goes through GetLanguage.
    /// </summary>
    public async Task<string> GetLanguageAsync<LanguageInfo>()
    {
        var langPartition = await ExecuteDbOperationAsync(GetLanguage);

        return langPartition;
    }

    /// <summary>
    /// Creates the database on the first call and returns the same instance afterwards. Inside
    /// ExecuteDbOperationAsync this runs under _dbLock.
    /// </summary>
    public async Task<LiteDatabase> GetDbAsync()
    {
        _db ??= CreateDb();
        return _db;
    }

    private LiteDatabase CreateDb()
    {
        // LiteDB's shared connection mode opens the file for each operation and releases it
        // afterwards, so other processes can use it too.
        var db = new LiteDatabase($"FileName=./{databaseName};connection=shared");
        _logger.LogWarning("Connection to local LiteDB: " + databaseName);
        return db;
    }

    private string GetLanguage(LiteDatabase db)
    {
        // Only one language record exists, keyed "LanguageInfo", as SetLanguage writes it.
        var langInfo = db.GetCollection<ContainerInfoExtension>(nameof(LanguageInfo)).Find(x => x.PartitionKey == "LanguageInfo").FirstOrDefault();

        if (langInfo == null)
        {
            // SetLanguage is not awaited. This code runs while ExecuteDbOperationAsync holds
            // _dbLock, so the default record is written only after the lock is released. Either
            // way, the caller gets "en" at once.
            SetLanguage(DEFAULT_LANGUAGE);
            return DEFAULT_LANGUAGE;
        }

        return langInfo.Value.ToString();
    }

    /// <summary>
    /// This interface unifies access to liteDb trying to avoid concurrency issue
    /// </summary>
    /// <param name="operation">callback to make the call to db</param>
    /// <param name="isRecovery">true: call performed by recovery procedure</param>
    public async Task<T?> ExecuteDbOperationAsync<T>(Func<LiteDatabase, T?> operation, bool isRecovery = false)
    {
        // A paused service returns default without taking the lock: null for reference results and
        // false for bool, so the list getters can return null.
        if (!isRecovery && pauseForRecovery)
        {
            _logger.LogWarning("Operation in db skipped for recovery");
            return default(T);
        }

        try
        {
            await _dbLock.WaitAsync();

            LiteDatabase? db = null;
            try
            {
                // If opening fails, the error is only logged and the operation receives null; it
                // then fails when it touches the database, and that exception takes the rethrow
                // path below.
                db = await GetDbAsync();
            }
            catch (Exception ex)
            {
                _logger.LogError($"Fail to get db instance: {ex.StackTrace}");
            }

            try
            {
                return operation(db!);
            }
            catch (LiteException e)
            {
                // LiteDB errors are logged and turned into a default result, so callers cannot
                // tell them apart from a skipped read.
                _logger.LogError(e, "Fail to execute operation on db");
                return default;
            }
            catch (Exception exception)
            {
                // Any other exception is logged and passed on to the caller.
                _logger.LogError(exception, "Fail to execute operation on db");
                throw exception;
            }

        }
        finally
        {
            // Runs on every path after the lock was taken, including rethrown exceptions; the
            // pause check returns before the try, so it never reaches this release.
            _dbLock.Release();
        }


    }

    public static string FormatHubId(string hubId)
    {
        string pattern = "\\-";

        // Removes every hyphen and upper-cases the rest: "ab-cd-ef" becomes "ABCDEF".
        // DeleteConfigurationAndStatus uses this to build its key prefix.
        return Regex.Replace(hubId, pattern, "").ToUpper();
    }

    public static string PartitionKeyFromHubId(string partitionKey)
    {
        // Only the part before the first ':' is used.
        var p1 = partitionKey.Split(':')[0];
        // Integer division already floors the pair count, so an odd trailing character is dropped:
        // "ABCDE" gives pairs "AB" and "CD".
        var pairs = Enumerable.Range(0, (int)Math.Floor((double)(p1.Length / 2))).Select(i => p1.Substring(i * 2, 2));
        // Example: "ABCDEF:12" becomes "ab-cd-ef", the reverse of FormatHubId for even-length ids.
        return string.Join("-", pairs).ToLower();
    }



    /// <summary>
    /// Stores a raw JSON string with the identifier as Key, PartitionKey and RowKey, so each hub
    /// has one record and a new call replaces it. The method returns void, so the write can finish
    /// after the call returns and callers cannot wait for it. isRecovery lets the recovery
    /// procedure write while other calls are paused.
    /// </summary>
    public async void Set(string item, string hubidentifier, bool isRecovery = false)
    {
        await ExecuteDbOperationAsync(db =>
        {
            var collection = db.GetCollection<ContainerInfoExtension>(nameof(GWHub), BsonAutoId.ObjectId);
            var jsonString = item;

            var containerInfo = new ContainerInfoExtension { Key = hubidentifier, PartitionKey = hubidentifier, RowKey = hubidentifier, Value = jsonString };
            collection.Upsert(containerInfo);

            return true;
        }, isRecovery);
    }

    public async Task<bool> SetLanguage(string lang)
    {
        var result = await ExecuteDbOperationAsync(db =>
        {
            var collection = db.GetCollection<ContainerInfoExtension>(nameof(LanguageInfo), BsonAutoId.ObjectId);

            var containerInfo = new ContainerInfoExtension { Key = nameof(LanguageInfo), PartitionKey = nameof(LanguageInfo), RowKey = nameof(LanguageInfo), Value = lang };
            collection.Upsert(containerInfo);

            return true;
        });


        // True after the upsert, or false when the call was skipped for recovery or LiteDB failed.
        return result;
    }

    public async void AddBackup(string item, string hubidentifier, string timestamp)
    {
        await ExecuteDbOperationAsync(db =>
        {
            var collection = db.GetCollection<ContainerInfoExtension>(nameof(GWHubBackup), BsonAutoId.ObjectId);
            var jsonString = item;

            // Each timestamp produces its own record keyed "hubidentifier.timestamp"; a repeated
            // timestamp overwrites that backup.
            var containerInfo = new ContainerInfoExtension { Key = hubidentifier + "." + timestamp, PartitionKey = hubidentifier, RowKey = hubidentifier + "." + timestamp, Value = jsonString };
            collection.Upsert(containerInfo);

            return true;
        });
    }

    public async void CleanBackup(string hubidentifier)
    {
        await ExecuteDbOperationAsync(db =>
        {
            var collection = db.GetCollection<ContainerInfoExtension>(nameof(GWHubBackup), BsonAutoId.ObjectId);
            // Keeps the last ten records in the order Find returns them. With 13 backups, Skip(3)
            // keeps records 4 to 13, and the first three are deleted by Key. Ten or fewer backups
            // are left untouched.
            var all = collection.Find(x => x.PartitionKey == hubidentifier).ToList();
            if (all.Count() > 10)
            {
                var remaining = all.Skip(all.Count - 10);
                // Except compares these instances by reference, which matches here because both
                // sequences come from the same list.
                var toDelete = all.Except(remaining);
                foreach (ContainerInfoExtension elem in toDelete)
                {
                    collection.DeleteMany(hubInfo => hubInfo.Key == elem.Key);
                    Console.WriteLine("Deleted " + elem.Key + ")");
                }
            }
            return true;
        });
    }

    public async Task DeleteConfigurationAndStatus(string hubIdentifier, int dbno)
    {
        await ExecuteDbOperationAsync(db =>
        {
            // Any dbno other than 0, 1 or 2 keeps this default and clears the status collections.
            Type t = typeof(ContainerInfoStatus);
            switch (dbno)
            {
                case 0:
                    t = typeof(ContainerInfoTopology);
                    break;
                case 1:
                    t = typeof(ContainerInfoStatus);
                    break;
                case 2:
                    t = typeof(ContainerInfoWarmup);
                    break;
                default:
                    break;

            }

            // Each enum member name is used as a collection name, so the enums below must match
            // the names of the stored types.
            var entityNames = Enum.GetNames(t);
            foreach (var entityName in entityNames)
            {
                var coll = db.GetCollection<ContainerInfoExtension>(entityName, BsonAutoId.ObjectId);
                // Deletes records whose PartitionKey starts with the normalized hub id; for
                // example, "ab-cd-ef" removes partitions beginning with "ABCDEF".
                coll.DeleteMany(x => x.PartitionKey.StartsWith(StatusLiteDBService.FormatHubId(hubIdentifier)));
            }

            return true;
        });
    }


    public async Task DeleteSavedHubConfiguration(string hubIdentifier)
    {
        await ExecuteDbOperationAsync(db =>
        {
            var coll = db.GetCollection<ContainerInfoExtension>("GWHub", BsonAutoId.ObjectId);
            // Unlike DeleteConfigurationAndStatus, this uses the identifier as given, without
            // FormatHubId.
            coll.DeleteMany(x => x.PartitionKey.StartsWith(hubIdentifier));
            return true;
        });
    }


    public async Task UpsertObjectOnDb<T>(T element)
    {

        await ExecuteDbOperationAsync(db =>
        {
            try
            {
                // Stores T directly, not wrapped, in a collection named after T; a document with
                // the same id is replaced.
                ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);
                collection.Upsert(element);
                return true;
            }
            catch (Exception ex)
            {
                // Logged here and rethrown; a LiteException is then logged again and swallowed by
                // ExecuteDbOperationAsync, so only non-LiteDB failures reach the caller.
                _logger.LogError($"Fail to update db: {ex.Message} - {ex.StackTrace}");
                throw ex;
            }

        });

        return;
    }

    public async Task<Dictionary<string, List<T>>> GetPartitionedElementsBySingleProperty<T>(string propertyKey, object propertyValue, bool areEqual)
    {

        var elements = await ExecuteDbOperationAsync(db =>
        {
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            // areEqual chooses between propertyKey == value and propertyKey != value.
            var whereClause = areEqual == true ? Query.EQ(propertyKey, new BsonValue(propertyValue)) : Query.Not(propertyKey, new BsonValue(propertyValue));

            // Groups results by each item's HubId property, read by reflection. Items whose type
            // has no HubId, or whose HubId is null, are left out. Example: HubIds "A", "A", "B"
            // give key "A" with two items and key "B" with one.
            return collection
            .Find(whereClause)
            .ToList()
               .GroupBy(item => item?.GetType().GetProperty("HubId")?.GetValue(item, null)?.ToString())
               .Where(g => g.Key != null)
               .ToDictionary(g => g.Key, g => g.ToList());
        });

        return elements;

    }

    public async Task<List<T>> GetElementsBySingleProperty<T>(string partitionKey, string propertyKey, object propertyValue, bool areEqual)
    {
        var elements = await ExecuteDbOperationAsync(db =>
        {
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            var subWhereClause = areEqual == true ? Query.EQ(propertyKey, new BsonValue(propertyValue)) : Query.Not(propertyKey, new BsonValue(propertyValue));
            // Limits the property test to one partition by also requiring PartitionKey to equal
            // partitionKey.
            var whereClause = Query.And(Query.EQ("PartitionKey", partitionKey), subWhereClause);

            return collection
            .Find(whereClause)
            .ToList();
        });

        return elements;

    }


    public async Task<List<T>> GetElementsByPartitionKeyAndMultiplePropertyValues<T>(string partitionKey, string propertyKey, IEnumerable<object> propertyValues, bool areEqual)
    {

        var elements = await ExecuteDbOperationAsync(db =>
        {
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            var values = propertyValues.Select(v => new BsonValue(v)).ToArray();

            var partitionQuery = Query.EQ("PartitionKey", partitionKey);


            // Se non ci sono valori, puoi gestire il caso qui, ad esempio restituendo tutti gli elementi
            if (values.Length == 0)
            {
                // With no values, the property filter is dropped and the whole partition is
                // returned.
                return collection.Find(partitionQuery).ToList();
            }


            BsonExpression propertyQuery;


            if (areEqual == true)
            {
                // L'esempio di utilizzo di BsonExpression per verificare se una proprietà è in un insieme di valori
                propertyQuery = Query.In(propertyKey, values);
            }
            else
            {
                // L'esempio di utilizzo di BsonExpression per verificare se una proprietà NON è in un insieme di valori
                var queries = values.Select(v => Query.Not(propertyKey, v)).ToArray();
                // Not-in is built as an AND of inequalities: values 1 and 2 give propertyKey != 1
                // AND propertyKey != 2. A single inequality is used directly.
                propertyQuery = queries.Length == 1
             ? queries[0]
             : Query.And(queries);

            }

            var whereClause = Query.And(partitionQuery, propertyQuery);

            return collection.Find(whereClause).ToList();
        });

        return elements;
    }

    /// <summary>
    /// Applies the same value tests as the partition variant across the whole collection, then
    /// groups the matches by HubId like GetPartitionedElementsBySingleProperty.
    /// </summary>
    public async Task<Dictionary<string, List<T>>> GetPartitionedElementsByMultiplePropertyValues<T>(string propertyKey, IEnumerable<object> propertyValues, bool areEqual)
    {

        var elements = await ExecuteDbOperationAsync(db =>
        {
            // Prendi la collezione dal database
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            var values = propertyValues.Select(v => new BsonValue(v)).ToArray();

            var results = collection.Find(Query.All("_id", Query.Ascending));


            BsonExpression whereCondition = null;

            // Inequality tests for the not-in branch, one per value.
            var q = propertyValues.Select((val) => Query.Not(propertyKey, new BsonValue(val))).ToArray();


            // Costruisci l'espressione "WHERE" per LiteDB
            if (areEqual == true)
            {
                // L'esempio di utilizzo di BsonExpression per verificare se una proprietà è in un insieme di valori
                whereCondition = Query.In(propertyKey, values);
            }
            else
            {
                // L'esempio di utilizzo di BsonExpression per verificare se una proprietà NON è in un insieme di valori
                whereCondition = q.Length == 1 ? q[0] : Query.And(q);

            }

            // Filtra gli elementi usando l'espressione creata
            var filteredElements = collection.Find(whereCondition).ToList();

            // Applica la stessa logica di raggruppamento che hai già
            return filteredElements
               .GroupBy(item => item?.GetType().GetProperty("HubId")?.GetValue(item, null)?.ToString())  // Raggruppa per HubId
               .Where(g => g.Key != null)                // Filtra i gruppi validi
               .ToDictionary(g => g.Key, g => g.ToList());   // Converte in dizionario
        });

        return elements;
    }

    public async Task<List<T>> GetElementsByPartitionKey<T>(string partitionKey)
    {

        var elements = await ExecuteDbOperationAsync(db =>
        {
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            var whereClause = Query.EQ("PartitionKey", partitionKey);

            return collection
            .Find(whereClause)
            .ToList();
        });

        return elements;

    }

    public async Task<T> GetElementByPartitionKeyAndRowKey<T>(string partitionKey, string rowKey)
    {

        var elements = await ExecuteDbOperationAsync(db =>
        {
            ILiteCollection<T> collection = db.GetCollection<T>(typeof(T).Name);

            // Returns the first document matching both keys, or default(T) when none exists.
            var whereClause = Query.And(Query.EQ("PartitionKey", partitionKey), Query.EQ("RowKey", rowKey));

            return collection
            .Find(whereClause)
            .FirstOrDefault();
        });

        return elements;

    }

    /// <summary>
    /// Closes the database and clears the field so a later operation reopens the file; a second
    /// call does nothing.
    /// </summary>
    public void Dispose()
    {
        if (_db is null)
        {
            return;
        }

        _logger.LogDebug("Dispose LiteDbService!!!");
        _db.Dispose();
        _db = null;
    }

    /// <summary>
    /// Wrapper document. Key is the LiteDB id ("PartitionKey:RowKey" for ContainerInfo, other forms
    /// for hub, backup and language records). Value holds the serialized object or raw text, and
    /// the two key fields are stored separately so queries can filter on them.
    /// </summary>
    public class ContainerInfoExtension
    {
        [BsonId]
        public string? Key { get; set; }
        public string? Value { get; set; }
        public string? PartitionKey { get; set; }
        public string? RowKey { get; set; }
        public ContainerInfoExtension()
        {
        }
    }

    public static class JsonUtilities
    {
        /// <summary>
        /// Fills obj in place from json instead of creating a new object; the result of Deserialize
        /// is discarded because it is obj itself.
        /// </summary>
        public static void PopulateObject(string json, object obj, System.Text.Json.JsonSerializerOptions? options = null)
        {
            // Builds a new options instance on every call, copying the caller's options when
            // given. System.Text.Json caches type metadata per options instance, and this resolver
            // is bound to one obj.
            options = options == null ? new System.Text.Json.JsonSerializerOptions()
            { TypeInfoResolver = new PopulateTypeInfoResolver(obj, new DefaultJsonTypeInfoResolver()) } :
            new System.Text.Json.JsonSerializerOptions(options)
            { TypeInfoResolver = new PopulateTypeInfoResolver(obj, options.TypeInfoResolver ?? new DefaultJsonTypeInfoResolver()) };
            System.Text.Json.JsonSerializer.Deserialize(json, obj.GetType(), options);
        }

        /// <summary>
        /// Wraps another resolver and changes only the metadata of the root object's type.
        /// </summary>
        internal class PopulateTypeInfoResolver : IJsonTypeInfoResolver
        {
            private readonly IJsonTypeInfoResolver _jsonTypeInfoResolver;
            private readonly object _rootObject;
            private readonly Type _rootObjectType;
            /// <summary>
            /// Set when the first object of the root type is created, so only the outermost one is
            /// obj.
            /// </summary>
            private bool _isRootResolved;

            public PopulateTypeInfoResolver(object rootObject, IJsonTypeInfoResolver jsonTypeInfoResolver)
            {
                _rootObject = rootObject;
                _rootObjectType = rootObject.GetType();
                _jsonTypeInfoResolver = jsonTypeInfoResolver;
            }

            public JsonTypeInfo? GetTypeInfo(Type type, System.Text.Json.JsonSerializerOptions options)
            {
                var typeInfo = _jsonTypeInfoResolver.GetTypeInfo(type, options);
                if (typeInfo is not null && type == _rootObjectType)
                {
                    // The first object of the root type the serializer asks for is the existing
                    // obj; any later one of that type, such as a nested value, gets a new instance
                    // from its parameterless constructor.
                    typeInfo.CreateObject = () =>
                    {
                        if (!_isRootResolved)
                        {
                            _isRootResolved = true;
                            return _rootObject;
                        }

                        return Activator.CreateInstance(type);
                    };
                }

                return typeInfo;
            }
        }
    }

    /// <summary>
    /// Member names are the collection names cleared when dbno is 1.
    /// </summary>
    enum ContainerInfoStatus
    {
        DeviceStatus,
        ChannelStatus
    }

    /// <summary>
    /// Collection names cleared when dbno is 0; DeviceInfo must stay first because PurgeTopology
    /// passes its value, 0.
    /// </summary>
    enum ContainerInfoTopology
    {
        DeviceInfo,
        GreenPowerInfo,
        HubInfo,
        SceneInfo,
        TimerInfo,
        ChannelInfo,
        LanguageInfo
    }

    /// <summary>
    /// Collection names cleared when dbno is 2.
    /// </summary>
    enum ContainerInfoWarmup
    {
        DeviceWarmupOperation,
        DeviceWarmupOperationBackup,
    }
}
