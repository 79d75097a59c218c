namespace commComponents
{
    /// <summary>An account of the intercom exchange, known to users by its index.</summary>
    public class SysIntercomAccount
    {
        public string name { get; set; }
        public int index { get; set; }
        public bool is_remote { get; set; }
        public string sip_username { get; set; }
        public string password { get; set; }
        public string pbx_ip { get; set; }
        public int pbx_port { get; set; }

        public override string ToString()
        {
            return name;
        }
    }
}
