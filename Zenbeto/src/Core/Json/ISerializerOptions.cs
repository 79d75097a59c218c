using System.Text.Json;

namespace Zenbeto.Common.Json
{
    /// <summary>
    /// The option sets the status stores use (see SerializerOptions).
    /// </summary>
    public interface ISerializerOptions
    {
        JsonSerializerOptions WriteOptionsForRedis();
        JsonSerializerOptions ReadOptionsForRedis();
    }
}
