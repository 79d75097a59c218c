/*
 * Before each action runs, takes a cache lock named from the caller's "hub" claim plus ":LU", with
 * 1800 as its last argument, then runs the action.
 */
using Zenbeto.Common.Interfaces.Provided;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Zenbeto.Core.Utils
{


	public class UpdateLastUsedActionFilter : Attribute, IAsyncActionFilter
	{
		const string CLAIM_HUB = "hub";

		public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
		{
			// Throws when the user has no "hub" claim.
			string hubId = context.HttpContext.User.Claims.First(c => c.Type == CLAIM_HUB).Value;

			if (context.HttpContext.RequestServices.GetService(typeof(ICacheOperation)) is ICacheOperation cacheOperation)
				await cacheOperation.Lock(hubId + ":LU", null, 1800);
			
			await next();
		}
	}


}
