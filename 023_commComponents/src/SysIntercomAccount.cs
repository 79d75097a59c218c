namespace commComponents
{
    /// <summary>An account of the intercom exchange, known to users by its index.</summary>
    public class SysIntercomAccount
    {
        public string name { get; set; }
        public int index { get; set; }

        public override string ToString()
        {
            return name;
        }
    }
}
