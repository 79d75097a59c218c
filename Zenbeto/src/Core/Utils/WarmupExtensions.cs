/*
 * Converts a warmup operation's Info into type T by writing it as JSON and reading it back with
 * default options plus ObjectConverter, building the options anew on each call.
 */
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Json;
using System.Text.Json;

namespace Zenbeto.Core.Utils
{

	public static class WarmupExtensions
	{
		public static T As<T>(this DeviceWarmupOperation deviceWarmupOperation)
		{
			JsonSerializerOptions _jsonDtoOptions = new JsonSerializerOptions(JsonSerializerOptions.Default);
			_jsonDtoOptions.Converters.Add(new ObjectConverter());
			return JsonSerializer.Deserialize<T>(deviceWarmupOperation.Info.ToJsonString(), _jsonDtoOptions);
		}
	}


}
