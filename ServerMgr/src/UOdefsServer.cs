namespace ServerMgr.UOdefsServer
{
    /// <summary>Callback that receives the list of files a server holds.</summary>
    public delegate void getfiles_handler(string[] files);
    /// <summary>Callback told whether a file was sent to a server.</summary>
    public delegate void send_file_handler(string file, bool sent);
}

namespace ServerMgr
{
    public partial class ServerMgrForm
    {
        // The same callbacks as the form's own types, as the configurator names them.
        public delegate void getfiles_handler(string[] files);
        public delegate void send_file_handler(string file, bool sent);
    }
}
