/*
 * Base record for a multisite widget: init stores the name, index, guid and parent name that every
 * derived widget shares.
 */
using System.Xml;

namespace sysComponents
{
    public class UIMultiSite
    {
        public string name { get;  set; }
        public int index { get; set; }
        public string guid { get; set; }
        public string parentName { get; set; }

        /// <summary>
        /// Derived widgets override this, call it first, then read their own attributes; the XML
        /// element is not read here.
        /// </summary>
        public virtual void init(string name, int index, string guid, string parentName, XmlElement xElem)
        {
            this.name = name;
            this.index = index;
            this.guid = guid;
            this.parentName = parentName;
        }
    }
}
