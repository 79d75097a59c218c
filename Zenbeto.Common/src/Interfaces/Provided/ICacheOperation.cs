namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Named locks and the last-read-configuration time kept in the cache.
/// </summary>
public interface ICacheOperation
{
    Task OpenConnection();
    Task Force(string lockName, int timeout);
    Task UpdateLastReadConfiguration(string hubIdentifier);
    Task<DateTime?> GetLastReadConfiguration(string hubIdentifier);
    Task<bool?> GetSet(string key, bool value, int timeout);
    /// <summary>
    /// Lock and Renew default to a timeout of 10 and a null value. Release accepts the same
    /// optional value.
    /// </summary>
    Task<bool> Lock(string key, string? value = null, int timeout = 10);
    Task<bool> Renew(string key, string? value = null, int timeout = 10);
    Task<bool> Release(string key, string? value = null);
    Task<ValueTuple<bool, string?>> Query(string key);
}
