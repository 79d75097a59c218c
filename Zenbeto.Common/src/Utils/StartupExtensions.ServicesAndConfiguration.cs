/*
 * Host and container setup helpers. AddCoreServices sets process-wide Newtonsoft defaults and
 * registers every class carrying this library's auto-wire attributes in the application's
 * dependencies; StartupGWDriverServices does the same for a driver assembly loaded from disk and
 * adds a shared MQTT client. ConfigureConfiguration layers JSON files and environment variables
 * and sets up console logging, and AddSecurity defines the JWT bearer schemes and the
 * authorization policies that use them.
 */
using Zenbeto.Core.Models.Poco;

using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Scrutor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;

using Zenbeto.Common.Attributes;
using Microsoft.AspNetCore.Authorization;
using Zenbeto.Common.Interfaces.Provided;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenbeto.Common.Utils
{
    public static partial class StartupExtensions
    {
        public static IServiceCollection AddCoreServices(this IServiceCollection services)
        {
            // Replaces JsonConvert.DefaultSettings for the whole process, so every JsonConvert
            // call without its own settings reads integers through JsonInt32Converter and handles
            // enums by name.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings {Converters = {new JsonInt32Converter(), new Newtonsoft.Json.Converters.StringEnumConverter()}};

            // Scrutor walks the application's dependency assemblies and registers each class
            // marked AutoWireAttribute as itself and as each interface it implements, with the
            // default transient lifetime. Append keeps earlier registrations, so when a service
            // has several, resolving a single one returns the last added.
            return services
              .Scan
              (
                  (scan) =>
                  {
                      scan.FromApplicationDependencies()
                            .AddClasses
                            (
                              f =>
                              {
                                  f.WithAttribute<AutoWireAttribute>();
                              }
                            )
                            .UsingRegistrationStrategy(RegistrationStrategy.Append)
                            .AsSelfWithInterfaces();
                  }
              ).Scan
              (
                  (scan) =>
                  {
                      // Same scan for AutoWireSingletonAttribute, except that each class gets one
                      // instance for the life of the container.
                      scan.FromApplicationDependencies()
                            .AddClasses
                            (
                              f =>
                              {
                                  f.WithAttribute<AutoWireSingletonAttribute>();
                              }
                            )
                            .UsingRegistrationStrategy(RegistrationStrategy.Append)
                            .AsSelfWithInterfaces()
                            .WithSingletonLifetime();
                  }
              );
        }


        public static IServiceCollection StartupGWDriverServices(this IServiceCollection services)
        {
            try
            {
                // The MQTT client is added before the assembly load, so it remains registered even
                // if the load fails. It connects to ConnectionStrings:Broker, e.g. "mqtt://127.0.0.1:1883".
                services.AddSingleton<MQTTnet.Client.IMqttClient>((s) =>
                {
                    // This factory runs on first resolution and blocks on ConnectAsync, so an
                    // unreachable broker makes that resolution fail, not startup.
                    var client = new MQTTnet.MqttFactory().CreateMqttClient();
                    var broker = new Uri(s.GetRequiredService<IConfiguration>().ApplicationConfiguration().ConnectionStrings.Broker);
                    client.ConnectAsync(new MQTTnet.Client.MqttClientOptionsBuilder()
                        .WithTcpServer(broker.Host, broker.Port > 0 ? broker.Port : null).Build()).GetAwaiter().GetResult();
                    return client;
                });

                string currentDir = Directory.GetCurrentDirectory();

                // The path is built from the process's current directory, not the content root, so
                // the working directory at launch decides which file is loaded.
                var main = System.Reflection.Assembly.LoadFrom(currentDir + Path.DirectorySeparatorChar + "GW_Driver.exe");

                return services
              .Scan
              (
                  (scan) =>
                  {
                      // The driver scans cover the loaded assembly and the assemblies it
                      // references, using the driver's own two attributes with the same lifetimes
                      // and Append strategy as AddCoreServices.
                      scan.FromAssemblyDependencies(main)
                            .AddClasses
                            (
                              f =>
                              {
                                  f.WithAttribute<GW_Common.Attributes.GWDriverAutoWireAttribute>();
                              }
                            )
                            .UsingRegistrationStrategy(RegistrationStrategy.Append)
                            .AsSelfWithInterfaces();
                  }
              ).Scan
              (
                  (scan) =>
                  {
                      scan.FromAssemblyDependencies(main)
                            .AddClasses
                            (
                              f =>
                              {
                                  f.WithAttribute<GW_Common.Attributes.GWDriverAutoWireSingletonAttribute>();
                              }
                            )
                            .UsingRegistrationStrategy(RegistrationStrategy.Append)
                            .AsSelfWithInterfaces()
                            .WithSingletonLifetime();
                  }
              );
            }
            catch (Exception ex)
            {
                // A failure to find, load or scan the driver is printed and swallowed; the
                // returned collection still holds the MQTT client registration.
                Console.WriteLine(string.Format("AddCoreServices error: {0} ", ex));

                return services;
            }
        }

        public static IHostBuilder ConfigureConfiguration(this IHostBuilder hostBuilder)
        {
            return hostBuilder
              .ConfigureAppConfiguration
              (
                (hostingContext, config) =>
                {
                    // Later sources override earlier ones key by key, so the order runs from the
                    // broadest shared file up to environment variables, which win over every file.
                    var configuration = config;
                    var env = hostingContext.HostingEnvironment;
                    var dir = env.ContentRootPath;
                    // Relative names resolve against the configuration builder's base path, and
                    // the "../Settings" paths point at a folder beside the content root. Every
                    // file except appsettings.json is optional, and a missing appsettings.json
                    // stops the host from building.
                    configuration.AddJsonFile("appsettings.shared.json", true);
                    configuration.AddJsonFile(dir + "/../Settings/appsettings.shared.json", true);
                    configuration.AddJsonFile("appsettings.json", false);
                    // Example: in environment Production this adds
                    // appsettings.shared.Production.json from both locations before
                    // appsettings.Production.json.
                    configuration.AddJsonFile("appsettings.shared." + hostingContext.HostingEnvironment.EnvironmentName + ".json", true);
                    configuration.AddJsonFile(dir + "/../Settings/appsettings.shared." + hostingContext.HostingEnvironment.EnvironmentName + ".json", true);
                    configuration.AddJsonFile("appsettings." + hostingContext.HostingEnvironment.EnvironmentName + ".json", true);
                    configuration.AddEnvironmentVariables();
                }
              )
              .ConfigureLogging
              (
                (hostingContext, logging) =>
                {
                    // Removes the default providers so only the console logger below writes, and
                    // Microsoft.AspNetCore categories are silenced entirely.
                    logging.ClearProviders();
                    logging.AddFilter("Microsoft.AspNetCore", LogLevel.None);
                    logging.AddSimpleConsole
                    (
                      options =>
                      {
                          options.IncludeScopes = true;
                          options.SingleLine = true;
                          // hh prints the hour on a 12-hour clock, with no AM or PM marker.
                          options.TimestampFormat = "hh:mm:ss ";
                          options.ColorBehavior = Microsoft.Extensions.Logging.Console.LoggerColorBehavior.Enabled;
                      }
                    );
                }
              );
        }
        public static IServiceCollection AddSecurity(this IServiceCollection services, IConfiguration configuration)
        {
            ApplicationConfiguration config = configuration.ApplicationConfiguration();
            // Add WSO2 security

            services.AddTransient<IClaimsTransformation, AADB2CClaimsTransformation>();
            // Configures the options of the default "Bearer" scheme through the options system, so
            // ISecurityService can be injected. The options are built on first use, and the
            // signing key is fetched then by blocking on its task. Tokens must be signed by that
            // key and carry audience "user" or "system"; the issuer is not checked.
            services.AddOptions<JwtBearerOptions>("Bearer")
              .Configure<ISecurityService>
              (
                (options, tokenGenerationService) =>
                {

                    var key = tokenGenerationService.GetIssuerSigningKeyAsync().GetAwaiter().GetResult();
                    options.RequireHttpsMetadata = false;
                    options.SaveToken = true;
                    options.TokenValidationParameters = new TokenValidationParameters
                    {
                        ValidateIssuerSigningKey = true,
                        ValidateIssuer = false,
                        ValidateAudience = true,
                        ValidAudiences = new List<string>() { "user", "system" },
                        IssuerSigningKey = key,
                        RoleClaimType = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role",
                        NameClaimType = ClaimTypes.NameIdentifier
                    };
                }
              );

            // The parameterless AddJwtBearer adds the "Bearer" scheme configured above, which is
            // also the default. "E1" loads keys and issuer from the configured base URL plus the
            // discovery path, and checks the issuer but not the audience.
            AuthenticationBuilder authentication =
              services.AddAuthentication("Bearer")
                .AddJwtBearer()
                .AddJwtBearer
                (
                  "E1",
                  options =>
                  {
                      options.Authority = config.ConnectionStrings.WSO2BaseUrl + "/oauth2/oidcdiscovery/";
                      options.TokenValidationParameters = new TokenValidationParameters
                      {
                          ValidateIssuer = true,
                          ValidateAudience = false,
                          NameClaimType = ClaimTypes.Email
                      };
                  }
                );



            var webKeysList = configuration.GetSection("AADB2C");
            var externalProviders = new List<string>() { "E1" };
            // Each child of that section becomes one more scheme, named by its key, with the
            // child's value as authority and the same checks as E1. Its name also joins the list
            // used by the third policy; for example, a child with key P1 adds scheme P1.
            foreach (var keyValuePair in webKeysList.GetChildren().AsEnumerable())
            {
                externalProviders.Add(keyValuePair.Key);
                authentication.AddJwtBearer
                (
                  keyValuePair.Key,
                  options =>
                  {
                      options.Authority = keyValuePair.Value;
                      options.TokenValidationParameters = new TokenValidationParameters
                      {
                          ValidateIssuer = true,
                          ValidateAudience = false,
                          NameClaimType = ClaimTypes.Email
                      };
                  }
                );
            }

            services.AddAuthorization
            (
              options =>
              {
                  // With no scheme named, the default policy authenticates through the "Bearer"
                  // default scheme only, so tokens from the external schemes count only where the
                  // third policy applies.
                  options.DefaultPolicy = new AuthorizationPolicyBuilder()
                    .RequireAuthenticatedUser()
                    .Build();

                  options.AddPolicy
                  (
                    "Internal",
                    options1 =>
                    {
                        // Needs an aud claim equal to "user"; the next policy needs "system",
                        // matching the two audiences the Bearer scheme accepts.
                        options1.RequireAuthenticatedUser()
                          .RequireClaim("aud", new[] { "user" })
                          .Build();
                    }
                  );

                  options.AddPolicy
                  (
                    "System",
                    options1 =>
                    {
                        options1.RequireAuthenticatedUser()
                          .RequireClaim("aud", "system")
                          .Build();
                    }
                  );

                  options.AddPolicy
                  (
                    "WSO2",
                    options1 =>
                    {
                        // Authenticates with E1 and each configured external scheme in place of
                        // the default, so this policy accepts their tokens and not Bearer tokens.
                        options1.RequireAuthenticatedUser()
                          .AddAuthenticationSchemes(externalProviders.ToArray())
                          .Build();
                    }
                  );
              }
            );
            return services;
        }
    }
}
