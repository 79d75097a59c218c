/*
 * Guards Swagger paths with HTTP Basic authentication when a Swagger username and password are
 * both configured, and passes every other request straight to the next middleware. Requests whose
 * host contains "localhost" and whose remote address is a loopback address skip the check.
 */
using Zenbeto.Common.Utils;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Zenbeto.Core.Utils
{


	public class SwaggerAuthMiddleware
	{
		private readonly RequestDelegate _next;

		public IConfiguration _configuration { get; }

		public SwaggerAuthMiddleware(RequestDelegate next, IConfiguration configuration)
		{
			_next = next;
			_configuration = configuration;
		}

		public async Task Invoke(HttpContext context)
		{
			var appConfig = _configuration.ApplicationConfiguration();
			// On local machine don't require auth
			var remoteIp = context.Connection.RemoteIpAddress;
			// Both conditions must hold, so a "localhost" host header arriving from a non-loopback
			// address still needs credentials.
			bool isLocal = context.Request.Host.ToString().Contains("localhost") && remoteIp != null && IPAddress.IsLoopback(remoteIp);
			// If either credential is blank, Swagger stays open; the path test is a substring
			// match, so any path containing "/swagger" is covered.
			if (!isLocal && context.Request.Path.ToString().Contains("/swagger") && !string.IsNullOrWhiteSpace(appConfig.Swagger?.Username) && !string.IsNullOrWhiteSpace(appConfig.Swagger?.Password))
			{
				string authHeader = context.Request.Headers["Authorization"];
				if (authHeader != null && authHeader.StartsWith("Basic "))
				{
					// Get the encoded username and password
					var encodedUsernamePassword = AuthenticationHeaderValue.Parse(authHeader).Parameter;

					// Decode from Base64 to string
					var decodedUsernamePassword = Convert.FromBase64String(encodedUsernamePassword);

					// Split into username and password
					var username = Encoding.UTF8.GetString(decodedUsernamePassword).Split(':')[0];
					var password = Encoding.UTF8.GetString(decodedUsernamePassword).Split(':')[1];

					// Check if login is correct
					if (username.Equals(appConfig.Swagger.Username) && password.Equals(appConfig.Swagger.Password))
					{
						await _next.Invoke(context);
						return;
					}
				}
				// Return 401 if not
				context.Response.Headers["WWW-Authenticate"] = "Basic";
				// The pipeline is not continued here, so the response carries only the challenge
				// header and the 401 status.
				context.Response.StatusCode = 401;
			}
			else
			{
				// prosegue la pipeline
				await _next.Invoke(context);
			}

		}
	}


}
