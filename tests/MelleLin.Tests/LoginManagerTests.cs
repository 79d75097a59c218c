using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MelleLin.Tests
{
    public class LoginManagerTests
    {
        [Fact]
        public void GetPayloadReadsClaimsOfTheIdTokenAndThrowsOnAMissingOne()
        {
            string token = CloudStandIn.MakeJwt("{\"given_name\":\"Ada\",\"family_name\":\"Lov\",\"email\":\"ada@example.com\"}");

            Assert.Equal("Ada", LoginManager.GetPayload(token, "given_name"));
            Assert.Equal("ada@example.com", LoginManager.GetPayload(token, "email"));
            Assert.Throws<KeyNotFoundException>(() => LoginManager.GetPayload(token, "phone"));
        }

        [Fact]
        public void LoginWithTokenRefreshesAStaleTokenAndReadsThePlants()
        {
            using (var cloud = new CloudStandIn())
            {
                cloud.AddRefreshToken("r1", "ada@example.com");
                cloud.PlantsJson = "[{\"id\":\"hub-2\",\"installationName\":\"Office\",\"role\":\"owner\",\"bookmark\":1,\"deviceType\":\"HG\"},"
                    + "{\"id\":\"hub-1\",\"installationName\":\"Home\",\"role\":\"guest\",\"bookmark\":0}]";
                var login = new LoginManager();
                login.Token.id_token = "stale";
                login.Token.refresh_token = "r1";

                login.LoginWithToken();

                Assert.Equal(new[] { "hub-2", "hub-1" }, login.Plant.Select(p => p.id));
                Assert.Equal("Office", login.Plant[0].installationName);
                Assert.Equal(1u, login.Plant[0].bookmark);
                Assert.Equal("HG", login.Plant[0].deviceType);
                Assert.Equal("guest", login.Plant[1].role);
                Assert.Equal(3600u, login.Token.expires_in);
                Assert.Equal("ada@example.com", LoginManager.GetPayload(login.Token.id_token, "email"));
            }
        }

        [Fact]
        public void LoginWithTokenStopsWhenTheRefreshIsRefused()
        {
            using (var cloud = new CloudStandIn())
            {
                var login = new LoginManager();
                login.Token.id_token = "stale";
                login.Token.refresh_token = "unknown";

                login.LoginWithToken();

                Assert.Null(login.Plant);
                Assert.Equal("stale", login.Token.id_token);
            }
        }

        [Fact]
        public void PlantTokenOpensTheDeviceJsonOfTheSelectedHub()
        {
            using (var cloud = new CloudStandIn())
            {
                cloud.AddRefreshToken("r1", "ada@example.com");
                cloud.AddHub("hub-1", "{\"devices\":[{\"id\":7}]}");
                var login = new LoginManager();
                login.Token.refresh_token = "r1";
                Assert.True(login.RefreshToken());

                Assert.False(login.GetPlantToken(""));
                Assert.Null(login.Jwt);
                Assert.True(login.GetPlantToken("hub-1"));
                Assert.Equal("3600", login.Jwt.exp);

                Assert.Equal("{\"devices\":[{\"id\":7}]}", login.GetDeviceJson(login.Jwt.jwt));
                Assert.Equal("", login.GetDeviceJson("not-a-hub-token"));
                Assert.Equal("", login.GetDeviceJson(""));
            }
        }
    }
}
