/*
 * Holds the JSON answer of the per-gateway token request: a token string and its expiry, both kept
 * as text.
 */
namespace MelleLin
{
    public class JwtInfo
    {
        private string _jwt;
        public string jwt { get { return _jwt; } set { _jwt = value; } }

        private string _exp;
        public string exp { get { return _exp; } set { _exp = value; } }
    }
}
