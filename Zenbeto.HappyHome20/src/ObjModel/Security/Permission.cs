/*
 * Pairs a username with an array of Whitelist schedule entries.
 */
namespace Zenbeto.HappyHome20.ObjModel.Security
{
    public class Permission
    {
        public string Username { get; set; }

        public Whitelist[] Whitelists { get; set; }
    }
}
