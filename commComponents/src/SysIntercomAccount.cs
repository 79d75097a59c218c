using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace commComponents
{
    /// <summary>
    /// An account of the system's intercom exchange (an "Account" element of its XML). Users pick it by
    /// its index; the exchange fills in the address users register at.
    /// </summary>
    public class SysIntercomAccount : GlobalizedObject
    {
        /// <summary>The accounts being edited together, so that a username is checked against the others.</summary>
        public static List<SysIntercomAccount> ActiveEditingAccounts;

        /// <summary>
        /// Holds the trimmed form. Through the setter it is never null.
        /// </summary>
        private string _username = string.Empty;

        public SysIntercomAccount()
        {
            name = Resources.SysIntercomAccount.default_name;
        }

        [Browsable(false)]
        public int index { get; set; }

        [PropertyOrder(0)]
        public string name { get; set; }

        [PropertyOrder(1)]
        public string username
        {
            get { return _username; }
            set
            {
                // Null becomes empty and the value is trimmed before checking. The comparison
                // ignores case against the other accounts being edited, so " Bob " throws if
                // another account has "bob". Empty names never count as duplicates. On a throw,
                // the old value is kept.
                string trimmed = (value ?? string.Empty).Trim();
                // Reference comparison, so the account being edited does not clash with itself.
                if (ActiveEditingAccounts != null && trimmed.Length > 0
                    && ActiveEditingAccounts.Any(a => a != this && string.Equals(a.username?.Trim(), trimmed, StringComparison.OrdinalIgnoreCase)))
                    throw new ArgumentException(string.Format(Resources.SysIntercomAccount.err_username_duplicate, trimmed));
                _username = trimmed;
            }
        }

        [PropertyOrder(2)]
        [PasswordPropertyText(true)]
        public string password { get; set; } = string.Empty;

        [PropertyOrder(3)]
        public SysIntercomAccountType account_type { get; set; }

        [Browsable(false)]
        public bool is_remote
        {
            get { return account_type == SysIntercomAccountType.remote; }
        }

        [Browsable(false)]
        public string sip_username
        {
            // Always the same as username.
            get { return username; }
        }

        [Browsable(false)]
        public string pbx_ip { get; set; }

        [Browsable(false)]
        public int pbx_port { get; set; }

        /// <summary>
        /// Shallow copy. The `new` keyword hides the base Clone, so a call through a
        /// GlobalizedObject reference does not reach this one.
        /// </summary>
        public new SysIntercomAccount Clone()
        {
            return (SysIntercomAccount)MemberwiseClone();
        }

        public void init(XmlNode node)
        {
            // If the index attribute cannot be read, index is -1.
            index = node.GetAttributeAsInt("index", out int i, -1) ? i : -1;
            name = node.GetAttributeAsString("name");
            // Writes the field directly, bypassing trimming and the duplicate check, so loading
            // never throws on repeated names.
            _username = node.GetAttributeAsString("username");
            password = node.GetAttributeAsString("password");
            account_type = node.GetAttributeAsEnum("account_type", SysIntercomAccountType.local);
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", index.ToString());
            node.SetAttribute("name", name ?? string.Empty);
            node.SetAttribute("username", username);
            node.SetAttribute("password", password ?? string.Empty);
            // The type is written as its number, not its name.
            node.SetAttribute("account_type", ((int)account_type).ToString());
        }

        public override string ToString()
        {
            return name;
        }
    }
}
