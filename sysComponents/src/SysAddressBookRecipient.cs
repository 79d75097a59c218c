/*
 * Holds one email recipient of an address book, which is loaded from and saved to XML attributes
 * and edited in a property grid. The email setter rejects malformed addresses and addresses
 * already held by a recipient in the parent's EditingList. The recipient editor sets that
 * EditingList to the list open in its dialog. Clone returns null instead of a copy when reached
 * through reflection.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using Utils;
using commComponents;
using Newtonsoft.Json;
using System.Linq;

namespace sysComponents
{
    public class SysAddressBookRecipient : commComponents.GlobalizedPropertyGrid.CollectibleObject
    {
        private SysAddressBook _parent;
        private int _index;
        private string _description;
        private string _email;

        public override String GetDefaultName() { return Resources.SysAddressBookRecipient.default_name; }
        
        public SysAddressBookRecipient()
            : base()
        {
            _description = "Recipient";
        }

        /// <summary>
        /// Missing attributes fall back to index 0 and empty strings, so the constructor's
        /// Recipient description becomes empty. A non-numeric index makes int.Parse throw.
        /// </summary>
        public void init(XmlNode node)
        {
            if (node.Attributes["index"] != null)
                _index = int.Parse(node.Attributes["index"].Value);
            else
                _index = 0;

            if (node.Attributes["description"] != null)
                _description = node.Attributes["description"].Value;
            else
                _description = "";

            if (node.Attributes["email"] != null)
                _email = node.Attributes["email"].Value;
            else
                _email = "";
        }


        /// <summary>
        /// Writes back the three attributes init reads; parent is not stored.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("description", _description);
            node.SetAttribute("email", _email);
        }



        /// <summary>
        /// Left out of JSON and hidden from the grid. The email setter reads this object's
        /// EditingList.
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        [IgnoreGridView]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(0)]
        public SysAddressBook parent { get { return _parent; } set { _parent = value; } }

        [Browsable(false)]
        [IgnoreGridView]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(1)]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(2)]
        public string description { get { return _description; } set { _description = value; } }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(3)]
        public string email
        {
            get
            {
                return _email;
            }
            set
            {
                // Null or empty is stored as given. A non-empty value must pass EmailValidator and
                // must differ, by case-sensitive comparison, from every email in the parent's
                // EditingList. Without a parent or list, the duplicate check always passes. On
                // either failure the field is cleared before the exception is thrown.
                if (!String.IsNullOrEmpty(value))
                {
                    if (EmailValidator.ValidateEmail(value))
                    {
                        List<SysAddressBookRecipient> recipList = new List<SysAddressBookRecipient>();
                        if (_parent != null && _parent.EditingList != null)
                        {
                            recipList = _parent?.EditingList as List<SysAddressBookRecipient>;
                        }
                        // When this recipient is itself in the list, assigning the address it
                        // already holds counts as a duplicate.
                        if (!recipList.Any(e => e.email == value))
                        {
                            _email = value;
                        }
                        else
                        {
                            _email = "";
                            throw new ArgumentException("Email already exist");
                        }
                    }
                    else
                    {
                        _email = "";
                        throw new FormatException("Invalid email format.");
                    }
                }
                else
                    _email = value;
            }
        }

        public SysAddressBookRecipient Clone()
        {
            // Returns null when any frame of the current call stack belongs to a type in a
            // System.Reflection namespace, for example a reflected Invoke.
            if (IsCalledFromReflection())
                return null;
            return (SysAddressBookRecipient)base.Clone();
        }
        private bool IsCalledFromReflection()
        {
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame[] stackFrames = stackTrace.GetFrames();

            // Every frame is checked, including this method's and Clone's. Frames whose method has
            // no declaring type or namespace are skipped.
            foreach (System.Diagnostics.StackFrame stackFrame in stackFrames)
            {
                var declaringType = stackFrame.GetMethod().DeclaringType;
                if (declaringType != null && declaringType.Namespace != null && declaringType.Namespace.StartsWith("System.Reflection"))
                    return true;
            }

            return false; // La chiamata 'Clone' non proviene da una reflection
        }
    }
}
