/*
 * Get-only properties expose lookup collections, but the List, IDictionary and Dictionary contents
 * themselves remain mutable to callers.
 */
using Zenbeto.Core.Models.Poco;
using System.Collections.Generic;

namespace Zenbeto.Core.Interfaces.Provided
{
    public interface IObjectModelService
    {
        List<CommandActuationInfo> CommandActuationInfos { get; }
        IDictionary<string, object> Defaults { get; }
        Dictionary<string, byte> AttributeTypes { get; }
        IList<string> ClientAttributes { get; }
    }
}
