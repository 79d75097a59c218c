/*
 * Represents one weighted term of a linear combination, holding a label, a numeric weight, a KNX
 * read group and, when known, the communication object mapped from that group. init fills the term
 * from an XML element and updateNode writes the same attributes back, so a saved term reloads to
 * the same label, weight and group. updateNodeForServer also writes the mapped communication
 * object's index, which readMainCommObjFromXml reads back as an index-only placeholder. The owning
 * SysLinearComb is held in parent and kept by Clone.
 */
using System;
using commComponents;
using System.Xml;
using System.Globalization;
using Utils;
using commComponents.GlobalizedPropertyGrid;
using commComponents.CustomAttributes;
using System.ComponentModel;
using System.Drawing.Design;
using Newtonsoft.Json;

namespace sysComponents
{
    public class SysAddend : CollectibleObject
    {
        private SysLinearComb _parent;
        private string _name;
        /// <summary>
        /// Starts at 1 so that a term built without XML has a neutral weight. init also resets it
        /// to 1 before parsing.
        /// </summary>
        private double _weight = 1d;
        private KnxReadGroup _KNX_group;
        /// <summary>
        /// Set from outside by SysLinearComb.generateCommunicationObj, or by readMainCommObjFromXml
        /// as a placeholder. It stays null when neither has run.
        /// </summary>
        public CommunicationObject _main_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysAddend.default_name;
        }

        public SysAddend()
        {
            _KNX_group = new KnxReadGroup(true);
        }

        public override string ToString()
        {
            // Falls back to the base text while no label has been given.
            if (_name != null) return _name;
            else return base.ToString();
        }

        #region init and update node
        public void init(XmlNode node)
        {
            XmlElement element = (XmlElement)node;

            _name = element.GetAttribute("label");
            // Reset before parsing, so a missing or empty weight attribute leaves the weight at 1.
            _weight = 1d;
            // Tries the invariant culture first, as updateNode writes it, then falls back to the
            // current culture. For example, "2.5" parses to 2.5 on any machine. "2,5" fails the
            // invariant parse, because Float style allows no group separator, and yields 2.5 only
            // under a culture with a comma decimal. If both parses fail, TryParse leaves the
            // weight at 0.
            if (!string.IsNullOrEmpty(element.GetAttribute("weight")))
                if (!double.TryParse(element.GetAttribute("weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out _weight))
                    double.TryParse(element.GetAttribute("weight"), out _weight);

            if (element.GetAttribute("KNX_group") != null)
                _KNX_group = new KnxReadGroup(true, element.GetAttribute("KNX_group").ToString());
            else _KNX_group = new KnxReadGroup(true);

        }

        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement element = (XmlElement)node;
            int index = -1;
            // Only when the attribute is read as an int does this create a placeholder object,
            // holding nothing but the index. Otherwise any earlier _main_comm_obj is kept.
            if (element.GetAttributeAsInt("main_comm_obj", out index))
            {
                _main_comm_obj = new CommunicationObject();
                _main_comm_obj._index = index;
            }
        }

        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }

        public void updatePropertyEditorWhenSelected()
        {
        }

        public string getDescription()
        {
            try
            {
                return "Addend";
                
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            // Uses the invariant culture, so the decimal separator does not depend on the machine
            // that saves or the one that loads.
            node.SetAttribute("weight", _weight.ToString(CultureInfo.InvariantCulture));
            if (_KNX_group != null) node.SetAttribute("KNX_group", _KNX_group.ToString());
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            // Writes the attribute that readMainCommObjFromXml reads back, and only when a
            // communication object is mapped.
            if (_main_comm_obj != null) node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
        }

        public SysAddend ShallowCopy()
        {
            // MemberwiseClone copies references, so the copy shares the same KnxReadGroup and
            // communication object as the original.
            return (SysAddend)this.MemberwiseClone();
        }

        public SysAddend Clone()
        {
            SysAddend copy = (SysAddend)base.Clone();
            // Copied explicitly so that the clone still refers to the same owning linear
            // combination.
            copy.parent = this.parent;
            return copy;
        }
        #endregion

        [Browsable(true)]
        [PropertyOrderAttribute(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysLinearComb parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrderAttribute(11)]
        public double weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrderAttribute(13)]
        public KnxReadGroup KNX_group
        {
            get { return _KNX_group; }
            set
            {
                _KNX_group = value;
            }
        }
    }
}
