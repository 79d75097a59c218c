using Zenbeto.Core.Models.Poco;
using Microsoft.Extensions.Configuration;

namespace Zenbeto.Common.Utils;

/// <summary>
/// A class that wraps up all the possible configuration keys for the
/// functioning of the application
/// </summary>
public static class ApplicationConfigurationExtension
{
    /// <summary>
    /// An extension which extracts all the possible application
    /// configuration values, and then returns that object with those
    /// values populated.
    /// </summary>
    /// <param name="configuration">the configuration to bind to the configuration class</param>
    /// <returns>the configuration</returns>
    public static ApplicationConfiguration ApplicationConfiguration(this IConfiguration configuration)
    {
        // Bind fills only the keys that are present. Absent sections leave nested objects such as
        // ConnectionStrings, Assets or Swagger null, so callers must check them.
        var appConfig = new ApplicationConfiguration();

        configuration.Bind(appConfig);

        return appConfig;
    }
}
