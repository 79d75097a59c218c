/*
 * Wraps the rest of the request pipeline in a logging scope. The scope carries the identity name
 * and the value of the first "hub" claim, so log entries written downstream during the request
 * include them. Missing values show up as empty text.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Zenbeto.Core.Utils;

public class LoggingMiddleware
{
    private readonly RequestDelegate _next;

    private readonly ILogger _logger;
    
    private const string CLAIM_HUB = "hub";

    public LoggingMiddleware(RequestDelegate next, ILogger<LoggingMiddleware> logger)
    {
        _next = next;
        _logger = logger;
    }

    /// <summary>
    /// Create new logging scope for each request
    /// </summary>
    /// <param name="httpContext"></param>
    /// <returns></returns>
    public async Task InvokeAsync(HttpContext httpContext)
    {
        var hub = httpContext.User.Claims.FirstOrDefault(c => c.Type == CLAIM_HUB)?.Value;
        using (_logger.BeginScope("Utente: " + httpContext.User?.Identity?.Name + "; Hub: " + hub))
        {
            await _next(httpContext);
        }
    }
    
}
