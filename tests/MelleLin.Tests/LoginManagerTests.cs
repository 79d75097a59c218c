using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Xunit;

namespace MelleLin.Tests
{
    // LoginManager holds WPF windows, which mono cannot load; its parsing runs here through the same calls.
    public class LoginManagerTests
    {
        /// <summary>
        /// JWT segments use URL-safe base64 without padding: "{}" encodes as "e30=" and is sent as
        /// "e30".
        /// </summary>
        private static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        [Fact]
        public void JwtDecoderReadsTheIdTokenClaimsAndRejectsMalformedTokens()
        {
            string token = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "."
                + Base64Url("{\"given_name\":\"Ada\",\"email\":\"ada@example.com\",\"exp\":1700000000}") + ".";

            var payload = Utility.JwtDecoder.Decode(token).Payload;

            Assert.Equal("Ada", payload["given_name"].ToString());
            Assert.Equal("ada@example.com", payload["email"].ToString());
            // A claim missing from the payload throws rather than yielding null.
            Assert.Throws<KeyNotFoundException>(() => payload["family_name"]);
            Assert.ThrowsAny<ArgumentException>(() => Utility.JwtDecoder.Decode("not-a-token"));
        }

        [Fact]
        public void CloudRepliesBindToPlantTokenAndJwtInfo()
        {
            var plants = JsonConvert.DeserializeObject<List<PlantInfo>>(
                "[{\"id\":\"hub-2\",\"installationName\":\"Office\",\"role\":\"owner\",\"bookmark\":1,\"deviceType\":\"HG\"},"
                + "{\"id\":\"hub-1\",\"installationName\":\"Home\",\"role\":\"guest\",\"bookmark\":0}]");
            var token = JsonConvert.DeserializeObject<TokenInfo>(
                "{\"id_token\":\"i\",\"refresh_token\":\"r\",\"access_token\":\"a\",\"refresh_token_expires_in\":86400,\"token_type\":\"Bearer\",\"scope\":\"openid\",\"expires_in\":3600}");
            var jwt = JsonConvert.DeserializeObject<JwtInfo>("{\"jwt\":\"j\",\"exp\":\"3600\"}");

            // Ordering by bookmark puts hub-1 (0) before hub-2 (1); the list itself keeps the JSON
            // order.
            Assert.Equal(new[] { "hub-1", "hub-2" }, plants.OrderBy(f => f.bookmark).Select(p => p.id));
            Assert.Equal("Office", plants[0].installationName);
            Assert.Equal("owner", plants[0].role);
            Assert.Equal("HG", plants[0].deviceType);
            // The expiry fields are unsigned; the expected values are uint, since a boxed int
            // never equals a boxed uint.
            Assert.Equal(new object[] { "i", "r", "a", 86400u, "Bearer", "openid", 3600u },
                new object[] { token.id_token, token.refresh_token, token.access_token, token.refresh_token_expires_in, token.token_type, token.scope, token.expires_in });
            Assert.Equal("j", jwt.jwt);
            Assert.Equal("3600", jwt.exp);
        }
    }
}
