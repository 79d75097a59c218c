using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Win32;
using Xunit;

namespace Utils.Tests
{
    public class UtilsJobsTests
    {
        [Fact]
        public async Task EndpointResolver_finds_the_gateway_on_5051_of_the_set_host()
        {
            // Something has to listen on 5051 while the host is resolved, so SetHostAsync runs
            // inside the using. The server answers every request with an empty body.
            using (new LocalHttpServer((req, body, resp) => "", 5051))
            {
                await EndpointResolver.SetHostAsync("127.0.0.1");
                Assert.Equal("http://127.0.0.1:5051/", EndpointResolver.GetBaseUriAsString());
                Assert.Equal(5051, EndpointResolver.GetPort());
            }
        }

        [Fact]
        public void Registry_login_round_trip_is_encrypted_with_the_user_guid()
        {
            // The wrapper takes its encryption key from the GUID value under this key. Writing a
            // fresh GUID gives each run its own key.
            const string path = @"Software\Elrivex\ConfiguratorUP";
            using (var key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue("GUID", Guid.NewGuid().ToString());
            try
            {
                Assert.True(WindowsRegistryWrapper.SetLoginCredentials("user@example.com", "s3cret!"));
                WindowsRegistryWrapper.SetLoginRequiredOnStartup(true);

                // The stored "par" value must never equal the plain password.
                using (var key = Registry.CurrentUser.OpenSubKey(path))
                    Assert.NotEqual("s3cret!", key.GetValue("par"));
                Assert.True(WindowsRegistryWrapper.AreValidCredentials("user@example.com", "s3cret!"));
                Assert.False(WindowsRegistryWrapper.AreValidCredentials("user@example.com", "wrong"));
                Assert.True(WindowsRegistryWrapper.GetLoginRequiredOnStartup());

                // A value encrypted under another user's GUID does not decrypt.
                using (var key = Registry.CurrentUser.OpenSubKey(path, true))
                    key.SetValue("GUID", Guid.NewGuid().ToString());
                Assert.False(WindowsRegistryWrapper.TryGetLoginCredentials(out _, out _));
            }
            finally
            {
                // Passing false means a missing key throws nothing. The key is removed even when
                // an assertion above fails.
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
            }
        }

        /// <summary>
        /// The display-name form is accepted. Consecutive dots, a domain without a dot, a label
        /// starting with a hyphen and a space in the local part are all rejected.
        /// </summary>
        [Theory]
        [InlineData("john.doe@example.com", true)]
        [InlineData("John <john@example.com>", true)]
        [InlineData("a..b@example.com", false)]
        [InlineData("john@localhost", false)]
        [InlineData("john@-bad.com", false)]
        [InlineData("jo hn@example.com", false)]
        public void EmailValidator_applies_the_address_rules(string input, bool valid)
        {
            Assert.Equal(valid, EmailValidator.ValidateEmail(input));
        }

        [Fact]
        public void OrderedDictionary_keeps_insertion_order_and_position_on_replace()
        {
            var dict = new OrderedDictionary<string, int> { { "z", 1 }, { "a", 2 }, { "m", 3 } };
            dict["a"] = 20;
            dict.Remove("z");
            dict["b"] = 4;

            // Replacing "a" keeps its slot. Removing "z" closes the gap. The new key "b" goes to
            // the end.
            Assert.Equal(new[] { "a", "m", "b" }, dict.Keys.ToArray());
            Assert.Equal(new[] { 20, 3, 4 }, dict.Select(kv => kv.Value).ToArray());
        }
    }
}
