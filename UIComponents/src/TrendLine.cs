/*
 * Turns the function entry into a trendline device whose settings live as attributes of its XML
 * element. init runs the base load, forces the entry active, then reads the product type, serial,
 * addresses, navigation style, page-indicator options, grid border width and associated user. Each
 * setter writes its attribute back, and some also push the value to the GUI by index. initCopy
 * builds a new entry from an existing element with fresh identifiers, while
 * updatePropertyEditorWhenSelected keeps the tree node and the visible grid properties in step
 * with product type, server role and navigation style.
 */
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;

using GraphicEditor;
using LordaLix;
using commComponents;
using Utils;
using sysComponents;
using System.Drawing.Design;
using System.Collections.Generic;

namespace UIComponents
{
    /// <summary>
    /// Hides the font and active properties and always reports itself as active.
    /// </summary>
    public class TrendLine : FunctionBaseClass //ensures it can be holded and managed by main trendline form (already holding the function_index)
    {
        #region fields
        /// <summary>
        /// These fields mirror the element's attributes, except _IsServer, which is never written
        /// to the element. _show_circle_footer starts true to match init's default.
        /// </summary>
        private TrendLineProductTypes _ProductType;
        private string _serial;
        private bool _IsServer;
        private string _localIp;
        private string _externalIp;
        private NavigationTypeEnum _VisualizationType;
        private bool _page_as_dot;
        private bool _can_add_page;
        private int _gridBorderWidth;
        private UserObj _associated_user;
        private bool _show_circle_footer = true;
        #endregion

        #region Properties
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        public TrendLineProductTypes ProductType
        {
            get
            {
                return _ProductType;
            }
            set
            {
                // Stores the enum as integer text, then calls a public main-form method by
                // reflection with two null arguments to switch the page ratio:
                // pageRationPiccolo_Click for Piccolo, pageRatioK_Click for every other type. If
                // that method is absent, GetMethod returns null and the setter throws.
                string tmp = ((int)value).ToString();
                _ProductType = value;
                ((XmlElement)my_node).SetAttribute("product-type", tmp);
                updatePropertyEditorWhenSelected();

                if (value == TrendLineProductTypes.Piccolo)
                    commonDefs.main_form.GetType().GetMethod("pageRationPiccolo_Click").Invoke(commonDefs.main_form, new object[2]);
                else
                    commonDefs.main_form.GetType().GetMethod("pageRatioK_Click").Invoke(commonDefs.main_form, new object[2]);               

            }
        }
        
