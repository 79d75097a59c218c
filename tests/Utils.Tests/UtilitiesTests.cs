using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Utils.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void MD5c_gives_the_lower_case_hex_digest()
        {
            // The digest is 32 lower-case hex characters.
            Assert.Equal("5f933566e6a228758725650790720349", Utilities.MD5c("password"));
        }

        [Fact]
        public void HttpPost_login_cookie_authorises_the_next_HttpGet_on_the_same_jar()
        {
            // Login sets the session cookie only for the hash of "service". Every other path
            // answers "1|status" only when that cookie comes back.
            using (var server = new LocalHttpServer((req, body, resp) =>
            {
                if (req.Url.AbsolutePath == "/login.html")
                {
                    if (body != "hash=" + Utilities.MD5c("service")) return "0|";
                    resp.AppendCookie(new Cookie("session", "42") { Path = "/" });
                    return "1|";
                }
                return req.Cookies["session"]?.Value == "42" ? "1|status" : "0|";
            }))
            {
                // The same jar must go to all three calls. The first GET has no cookie yet and
                // gets "0|".
                var jar = new CookieContainer();
                Assert.Equal("0|", Utilities.HttpGet(server.Url + "action.cgi", null, null, 5000, jar));
                Assert.Equal("1|", Utilities.HttpPost(server.Url + "login.html", null, null, 5000, false,
                    "hash=" + Utilities.MD5c("service"), null, jar, out _));
                Assert.Equal("1|status", Utilities.HttpGet(server.Url + "action.cgi", null, null, 5000, jar));
            }
        }

        [Fact]
        public void HttpGet_returns_null_and_the_error_on_a_failed_call()
        {
            using (var server = new LocalHttpServer((req, body, resp) => { resp.StatusCode = 500; return "boom"; }))
            {
                // A 500 reply gives null, and the error text names the status code.
                Assert.Null(Utilities.HttpGet(server.Url, "", "", 5000, out string error));
                Assert.Contains("500", error);
            }
        }

        [Fact]
        public async Task HttpPostAsync_hands_the_reply_or_the_error_to_the_DelegatingCallback()
        {
            using (var server = new LocalHttpServer((req, body, resp) =>
            {
                if (req.Url.AbsolutePath == "/missing") { resp.StatusCode = 404; return ""; }
                return "1|" + body;
            }))
            {
                string content = null;
                Exception error = null;
                var callback = new DelegatingCallback(
                    (c, r) => { content = c; return Task.CompletedTask; },
                    (e, r) => { error = e; return Task.CompletedTask; });

                // A successful reply goes to the first delegate. The 404 goes to the second as a
                // WebException.
                await Utilities.HttpPostAsync(server.Url + "action", "{\"a\":1}", new CookieContainer(), callback);
                Assert.Equal("1|{\"a\":1}", content);

                await Utilities.HttpGetAsync(server.Url + "missing", new CookieContainer(), callback);
                Assert.IsType<WebException>(error);
            }
        }

        [Fact]
        public void CredentialsService_mails_a_confirmation_code_and_limits_the_requests()
        {
            using (var cloud = new CloudStandIn.Cloud("127.0.0.1", 0, new string[0]))
            {
                cloud.Start();
                Postman.ServiceUrl = cloud.Url + "cloud/sendMail.php";
                var service = new CredentialsService();

                Assert.True(service.SendConfirmationCodeRequest("user@example.com", "pw", "Code", out string error), error);
                // The mailed body is exactly the confirmation code.
                Assert.Equal(service.ConfirimationCode, cloud.To("sendMail.php").Single().Form["body"]);

                service.NotifyExpired();
                // Expiry clears the code.
                Assert.Null(service.ConfirimationCode);

                Assert.True(service.SendConfirmationCodeRequest("user@example.com", "pw", "Code", out _));
                Assert.True(service.SendConfirmationCodeRequest("user@example.com", "pw", "Code", out _));
                // After expiry two more requests pass and the next one is refused with a message
                // naming 30 minutes.
                Assert.False(service.SendConfirmationCodeRequest("user@example.com", "pw", "Code", out error));
                Assert.Contains("30 minutes", error);
            }
        }
    }
}
