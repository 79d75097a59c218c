using MelleLin;

namespace sysComponents
{
    /// <summary>
    /// E' la classe istanziata dall'editor della singola interfaccia di Login
    /// </summary>
    public class SysGWSmartHomeLogin
    {
        /// <summary>
        /// Created in the constructor, so a new instance always has a manager until the setter
        /// replaces it.
        /// </summary>
        private LoginManager _login_manager;

        public SysGWSmartHomeLogin()
        {
            _login_manager = new LoginManager();
        }

        public LoginManager login_manager
        {
            get { return _login_manager; }
            set { _login_manager = value; }
        }
    }
}
