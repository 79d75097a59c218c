/*
 * Wraps one Redis logical database for two jobs: expiring named locks stored under keys of the
 * form "Lock:{key}", and a short-lived per-hub timestamp of the last configuration read. Every
 * public method first awaits OpenConnection, which lazily builds a connection multiplexer held in
 * a static field, so all instances share one connection whatever their container lifetime. Lock,
 * Renew, Release and Query default the lock value to the key itself, so callers that omit it all
 * act as the same owner.
 */
using Zenbeto.Common.Interfaces.Provided;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

using StackExchange.Redis;

using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

using static Zenbeto.Common.Utils.StringExtensions;
using Zenbeto.Common.Attributes;
using Zenbeto.Common.Utils;
using Zenbeto.Core.Models.Poco;

namespace Zenbeto.Common.Services
{
  /// <summary>
  /// AddCoreServices's scan registers this as itself and as ICacheOperation with Scrutor's default
  /// transient lifetime, so the static connection is what carries over between instances.
  /// </summary>
  [AutoWire]
    public class CacheOperation : ICacheOperation
    {
       
        private readonly ILogger<CacheOperation> _logger;
        public const int REDIS_TMR_DATABASE = 4;
        private const string LastReadConfiguration = "LastReadConfiguration";

        private readonly ApplicationConfiguration _configuration;

        /// <summary>
        /// Null until the first OpenConnection, and replaced only when the current multiplexer
        /// reports that it is not connected.
        /// </summary>
        private static ConnectionMultiplexer? _connectionMultiplexer;

        /// <summary>
        /// A count of one makes this an async mutex shared by all instances, so at most one
        /// reconnect runs at a time.
        /// </summary>
        private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1);

        public CacheOperation(IConfiguration configuration, ILogger<CacheOperation> logger)
        {
            _logger = logger;
            _configuration = configuration.ApplicationConfiguration();
        }

        public async Task OpenConnection()
        {
            // Lock-free fast path for the usual case of a live connection.
            if (_connectionMultiplexer?.IsConnected == true)
            {
                return;
            }

            try
            {
                await SemaphoreSlim.WaitAsync();

                // Checked again after the wait because another caller may have connected while
                // this one was queued; without it each waiter would open its own multiplexer.
                if (_connectionMultiplexer?.IsConnected == true)
                {
                    return;
                }

                // The old multiplexer is disposed only after the new one is stored, so the field
                // never goes null during a reconnect. If ConnectAsync throws, the field keeps the
                // old value and the exception reaches the caller after the semaphore is released.
                var previousConnection = _connectionMultiplexer;
                _connectionMultiplexer = await ConnectionMultiplexer.ConnectAsync(_configuration.ConnectionStrings.Redis);
                previousConnection?.Dispose();
            }
            finally
            {
                SemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Takes the lock when it is free; when Lock fails because the key exists, Renew raises its
        /// TTL to at least timeout seconds whatever value it holds.
        /// </summary>
        public async Task Force(string lockName, int timeout)
        {
            if (!await Lock(lockName, null, timeout))
            {
                await Renew(lockName, null, timeout);
            }
        }

  

        public async Task UpdateLastReadConfiguration(string hubIdentifier)
        {
            await OpenConnection();
            // Stores the UTC time in the universal sortable pattern, ending in Z, with a
            // five-second expiry, so the marker vanishes five seconds after the last update.
            await _connectionMultiplexer
                  .GetDatabase(REDIS_TMR_DATABASE).StringSetAsync($"{hubIdentifier.FormatHubId()}:{LastReadConfiguration}",
                                                                  DateTime.UtcNow.ToString(DateTimeFormatInfo.InvariantInfo.UniversalSortableDateTimePattern),
                                                                  TimeSpan.FromSeconds(5)
                                                                 );
        }

        public async Task<DateTime?> GetLastReadConfiguration(string hubIdentifier)
        {
            await OpenConnection();

            var result = await _connectionMultiplexer
                               .GetDatabase(REDIS_TMR_DATABASE)
                               .StringGetAsync($"{hubIdentifier.FormatHubId()}:{LastReadConfiguration}");

            // A missing key gives a null string and so null. Because the stored text ends in Z,
            // DateTime.TryParse returns it converted to the machine's local time with Kind Local.
            return DateTime.TryParse(result, out var date) ? date : null;
        }
        public async Task<bool?> GetSet(string key, bool value, int timeout)
        {
            await OpenConnection();
            var database = _connectionMultiplexer.GetDatabase(REDIS_TMR_DATABASE);

            // GETSET swaps in "True" or "False" atomically and returns the previous value; the
            // expiry is then set by a second command as an absolute time timeout seconds ahead.
            var last = await database.StringGetSetAsync($"Lock:{key}", $"{value}");
            await database.StringGetSetExpiryAsync($"Lock:{key}", DateTime.UtcNow.AddSeconds(timeout));

            // Null means the key did not exist; text that is not a boolean reads as false.
            // Example: a first call with true returns null, and the next call returns true.
            return !last.HasValue ? null : bool.TryParse(last.ToString(), out var lastValue) && lastValue;
        }

        public async Task<bool> Lock(string key, string? value = null, int timeout = 10)
        {
            value = value ?? key;

            await OpenConnection();

            // LockTakeAsync sets the key only when it is absent, so false means the lock is
            // already held; the key expires after timeout seconds unless renewed.
            return await _connectionMultiplexer
                  .GetDatabase(REDIS_TMR_DATABASE).LockTakeAsync($"Lock:{key}", value, TimeSpan.FromSeconds(timeout));
        }


        public async Task<bool> Renew(string key, string? value = null, int timeout = 10)
        {
            value = value ?? key;
            await OpenConnection();
            var database = _connectionMultiplexer.GetDatabase(REDIS_TMR_DATABASE);

            // Returns false without touching anything when there is no lock key, so Renew never
            // creates a lock.
            if (!await database.KeyExistsAsync($"Lock:{key}"))
            {
                return false;
            }

            //lua script for setting the expiry if it is below the timeout

            var script =
              @"local ttl = redis.call('TTL', ARGV[1]);local ttl1 = tonumber(ARGV[2]);  if (ttl < ttl1 ) then  redis.call('EXPIRE', ARGV[1], ttl1); end;  return ttl;";


            // The script gets the key and timeout as arguments, reads the TTL and raises it to
            // timeout when lower, never shortening it. Example with timeout 10: TTL 3 becomes 10,
            // TTL 25 stays, and a key without expiry reports -1 and gets 10. It returns the TTL
            // read before any change.
            var result = database.ScriptEvaluate(script, null, new RedisValue[] {$"Lock:{key}", timeout});

            if (result.IsNull)
            {
                throw new Exception($"Lock:{key} TTL NOT SET");
            }

            return true;
        }

        public async Task<bool> Release(string key, string? value = null)
        {
            value = value ?? key;
            await OpenConnection();

            // LockReleaseAsync deletes the key only when its stored value equals value, returning
            // false otherwise, so a release with a different value leaves the lock in place.
            return await _connectionMultiplexer
                  .GetDatabase(REDIS_TMR_DATABASE).LockReleaseAsync($"Lock:{key}", value);
        }

        public async Task<System.ValueTuple<bool, string?>> Query(string key)
        {
            await OpenConnection();
            var result = await _connectionMultiplexer
              .GetDatabase(REDIS_TMR_DATABASE).LockQueryAsync($"Lock:{key}");

            return (result.HasValue, result.ToString());
        }
    }
}
