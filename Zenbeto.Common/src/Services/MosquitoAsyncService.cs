/*
 * Turns a broker call into a topic string and passes it, with the payload, to the injected sender
 * service. Dots in the function name become topic levels, the rid and the optional subsystem are
 * appended as "&" fields, and qos1 adds "-1" to the first level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenbeto.Common.Interfaces.Provided;
using Microsoft.Extensions.Logging;
using Zenbeto.Common.Attributes;

namespace Zenbeto.Common.Services
{
    [AutoWireSingleton]
    public class MosquitoAsyncService : BrokerAsyncService
    {
        private readonly ILogger<MosquitoAsyncService> _logger;
        private readonly IBrokerSenderService _mosquitoSenderService;

        public MosquitoAsyncService(ILogger<MosquitoAsyncService> logger, IBrokerSenderService mosquitoSenderService)
        {
            _logger = logger;
            _mosquitoSenderService = mosquitoSenderService;
        }

        protected override async Task LowCallAsync(
          string? subSystem,
          int rid,
          string hub,
          string funcName,
          IEnumerable<byte> payload,
          bool qos1)
        {
            var mqttPaths = funcName.Split('.');

            if (mqttPaths.Length > 1)
            {
                funcName = string.Join("/", mqttPaths);
            }

            // Example: hub "H1", funcName "dev.reset", rid 7, subsystem "x" and qos1 false give
            // "{MINIGW_KEY}/H1/dev/reset&rid=7&s=x"; with qos1 true the first level becomes
            // "{MINIGW_KEY}-1".
            string topic = $"{MINIGW_KEY}/{hub}/{funcName}&rid={rid}";
            if (qos1)
            {
                topic = $"{MINIGW_KEY}-1/{hub}/{funcName}&rid={rid}";
            }

            if (!string.IsNullOrWhiteSpace(subSystem))
            {
                topic = topic + $"&s={subSystem}";
            }

            // Every message goes out with an empty header dictionary.
            await _mosquitoSenderService.SendAsync(subSystem, topic, new Dictionary<string, object>(), payload);
        }
    }
}
