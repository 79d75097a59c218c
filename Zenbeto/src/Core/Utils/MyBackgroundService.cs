/*
 * Base for hosted services that decides whether to run MyExecuteAsync by looking up ServiceName in
 * a semicolon-separated list. The list comes from the Debugging setting or, when that is absent,
 * from the Assets entry named by the ASSETS_KEY environment variable.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenbeto.Core.Models.Poco;
using Zenbeto.Common.Utils;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Zenbeto.Core.Utils;

public abstract class MyBackgroundService : BackgroundService
{
    private readonly string[] _services;

    protected abstract string ServiceName { get; }

    protected abstract Task MyExecuteAsync(CancellationToken stoppingToken);

    protected MyBackgroundService(IConfiguration? configuration)
    {
        _services = configuration.ApplicationConfiguration().Debugging?.Split(';');
        // A null Debugging value makes this condition true, so the Assets fallback is tried.
        if (!_services?.Any() ?? true)
        {
            var key_assets = Environment.GetEnvironmentVariable("ASSETS_KEY");
            if (key_assets != null)
            {
                _services = configuration.GetSection("Assets")?.GetSection(key_assets)?.Value?.ToString()?.Split(';');
            }
        }
    }
    
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // A null list gives null ?? false, which is false, so the service runs. Only a list that
        // was found and lacks ServiceName stops it.
        if (!_services?.Contains(ServiceName) ?? false)
        {
            return;
        }
        
        await MyExecuteAsync(stoppingToken);
    }
}
