/*
 * Stores an action request for a hub: an action, an error action, and conversation and correlation
 * GUIDs, with short JSON names. The hub constructors build the keys through the static helpers and
 * pass them to the ContainerInfo base. Deserialization uses the JsonConstructor overload with the
 * stored keys unchanged.
 */
using Zenbeto.Common.Configuration;
using Zenbeto.Common.Utils;
using Zenbeto.HappyHome20.ObjModel;
using System;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Action = Zenbeto.HappyHome20.ObjModel.Action;

namespace Zenbeto.Core.Configuration
{
    public class ActionOperation : ContainerInfo
    {
        public ActionOperation(string hubIdentifier, int requestId)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(requestId))
        { }

        public ActionOperation(string hubIdentifier, Guid requestId)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(requestId.ToInt()))
        { }

        [JsonConstructor]
        public ActionOperation(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        [JsonPropertyName("a")]
        public Action Action { get; set; }

        [JsonPropertyName("e")]
        public Action Error { get; set; }

        [JsonPropertyName("cid")]
        public Guid ConversationId { get; init; }

        [JsonPropertyName("cod")]
        public Guid CorrelationId { get; init; }

        public static string GetPartitionKey(string hubIdentifier)
        {
            // Strips hyphens and uppercases, so "ab-cd" becomes "ABCD:" plus the NameOf suffix; a
            // null hubIdentifier makes Regex.Replace throw.
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(ActionOperation))}";
        }

        public static string GetRowKey(int correlationId)
        {
            return correlationId.ToString();
        }

        public static string GetRowKey(string correlationId)
        {
            return correlationId;
        }
    }
}
