/*
 * Downloads through WebClient while handling redirects itself: requests go out without keep-alive
 * or automatic redirects, and every response passes through ValidateResponse. ValidateResponse
 * refuses a redirect that changes scheme and follows same-scheme ones hop by hop, with fresh
 * requests built the same way.
 */
using System;
using System.Net;

namespace commComponents
{
    public class WebClientEx : WebClient
    {
        /// <summary>
        /// Milliseconds for each request; 0 keeps the request's own default.
        /// </summary>
        public int Timeout;

        protected override WebRequest GetWebRequest(Uri address)
        {
            // The cast assumes an HTTP or HTTPS address.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(address);
            req.KeepAlive = false;
            if (Timeout != 0)
                req.Timeout = Timeout;
            req.AllowAutoRedirect = false;
            return req;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            return ValidateResponse(request, (HttpWebResponse)base.GetWebResponse(request));
        }

        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            return ValidateResponse(request, (HttpWebResponse)base.GetWebResponse(request, result));
        }

        private WebResponse ValidateResponse(WebRequest request, HttpWebResponse response)
        {
            // Check for redirect status codes (300-399)
            if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400)
            {
                string location = response.Headers["Location"];
                if (!string.IsNullOrEmpty(location))
                {
                    Uri redirected;
                    // A relative Location is taken against the requested address, so it cannot
                    // carry a different scheme.
                    if (Uri.TryCreate(response.ResponseUri, location, out redirected))
                    {
                        Uri original = response.ResponseUri;
                        // An http request redirected to an absolute https Location is blocked
                        // here; a relative Location stays http and is followed.
                        if (!String.Equals(original.Scheme, redirected.Scheme, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new WebException("Scheme change blocked: " + original.Scheme + " → " + redirected.Scheme, null, WebExceptionStatus.ProtocolError, response);
                        }

                        // A same-scheme redirect is followed with a new request to its target. Each
                        // hop lowers the redirect limit by one; past it the setter throws.
                        response.Close();
                        HttpWebRequest next = (HttpWebRequest)GetWebRequest(redirected);
                        // With the default limit of 50, successive hops set 49, 48 and so on; the
                        // fiftieth hop would set 0 and throw.
                        next.MaximumAutomaticRedirections = ((HttpWebRequest)request).MaximumAutomaticRedirections - 1;
                        // Later hops always use the synchronous override, even when the first
                        // response arrived asynchronously, and each hop is checked again.
                        return GetWebResponse(next);
                    }
                }
            }
            // Also returns a 3xx response unchanged when its Location is missing or cannot be
            // parsed.
            return response;
        }
    }
}
