using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using commComponents;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// One group of the system's address book (SysComp.address_book): a name and its e-mail
    /// recipients, stored as an element with one "Recipient" child per recipient.
    /// </summary>
    public class SysAddressBook : commComponents.GlobalizedPropertyGrid.CollectibleObject
    {
        private List<SysAddressBookRecipient> _recipients = new List<SysAddressBookRecipient>();

        public override string GetDefaultName() { return "Group"; }

        public SysAddressBook() : base()
        {
            // A new group is named "Group".
            name = GetDefaultName();
        }

        /// <summary>The recipients shown in an open recipient dialog (SysAddressBookRecipientEditor).</summary>
        [JsonIgnore]
        [Browsable(false)]
        [IgnoreGridView]
        public object EditingList { get; set; }

        [Browsable(false)]
        public int index { get; set; }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(1)]
        public string name { get; set; }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(2)]
        [Editor(typeof(SysAddressBookRecipientEditor), typeof(UITypeEditor))]
        public List<SysAddressBookRecipient> recipients
        {
            get { return _recipients; }
            set
            {
                _recipients = value;
                foreach (SysAddressBookRecipient r in _recipients)
                    r.parent = this;
            }
        }

        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            int i;
            // A missing or non-numeric index loads as 0.
            int.TryParse(el.GetAttribute("index"), out i);
            index = i;
            name = el.GetAttribute("name");
            List<SysAddressBookRecipient> list = new List<SysAddressBookRecipient>();
            // Every child node becomes a recipient, whatever its name.
            foreach (XmlNode child in node.ChildNodes)
            {
                SysAddressBookRecipient r = new SysAddressBookRecipient();
                r.init(child);
                list.Add(r);
            }
            // Assigned through the property so each recipient gets this group as parent.
            recipients = list;
        }

        public void updateNode(ref XmlElement node)
        {
            // RemoveAll drops old attributes as well as the old recipients before the rewrite.
            node.RemoveAll();
            node.SetAttribute("index", index.ToString());
            node.SetAttribute("name", name);
            foreach (SysAddressBookRecipient r in _recipients)
            {
                XmlElement child = node.OwnerDocument.CreateElement("Recipient");
                r.updateNode(ref child);
                node.AppendChild(child);
            }
        }

        public SysAddressBook Clone()
        {
            SysAddressBook clone = (SysAddressBook)base.Clone();
            List<SysAddressBookRecipient> list = new List<SysAddressBookRecipient>();
            foreach (SysAddressBookRecipient r in _recipients)
                list.Add(r.Clone());
            // Through the setter, so the copy owns its own list and each copied recipient's parent
            // is the copy.
            clone.recipients = list;
            return clone;
        }
    }
}
