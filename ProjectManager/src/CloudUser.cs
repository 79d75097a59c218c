/*
 * Holds a user's token and name; IsLoggedIn is true whenever the token is neither null nor empty,
 * with nothing else checked.
 */
namespace ProjectManager
{
    public class CloudUser
    {
        private string _user_token;
        private string _user_name;

        public bool IsLoggedIn
        {
            get => !string.IsNullOrEmpty(user_token);
        }

        public string user_token
        {
            get => _user_token;
            set => _user_token = value;
        }

        public string user_name
        {
            get => _user_name;
            set => _user_name = value;
        }
    }
}
