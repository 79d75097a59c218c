/*
 * Claims transformation registered by AddSecurity: for an authenticated primary identity it copies
 * the value of the first "otherMails" claim into an added email claim. The external schemes use
 * the email claim type as their name claim, so Identity.Name then returns that value when the
 * token had no email claim of its own.
 */
using Microsoft.AspNetCore.Authentication;

using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Zenbeto.Common.Utils
{
    public static partial class StartupExtensions
    {
        public class AADB2CClaimsTransformation : IClaimsTransformation
        {
            public async Task<ClaimsPrincipal> TransformAsync(ClaimsPrincipal principal)
            {
              
                ClaimsIdentity? identity = principal.Identity as ClaimsIdentity;

                if (identity != null && identity.IsAuthenticated)
                {
                    var otherMails = principal.Claims.ToList().FirstOrDefault(c => c.Type == "otherMails");
                    
                    if (otherMails != null)
                    {
                        identity.AddClaim(new Claim(ClaimTypes.Email, otherMails.Value));
                    }
                }

                return principal;
            }
        }
    }
}
