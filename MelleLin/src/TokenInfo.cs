/*
 * Token set from the identity service, deserialized by property name, and replaced as a whole
 * object on refresh. Of these properties, LoginManager reads only id_token and refresh_token: the
 * id token for authorized requests and claims, and the refresh token for renewal.
 */
namespace MelleLin
{
    public class TokenInfo
    {
        private string _id_token;
        private string _refresh_token;
        private string _access_token;
        private uint _refresh_token_expires_in;
        private string _token_type;
        private string _scope;
        private uint _expires_in;

        public string id_token { get { return _id_token; } set { _id_token = value; } }
        public string refresh_token { get { return _refresh_token; } set { _refresh_token = value; } }
        public string access_token { get { return _access_token; } set { _access_token = value; } }
        public uint refresh_token_expires_in { get { return _refresh_token_expires_in; } set { _refresh_token_expires_in = value; } }
        public string token_type { get { return _token_type; } set { _token_type = value; } }
        public string scope { get { return _scope; } set { _scope = value; } }
        public uint expires_in { get { return _expires_in; } set { _expires_in = value; } }
    }
}
