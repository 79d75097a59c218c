/*
 * Abstract base for entities addressed by a partition key and a row key. NameOf turns a type into
 * a short lowercase tag, HubIdentifier formats the part of the partition key before the first
 * colon into two-character groups, and equality relies on a hash code computed once and cached.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Common.Configuration;

/// <summary>
/// Informazioni per la synchronizzazione dei dati
/// </summary>
public abstract class ContainerInfo : ICloneable
{
    /// <summary>
    /// Name of the type but without Info suffix
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string NameOf( Type type )
    {
        var singularPartitionKey = type.Name;
        singularPartitionKey = singularPartitionKey.Replace( "Info", string.Empty );
        singularPartitionKey = singularPartitionKey.Replace( "Status", string.Empty );
        singularPartitionKey = singularPartitionKey.Replace( "System", string.Empty );
        singularPartitionKey = singularPartitionKey.Replace( "Operation", string.Empty );
        singularPartitionKey = singularPartitionKey.Replace( "Desired", string.Empty );
        // Example: a generic type named "Foo`1" with a String argument becomes "Foo`1-String",
        // then "f1-strng" after lowercasing and removing vowels and the backtick.
        foreach (var k in type.GenericTypeArguments) {
            singularPartitionKey = singularPartitionKey + "-" + k.Name;
        }
        //! senza vocali
        return Regex.Replace( singularPartitionKey.ToLowerInvariant( ), @"[aeiou`]", string.Empty );
    }
    public ContainerInfo( string partitionKey, string rowKey )
    {
        PartitionKey = partitionKey;
        RowKey = rowKey;
    }

    /// <summary>
    /// Valrore da usare come gateway di riferimento nelle richeiste RPC
    /// </summary>
    [JsonIgnore( )]
    public string HubIdentifier
    {
        // Example: partition key "ABCDE:x" gives "abcde", then "ab-cd-e-", which is trimmed to
        // "ab-cd-e".
        get => Regex.Replace(PartitionKey.Split(':').First( )
                                    .ToLower( ), @"(\w{2})", "$1-" ).TrimEnd( '-' );
    }

    public string PartitionKey { get; }
    public string RowKey { get; protected set; }


    public object Clone( ) => MemberwiseClone( );

    public override int GetHashCode( )
        => _hashCode ??= (JsonSerializer.Serialize( this, GetType( ) ).GetHashCode( ))
                         ^ (PartitionKey + "." + RowKey).GetHashCode( );

    /// <summary>
    /// Two objects are equal when their hash codes match, and a null argument yields false.
    /// </summary>
    public override bool Equals( object? obj )
        => GetHashCode( ) == obj?.GetHashCode( );

    public override string ToString( )
        => $"Entity: {PartitionKey} > {RowKey}";

    private int? _hashCode = null;
}