        [Browsable(true)]
        [Editor(typeof(ServerSerialEditorProvider), typeof(UITypeEditor))]
        [GraphicProperty]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        public string Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                _serial = value;
                ((XmlElement)my_node).SetAttribute("serial", value);
                // Registers the serial under "trendline" only while IsServer is set. Turning
                // IsServer on later does not register the current serial.
                if (_IsServer)
                    commonDefs.SetServerSerial(value, "trendline");
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(32)]
        public bool IsServer
        {
            get
            {
                return _IsServer;
            }
            set
            {
                // Not written to XML. The refresh updates the star prefix and the Server_ image
                // key.
                _IsServer = value;
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        public string LocalIp
        {
            get
            {
                return _localIp;
            }
            set
            {
                // Both addresses are stored only in the element and are not sent to the GUI.
                _localIp = value;
                ((XmlElement)my_node).SetAttribute("local-ip", value);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(34)]
        public string ExternalIp
        {
            get
            {
                return _externalIp;
            }
            set
            {
                _externalIp = value;
                ((XmlElement)my_node).SetAttribute("external-ip", value);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(35)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public NavigationTypeEnum VisualizationType
        {
            get
            {
                return _VisualizationType;
            }
            set
            {
                string tmp = ((int)value).ToString();
                // Saved and sent as integer text. The refresh follows because the page-indicator
                // properties are shown or hidden by this value.
                _VisualizationType = value;
                ((XmlElement)my_node).SetAttribute("navigation_type", tmp);
                set_qt_funct_property(_index, "navigationType", tmp);
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        public bool page_as_dot
        {
            get
            {
                return _page_as_dot;
            }
            set
            {
                // Stored and sent as "True" or "False". The refresh is needed because
                // show_circle_footer is visible only while this is false.
                _page_as_dot = value;
                string tmp = value.ToString();
                ((XmlElement)my_node).SetAttribute("page_like_dot", tmp);
                set_qt_funct_property(_index, "showPageLikeDot", tmp);
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(82)]
        public bool show_circle_footer
        {
            get
            {
                return _show_circle_footer;
            }
            set
            {
                // No refresh follows here, since no other property's visibility depends on this
                // one.
                _show_circle_footer = value;
                string tmp = value.ToString();
                ((XmlElement)my_node).SetAttribute("showCircle", tmp);
                set_qt_funct_property(_index, "showCircleFooter", tmp);
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(83)]
        public bool can_add_page
        {
            get
            {
                return _can_add_page;
            }
            set
            {
                // Saved only in the element; nothing is sent to the GUI.
                _can_add_page = value;
                string tmp = value.ToString();
                ((XmlElement)my_node).SetAttribute("can_add_page", tmp);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(84)]
        public int gridBorderWidth
        {
            get
            {
                return _gridBorderWidth;
            }
            set
            {
                // The same decimal text goes to the element and to the GUI.
                _gridBorderWidth = value;
                ((XmlElement)my_node).SetAttribute("gridBorderWidth", _gridBorderWidth.ToString());
                set_qt_funct_property(_index, "gridBorderWidth", _gridBorderWidth.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(85)]
        [TypeConverter(typeof(SysUsersPickerList))]
        public UserObj associated_user
        {
            get
            {
                return _associated_user;
            }
            set
            {
                // Only the user id is stored; a null value throws at getId.
                _associated_user = value;
                string tmp = value.getId().ToString();
                ((XmlElement)my_node).SetAttribute("associated_user", tmp);
            }
        }
        #endregion properties

        /// <summary>
        /// Uses the enum name, so the label is the same in every language.
        /// </summary>
        public override string GetTypeLabel()
        {
            return ProductType.ToString();
        }

        #region constructor
        /// <summary>
        /// Class constructor
        /// </summary>
        public TrendLine()
        {
            // Each instance gets its own tree node, so setters that touch tr_node work before the
            // node is placed in a tree.
            tr_node = new TreeNode();
            _IsServer = false;
        }
        #endregion


        /// <summary>
        /// Clones node_to_copy and gives it the given index, a new guid and active="1". When
        /// add_suffix is set, the label is made unique against usedLabels, or against an empty set
        /// when that is null. Returns true whenever it completes.
        /// </summary>
        public bool initCopy(XmlElement funct, int index, XmlElement node_to_copy, bool add_suffix, ICollection<string> usedLabels = null)
        {
            XmlDocument doc = funct.OwnerDocument;

            XmlElement new_node = (XmlElement)node_to_copy.Clone();


            // The three-argument overload sets index in the empty namespace.
            new_node.SetAttribute("index", "", index.ToString());
            if (add_suffix)
                new_node.SetAttribute("label", GetUniqueNameForCopy(new_node.GetAttribute("label"), usedLabels ?? new HashSet<string>()));
            new_node.SetAttribute("guid", IdentifierManager.GenerateID());
            new_node.SetAttribute("active", "1");

            // Gives fresh guids to each child and grandchild not named trs, so the copy's pages
            // and components get identifiers of their own while trs nodes keep theirs.
            for (int i = new_node.ChildNodes.Count - 1; i > -1; i--)
            {
                XmlNode pageNode = new_node.ChildNodes[i];
                if (pageNode != null)
                {
                    if (pageNode.Name != "trs")
                        ((XmlElement)pageNode).SetAttribute("guid", IdentifierManager.GenerateID());
                }

                foreach (XmlNode componentNode in pageNode.ChildNodes)
                {
                    if (componentNode != null)
                    {
                        //Change guid if not in /trs/ branch
                        if (componentNode.Name != "trs")
                            ((XmlElement)componentNode).SetAttribute("guid", IdentifierManager.GenerateID());
                    }
                }
            }

            // init reads everything back from the clone, including the new guid, so it runs last.
            init(new_node);

            return true;
        }

        public override void init(XmlNode XmlCfg)
        {
            base.init(XmlCfg);

            // Overrides whatever the element said and writes active="1"; the element must already
            // carry an active attribute.
            act = true;
            XmlElement xmlCfg = (XmlElement)XmlCfg;

            _serial = xmlCfg.Attributes["serial"]?.Value;
            _localIp = xmlCfg.Attributes["local-ip"]?.Value;
            _externalIp = xmlCfg.Attributes["external-ip"]?.Value;
            // A missing product-type or navigation_type means 0; a non-numeric value makes
            // int.Parse throw.
            _ProductType = (TrendLineProductTypes)int.Parse(
                xmlCfg.Attributes["product-type"]?.Value == null ? "0" : xmlCfg.Attributes["product-type"]?.Value);
            _VisualizationType = (NavigationTypeEnum)int.Parse(
                xmlCfg.Attributes["navigation_type"]?.Value == null ? "0" : xmlCfg.Attributes["navigation_type"]?.Value);
            _page_as_dot = xmlCfg.GetAttributeAsBoolean("page_like_dot", false);
            _show_circle_footer = xmlCfg.GetAttributeAsBoolean("showCircle", true);
            _can_add_page = xmlCfg.GetAttributeAsBoolean("can_add_page", false);
            // gridBorderWidth defaults to 1 when absent.
            xmlCfg.GetAttributeAsInt("gridBorderWidth", out _gridBorderWidth, 1);    

            // initialize associated user
            int tempUserId = -1;
            // Looks up the user only when the id parses and the privilege user list is loaded.
            // With no matching id, the field keeps its previous value.
            if (xmlCfg.GetAttributeAsInt("associated_user", out tempUserId, -1) == true
                && commonDefs.privileges != null && commonDefs.privileges.users != null)
            {
                foreach (UserObj user in commonDefs.privileges.users)
                {
                    if (user.getId() == tempUserId)
                    {
                        _associated_user = user;
                        break;
                    }
                }
            }

            updatePropertyEditorWhenSelected();
        }

        #region Implements virtual methods of generic configPage

        public override string GetNodeText()
        {
            // Example: a server of type Piccolo named Hall gives "★Piccolo - Hall".
            return (IsServer ? "★" : "") + this._ProductType.ToString() + " - " + this.name;
        }

        #endregion

        #region Override on value attributes to force specific features

        [Browsable(false)]
        public override bool act
        {
            // Always reports true. On set, it ignores the value and rewrites active="1"; unlike
            // the base setter, it does not change icons or notify the GUI.
            get
            {
                return true;
            }
            set
            {
                my_node.Attributes["active"].Value = "1";
            }
        }

        #endregion

        #region overriden virtual methods
        #region IConfigPage methods
        public override void updatePropertyEditorWhenSelected()
        {
            // Replaces the base refresh entirely. It names the tree node by guid, sets the image
            // key from server role and product type (for example "Server_Piccolo"), tags the node
            // with this component, and always hides the font and active properties.
            tr_node.Name = _guid;
            tr_node.ImageKey = tr_node.SelectedImageKey = (IsServer ? "Server_" : "") + this._ProductType.ToString();
            tr_node.Text = GetNodeText();
            tr_node.Tag = this;
            SetVisibility("FontEnabled", false);
            SetVisibility("FontSelected", false);
            SetVisibility("act", false);
            // page_as_dot is offered only for NORMAL and GRID navigation, and show_circle_footer
            // only in those modes and while pages are not shown as dots.
            if (_VisualizationType == NavigationTypeEnum.NORMAL || _VisualizationType == NavigationTypeEnum.GRID)
            {
                SetVisibility("page_as_dot", true);
                SetVisibility("show_circle_footer", !page_as_dot);
            }
            else
            {
                SetVisibility("page_as_dot", false);
                SetVisibility("show_circle_footer", false);
            }
        }
        #endregion
        #endregion
    }

    #region TrendlineBackup
    /// <summary>
    /// Holds a tree position, an XML node and a tree node. The private parameterless constructor
    /// makes callers supply all three when constructing.
    /// </summary>
    public class TrendLineBackup
    {
        #region properties
        public int IndexOfObjectInTreeView;
        public XmlNode BackUpXml;
        public TreeNode BackupTreeNode;
        #endregion

        private TrendLineBackup() { }

        public TrendLineBackup(int indexOfObject, XmlNode backUpXml, TreeNode backupTreeNode )
        {
            this.IndexOfObjectInTreeView = indexOfObject;
            this.BackUpXml = backUpXml;
            this.BackupTreeNode = backupTreeNode;
        }
    }
    #endregion TrendlineBackup

}
