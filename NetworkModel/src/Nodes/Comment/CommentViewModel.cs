/*
 * Free-text comment node with no inputs or outputs. It keeps its text in the comment_text
 * attribute of its XML node and copies the text into NodeType. initWithXml loads the text, and the
 * comment property writes it to the field, NodeType and the XML at once. On selection, the
 * property editor hides the gate, input count, output count and AwaitAllInputs settings.
 */
using NetworkModel.Nodes.Comment.Resources;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using System.Resources;
using NetworkModel.Resources;
using LogicModuleUtils;

namespace NetworkModel.Nodes.Comment
{
    class CommentViewModel : NodeViewModel
    {
        private string _comment;

        public CommentViewModel()
        {
            _default_input_number = 0;
            _default_output_number = 0;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            bool retVal = base.initWithXml(xmlNode);

            // When comment_text is absent, the text becomes an empty string and NodeType is left
            // as the base load set it.
            if (xmlNode.Attributes["comment_text"] != null)
            {
                _comment = xmlNode.Attributes["comment_text"].Value;
                NodeType = _comment;
                return retVal;
            }

            _comment = "";
            return retVal;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Hide the properties not used by a comment
            var gate = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            // Each lookup by name must find the property, since a missing name gives null and the
            // GetType call on it then throws.
            gate.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gate, false);

            var i = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            i.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(i, false);

            var o = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            o.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, false);

            var awaitAllBrowsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            awaitAllBrowsable.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(awaitAllBrowsable, false);

            property_grid_refresh();
        }

        [PropertyOrderAttribute(60)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public string comment
        {
            get { return _comment; }
            // The cast needs refXmlNode to be an XmlElement; the attribute written here is the one
            // initWithXml reads.
            set { _comment = value; NodeType = _comment; ((XmlElement)refXmlNode).SetAttribute("comment_text", _comment); }
        }

    }
}
