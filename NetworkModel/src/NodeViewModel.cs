/*
 * Wraps a core logic node (refCoreNode, a GenericNode or MemoryNode) as the editor's view model
 * and keeps three things in step with it: the node's position on the canvas, its Windows Forms
 * tree entry, and its input, output and gate connector view models. initWithXml is the entry
 * point. It stores the XML element, builds the core node through generateDefaultObject, reads X
 * and Y, and lets the core node load itself. It then builds the tree node and only after that
 * calls generateInputs, generateOutputs and generateGate, which add their entries beneath that
 * tree node. Setters such as input_number and gate_enabled change the core node, rerun the
 * matching generate method and call the node_edited delegate, so the owner must assign that
 * delegate and m_network. Position changes go straight back into the XML element, while the rest
 * of the node is saved on demand through saveXmlNode.
 */
namespace NetworkModel
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows;
    using LogicModuleUtils;
    using System.Xml;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Windows.Controls;
    using LogicCalculator.Nodes.Logic;
    using LogicCalculator;


    public class NodeViewModel : AbstractModelBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Raised by the Size setter in place of PropertyChanged, and only when the size really
        /// changes.
        /// </summary>
        public event EventHandler<EventArgs> SizeChanged;

        /// <summary>
        /// Every node starts with one input and one output. generateDefaultObject copies these
        /// defaults into the core node, so a derived constructor can change them before initWithXml
        /// runs.
        /// </summary>
        public NodeViewModel()
        {
            
            _default_input_number = 1;
            _default_output_number = 1;
            _ShowRecalculateNode = true;
        }

        /// <summary>
        /// Plain flag with no change notification; the constructor turns it on.
        /// </summary>
        public bool ShowRecalculateNode
        {
            get { return _ShowRecalculateNode; }
            set
            {
                _ShowRecalculateNode = value;
            }
        }

        #region Properties

        string picture = string.Empty;
        public string Picture
        {
            get
            {
                return picture;
            }
            set
            {
                if (picture == value)
                {
                    return;
                }

                picture = value;
                OnPropertyChanged("Picture");
            }
        }

        string nodeType = string.Empty;
        public string NodeType
        {
            get
            {
                return nodeType;
            }
            set
            {
                if (nodeType == value)
                {
                    return;
                }

                nodeType = value;
                OnPropertyChanged("NodeType");
            }
        }

        Size size = Size.Empty;
        public Size Size
        {
            get { return size; }
            // Size raises no PropertyChanged, only SizeChanged. MiddleX and MiddleY are computed
            // from Size, so they change with it without any notice of their own.
            set
            {
                if (size == value)
                {
                    return;
                }

                size = value;

                if (SizeChanged != null)
                {
                    SizeChanged(this, EventArgs.Empty);
                }

            }
        }

        bool isSelected = false;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;

                OnPropertyChanged("IsSelected");

                //tree selezione aggiorna il selected in canvas vice versa
                if (refTreeNode != null)
                {

                    // The network can set SuppressTreeSelection to stop the tree from following
                    // the canvas. With no network the mirroring always happens: a selected node
                    // becomes the tree's selected node, and a deselected one is collapsed.
                    if (m_network == null || !m_network.SuppressTreeSelection)
                    {
                        if (isSelected)
                        {
                            refTreeNode.TreeView.SelectedNode = refTreeNode;
                        }
                        else
                        {
                            refTreeNode.Collapse();
                        }


                    }


                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        bool isFirst = false;
        public bool IsFirst
        {
            get { return isFirst; }
            set
            {
                isFirst = value;

                OnPropertyChanged("IsFirst");
            }
        }

        /// <summary>
        /// Name has no field of its own: it reads and writes the core node's label, so refCoreNode
        /// must exist first. A real change calls node_edited directly, which throws if that
        /// delegate was never assigned. initWithXml takes this path when the loaded label is empty.
        /// </summary>
        [LogicModuleUtils.IsCustomPropertyAttribute(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(1)]
        public string Name
        {
            get
            {
                return refCoreNode.label;
            }

            set
            {
                if (refCoreNode.label == value)
                {
                    return;
                }

                refCoreNode.label = value;

                OnPropertyChanged("Name");

                node_edited();
            }
        }

        /// <summary>
        /// Backed by the core node's _awaitAllInputs. updatePropertyEditorWhenSelected forces its
        /// Browsable flag back to true.
        /// </summary>
        [LogicModuleUtils.IsCustomProperty(true)]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(2)]
        public bool AwaitAllInputs
        {
            get
            {
                return refCoreNode._awaitAllInputs;
            }

            set
            {
                if (refCoreNode._awaitAllInputs == value)
                {
                    return;
                }

                refCoreNode._awaitAllInputs = value;

                OnPropertyChanged("AwaitAllInputs");

                node_edited();
            }
        }

        /// <summary>
        /// Together with SnapGridUnit, turns on snapping in the X and Y setters.
        /// </summary>
        bool followGrid = false;
        public bool FollowGrid
        {
            get
            {
                return followGrid;
            }
            set
            {
                if (followGrid == value)
                {
                    return;
                }

                followGrid = value;
                OnPropertyChanged("FollowGrid");

            }
        }

        double snapGridUnit;
        public double SnapGridUnit
        {
            get
            {
                return snapGridUnit;
            }
            set
            {
                if (snapGridUnit == value)
                {
                    return;
                }

                snapGridUnit = value;
                OnPropertyChanged("SnapGridUnit");

            }
        }

        double x = 0;
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                // The comparison is against the stored, possibly snapped x. A raw value that snaps
                // to the same spot therefore still runs the setter and rewrites the XML.
                if (x == value)
                {
                    return;
                }

                // SupportX keeps the value exactly as requested, before any snapping.
                SupportX = value;

                // Snapping applies only when FollowGrid is on and ForceAlignmentSet is off. The
                // value is rounded to the nearest grid step, and the result is truncated to a
                // whole number. With unit 10, 37 gives round(3.7)=4 steps, then 40. With unit 7.5,
                // 20 gives 3 steps, 22.5, then 22.
                if (FollowGrid && !ForceAlignmentSet)
                {
                    int X_grid_number = (int)Math.Round(value / SnapGridUnit);

                    X_grid_number = (int)(X_grid_number * SnapGridUnit);

                    x = X_grid_number;
                }
                else
                {
                    x = value;
                }

                // PropertyChanged comes first. Then the new x is written into the X attribute of
                // refXmlNode, which must be an XmlElement, using the invariant culture so the
                // attribute always carries a dot as decimal separator.
                OnPropertyChanged("X");

                ((XmlElement)this.refXmlNode).SetAttribute("X", x.ToString(CultureInfo.InvariantCulture));
            }
        }

        public double SupportX
        {
            get;
            set;
        }

        double y = 0;
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                if (y == value)
                {
                    return;
                }

                // Same as X: SupportY keeps the raw value, snapping follows FollowGrid and
                // ForceAlignmentSet, and the result is written to the Y attribute.
                SupportY = value;

                if (FollowGrid && !ForceAlignmentSet)
                {
                    int Y_grid_number = (int)Math.Round(value / SnapGridUnit);

                    Y_grid_number = (int)(Y_grid_number * SnapGridUnit);

                    y = Y_grid_number;
                }
                else
                {
                    y = value;
                }



                OnPropertyChanged("Y");

                ((XmlElement)this.refXmlNode).SetAttribute("Y", y.ToString(CultureInfo.InvariantCulture));
            }
        }

        public double SupportY
        {
            get;
            set;
        }

        int zIndex;
        public int ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                if (zIndex == value)
                {
                    return;
                }

                zIndex = value;
                OnPropertyChanged("ZIndex");
            }
        }

       

        double _middleY = 0;

        /// <summary>
        /// The centre is derived from Y and Size on every read. The setter moves Y so that the
        /// centre lands on the value: height 40 and MiddleY 100 set Y to 80, and snapping in Y can
        /// still shift it. _middleY only holds the last value given.
        /// </summary>
        public double MiddleY
        {
            get
            {
                return (Size.Height / 2) + Y;
            }
            set
            {
                _middleY = value;
                this.Y = _middleY - (Size.Height / 2);
            }
        }

        double _middleX = 0;
        /// <summary>
        /// Same as MiddleY along the horizontal axis: width 60 and MiddleX 100 set X to 70.
        /// </summary>
        public double MiddleX
        {
            get
            {
                return (Size.Width / 2) + X;
            }
            set
            {
                _middleX = value;
                this.X = _middleX - (Size.Width / 2);
            }
        }

        ImpObservableCollection<ConnectorViewModel> inputConnectors;

        /// <summary>
        /// Created on first access and wired to handlers. An added connector is stamped with this
        /// node as parent and ConnectorType.Input; a removed one is reset to no parent and
        /// Undefined. ImpObservableCollection reports a replaced item as removed plus added, so the
        /// index setter runs both handlers.
        /// </summary>
        public ImpObservableCollection<ConnectorViewModel> InputConnectors
        {
            get
            {
                if (inputConnectors == null)
                {
                    inputConnectors = new ImpObservableCollection<ConnectorViewModel>();

                    inputConnectors.ItemsAdded +=
                        new EventHandler<CollectionItemsChangedEventArgs>(inputConnectors_ItemsAdded);

                    inputConnectors.ItemsRemoved +=
                        new EventHandler<CollectionItemsChangedEventArgs>(inputConnectors_ItemsRemoved);
                }

                return inputConnectors;
            }
        }

        ImpObservableCollection<ConnectorViewModel> outputConnectors;
        /// <summary>
        /// Built like InputConnectors, but stamps added connectors as ConnectorType.Output.
        /// </summary>
        public ImpObservableCollection<ConnectorViewModel> OutputConnectors
        {
            get
            {
                if (outputConnectors == null)
                {
                    outputConnectors = new ImpObservableCollection<ConnectorViewModel>();

                    outputConnectors.ItemsAdded +=
                        new EventHandler<CollectionItemsChangedEventArgs>(outputConnectors_ItemsAdded);

                    outputConnectors.ItemsRemoved +=
                        new EventHandler<CollectionItemsChangedEventArgs>(outputConnectors_ItemsRemoved);
                }

                return outputConnectors;
            }
        }

        ImpObservableCollection<ConnectorViewModel> gateConnectors;
        /// <summary>
        /// Built like InputConnectors, but stamps added connectors as ConnectorType.Gate, which
        /// generateGate later checks.
        /// </summary>
        public ImpObservableCollection<ConnectorViewModel> GateConnectors
        {
            get
            {
                if (gateConnectors == null)
                {
                    gateConnectors = new ImpObservableCollection<ConnectorViewModel>();

                    gateConnectors.ItemsAdded +=
                        new EventHandler<CollectionItemsChangedEventArgs>(gateConnectors_ItemsAdded);

                    gateConnectors.ItemsRemoved +=
                        new EventHandler<CollectionItemsChangedEventArgs>(gateConnectors_ItemsRemoved);
                }

                return gateConnectors;
            }
        }

        /// <summary>
        /// Filled from the core node's GUID during initWithXml.
        /// </summary>
        public System.Guid Guid
        {
            get
            {
                return this._Guid;
            }

            set
            {
                this._Guid = value;
            }
        }

        /// <summary>
        /// initWithXml fills this with the XML element name up to its first dot. "Logic.And" gives
        /// "Logic", and a name with no dot gives the whole name.
        /// </summary>
        public string NodeRefGroup
        {
            get
            {
                return nodeRefGroup;
            }
            set
            {
                if (nodeRefGroup == value)
                {
                    return;
                }

                nodeRefGroup = value;
                OnPropertyChanged("NodeRefGroup");
            }
        }


        // Typed object so reflecting the view model's properties (the Command block's parameter
        // properties, the property grid) loads no WPF assembly where WPF is absent.
        public object RefreshVisibility
        {
            // Only sheet nodes report Visible; every other node type reports Collapsed.
            get
            {
                if (this is NetworkModel.Nodes.Sheet.SheetViewModel)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// While true, the X and Y setters store values as given even when FollowGrid is on.
        /// </summary>
        public bool ForceAlignmentSet
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new list on every read: inputs first, then outputs, then gates. Adding to or
        /// removing from the returned list changes no connector.
        /// </summary>
        public ICollection<ConnectionViewModel> AttachedConnections
        {
            get
            {
                List<ConnectionViewModel> allConnections = new List<ConnectionViewModel>();

                foreach (var connector in this.InputConnectors)
                {
                    allConnections.AddRange(connector.AttachedConnections);
                }

                foreach (var connector in this.OutputConnectors)
                {
                    allConnections.AddRange(connector.AttachedConnections);
                }

                foreach (var connector in this.GateConnectors)
                {
                    allConnections.AddRange(connector.AttachedConnections);
                }

                return allConnections;
            }
        }

        /// <summary>
        /// Runs for Add and for the index setter alike, so every connector put into InputConnectors
        /// points back to this node.
        /// </summary>
        void inputConnectors_ItemsAdded(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = this;
                item.Type = ConnectorType.Input;
            }
        }

        /// <summary>
        /// Clears the back-reference and kind. The swap in generateInputs triggers this too and has
        /// to restore both afterwards.
        /// </summary>
        void inputConnectors_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = null;
                item.Type = ConnectorType.Undefined;
            }
        }

        void gateConnectors_ItemsAdded(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = this;
                item.Type = ConnectorType.Gate;
            }
        }

        void gateConnectors_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = null;
                item.Type = ConnectorType.Undefined;
            }
        }

        void outputConnectors_ItemsAdded(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = this;
                item.Type = ConnectorType.Output;
            }
        }

        void outputConnectors_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectorViewModel item in e.Items)
            {
                item.ParentNode = null;
                item.Type = ConnectorType.Undefined;
            }
        }


        #endregion
        #region func

        /// <summary>
        /// Picks the core node class from nodeType: "Memory" gets a MemoryNode, any other name a
        /// GenericNode. It then copies the default input and output counts. As written both
        /// branches assign a new object, so it returns true. An override can return false, and
        /// initWithXml then stops before reading anything else.
        /// </summary>
        public virtual bool generateDefaultObject()
        {


            if (this.nodeType == "Memory")
            {
                this.refCoreNode = new MemoryNode();
            }
            else
            {

                this.refCoreNode = new GenericNode();

            }

            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;


            return this.refCoreNode != null;
        }


        public virtual bool initWithXml(XmlNode xmlNode)
        {
            refXmlNode = xmlNode;
            // Stored before the core node exists, since it depends only on the element name.
            this.NodeRefGroup = xmlNode.Name.Split('.')[0];
            if (!generateDefaultObject())
            {
                return false;
            }

            // Back-reference from the core node to this view model.
            this.refCoreNode.viewModelRef = this;

            // X and Y are written to the fields, not the properties. Loading therefore neither
            // snaps to the grid nor rewrites the XML attributes, and no PropertyChanged is raised.
            x = 0;

            XmlAttribute attr_x = xmlNode.Attributes["X"];

            if (attr_x != null)
            {
                string x_str = attr_x.Value;

                if (!String.IsNullOrEmpty(x_str))
                {
                    // A comma becomes the invariant decimal point, so "12,5" and "12.5" both read
                    // as 12.5. When parsing fails, TryParse leaves x at 0. A value holding both
                    // separators, such as "1,234.5", becomes "1.234.5" and so fails.
                    x_str = x_str.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);

                    double.TryParse(x_str, NumberStyles.Number, CultureInfo.InvariantCulture, out x);
                }
            }


            y = 0;

            XmlAttribute attr_y = xmlNode.Attributes["Y"];

            if (attr_y != null)
            {
                string y_str = attr_y.Value;

                if (!String.IsNullOrEmpty(y_str))
                {
                    y_str = y_str.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);

                    double.TryParse(y_str, NumberStyles.Number, CultureInfo.InvariantCulture, out y);
                }
            }

            // The next steps read the core node's GUID and label, so the core node loads from the
            // same element first.
            this.refCoreNode.InitWithXml(xmlNode);
            // With no stored GUID, the node keeps a default-constructed Guid. A stored one must be
            // in a format the Guid constructor accepts, or it throws FormatException.
            if (string.IsNullOrEmpty(this.refCoreNode.GUID))
            {
                this._Guid = new Guid();
            }
            else
            {
                this._Guid = new Guid(this.refCoreNode.GUID);

            }
            // An empty label falls back to the node type through the Name setter, which also calls
            // node_edited.
            if (this.Name == null || this.Name == "")
                this.Name = this.nodeType;

            // The tree node must exist before the generate methods run, because they insert their
            // group nodes under it. nodeRefKey supplies its image and must be set beforehand.
            TreeNode treeNode = new TreeNode();

            treeNode.Text = this.NodeType + " - " + this.Name;
            treeNode.Tag = this;
            treeNode.ImageKey = this.nodeRefKey;
            treeNode.SelectedImageKey = this.nodeRefKey;
            this.refTreeNode = treeNode;

            this.generateInputs();
            this.generateOutputs();
            this.generateGate();


            return true;
        }


        /// <summary>
        /// Lets the core node write its state into the stored element. It does nothing until
        /// initWithXml has provided both a core node and an element.
        /// </summary>
        public void saveXmlNode()
        {
            if (this.refCoreNode != null && this.refXmlNode != null)
            {
                XmlElement el = (XmlElement)this.refXmlNode;
                this.refCoreNode.saveXmlNode(ref el);
            }
        }

        /// <summary>
        /// Same preconditions as saveXmlNode, but hands the element to the core node's server-side
        /// save.
        /// </summary>
        public void saveXmlNodeForServer()
        {
            if (this.refCoreNode != null && this.refXmlNode != null)
            {
                XmlElement el = (XmlElement)this.refXmlNode;
                this.refCoreNode.saveXmlNodeForServer(ref el);
            }
        }

        public virtual void updateAfterSystemLoadFinished()
        {
            /* aggiunto per inizializzare il nodo dopo il caricamento del sistema: In questo punto
             * tutti i nodi sono nel database e possono quindi impostare variabili data base dipendenti
             
             */
        }

        /// <summary>
        /// Image key for this node's tree entry, read by initWithXml.
        /// </summary>
        public String nodeRefKey;

        /// <summary>
        /// Element the node was loaded from. The X and Y setters write to it directly, and the save
        /// methods hand it to the core node.
        /// </summary>
        public XmlNode refXmlNode;
        /// <summary>
        /// Tree entry built in initWithXml. IsSelected mirrors into it, and connector groups hang
        /// beneath it.
        /// </summary>
        public System.Windows.Forms.TreeNode refTreeNode;

        string nodeRefGroup;

        /// <summary>
        /// Called through property_grid_refresh, which skips the call while this is unset.
        /// </summary>
        public property_grid_refresh_Delegate m_property_grid_refresh;

        /// <summary>
        /// Invoked directly by setters after real changes, so it must be assigned before any of
        /// them changes a value.
        /// </summary>
        public node_edited_Delegate node_edited;

        public void property_grid_refresh()
        {
            this.m_property_grid_refresh?.Invoke();
        }

        /// <summary>
        /// Owning network, read for SuppressTreeSelection, isSimulating and SimForceLabels.
        /// ShowLabelForNode and updateNodeVisualization need it set.
        /// </summary>
        public NetworkViewModel m_network;


        /// <summary>
        /// Core node this view model edits; most properties read and write through it.
        /// </summary>
        public LogicCalculator.GenericNode refCoreNode;

        /// <summary>
        /// Forces the Browsable flag of gate_enabled, input_number and AwaitAllInputs back to true,
        /// then asks the property grid to reload. It does this through reflection, writing the
        /// non-public browsable field of each attribute instance. Properties and field are found by
        /// name, so a renamed property or a missing field leaves a null here and the call throws.
        /// </summary>
        public virtual void updatePropertyEditorWhenSelected()
        {

            BrowsableAttribute gateAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            // Get the backing field from BrowsableAttribute 
            System.Reflection.FieldInfo browsable = gateAttribute.GetType().GetField("browsable",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Set browsable (backing field) to true 
            browsable.SetValue(gateAttribute, true);

            BrowsableAttribute inputAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Get the backing field from BrowsableAttribute 
            System.Reflection.FieldInfo browsable_2 = inputAttribute.GetType().GetField("browsable",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Set browsable (backing field) to true 
            browsable_2.SetValue(inputAttribute, true);


            BrowsableAttribute awaitAllAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            // Get the backing field from BrowsableAttribute 
            System.Reflection.FieldInfo browsable_3 = awaitAllAttribute.GetType().GetField("browsable",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Set browsable (backing field) to true 
            browsable_3.SetValue(awaitAllAttribute, true);

            this.property_grid_refresh();
        }

        

        /// <summary>
        /// Default labels by connector index; derived nodes override them, and an index past the
        /// end falls back to the resource label.
        /// </summary>
        protected virtual string[] predefinedInputLabels()
        {
            return new string[] { };
        }

        /// <summary>
        /// Default connector types by index: one InputViewModel entry per current input_number.
        /// </summary>
        protected virtual Type[] predefinedInputTypes()
        {
            Type[] types = new Type[this.input_number];

            for (var i = 0; i < input_number; i++)
            {
                types[i] = typeof(NetworkModel.Connectors.InputViewModel);
            }

            return types;
        }

        protected virtual string[] predefinedOutputLabels()
        {
            return new string[] { };
        }

        protected virtual Type[] predefinedOutputTypes()
        {
            Type[] types = new Type[this.output_number];

            for (var i = 0; i < output_number; i++)
            {
                types[i] = typeof(NetworkModel.Connectors.OutputViewModel);
            }

            return types;
        }

        /// <summary>
        /// Brings InputConnectors in line with the core node's inputConnectors, matched by identity
        /// through viewModelRef. Linked view models are kept and renamed, unlinked core inputs get
        /// a new view model, and view models whose core input is gone are removed. The rest are
        /// then sorted by core index.
        /// </summary>
        protected virtual void generateInputs()
        {
            //prendo i label preimpostati
            var label = predefinedInputLabels();
            var types = predefinedInputTypes();

            List<ConnectorViewModel> keptInputs = new List<ConnectorViewModel>();

            foreach (var particularInputPair in this.refCoreNode.inputConnectors)
            {
                var particularInput = particularInputPair.Value;


                // A core input that already has a view model only gets its name refreshed.
                // Otherwise the label is chosen in order: the core label, else the predefined
                // label at that index, else the resource input label with the 1-based index. Index
                // 2 with no predefined label thus gets that text followed by 3.
                if (particularInput.viewModelRef != null)
                {
                    keptInputs.Add((NetworkModel.ConnectorViewModel)particularInput.viewModelRef);
                    ((NetworkModel.ConnectorViewModel)particularInput.viewModelRef).Name = particularInput.label;


                }
                else
                {
                    // se non ho label e guardo se c'è preimpostato e se non c'è uso "input #"
                    if (String.IsNullOrEmpty(particularInput.label))
                        if (particularInput.index < label.Length)
                            particularInput.label = label[particularInput.index];
                        else
                            particularInput.label = NetworkModel.Resources.NodesInfo.input_label + " " + (particularInput.index + 1).ToString();

                    // The type falls back to the first predefined type when the index is past the
                    // end of the array.
                    Type type;
                    // prendo il type preimpostato, altrimenti il primo
                    if (particularInput.index < types.Length)
                        type = types[particularInput.index];
                    else
                        type = types[0];


                    // The chosen type must derive from InputViewModel and have a constructor
                    // taking the label string. Otherwise as yields null and the next line throws.
                    NetworkModel.Connectors.InputViewModel inputViewModel = Activator.CreateInstance(type, particularInput.label) as NetworkModel.Connectors.InputViewModel;
                    inputViewModel.refCoreConnector = particularInput;
                    // Both directions are linked. The core side's viewModelRef is what marks this
                    // input as handled on the next call.
                    particularInput.viewModelRef = inputViewModel;

                    // Adding runs inputConnectors_ItemsAdded, which sets ParentNode and Type.
                    this.InputConnectors.Add(inputViewModel);



                    // The "inputs" group is created on first need and always put first among the
                    // node's tree children.
                    TreeNode trvConnectorsIn = this.refTreeNode.Nodes["inputs"];

                    if (trvConnectorsIn == null)
                    {
                        trvConnectorsIn = new TreeNode();
                        trvConnectorsIn.Name = "inputs";
                        trvConnectorsIn.Text = "Inputs";
                        trvConnectorsIn.ImageKey = "Input";
                        trvConnectorsIn.SelectedImageKey = "Input";

                        this.refTreeNode.Nodes.Insert(0, trvConnectorsIn);

                    }

                    TreeNode trv_in = new TreeNode();
                    trv_in.Text = inputViewModel.Name;
                    trv_in.Tag = inputViewModel;
                    trv_in.ImageKey = "Input";
                    trv_in.SelectedImageKey = "Input";

                    inputViewModel.refTreeNode = trv_in;


                    trvConnectorsIn.Nodes.Add(trv_in);
                    keptInputs.Add((NetworkModel.ConnectorViewModel)particularInput.viewModelRef);
                }

            }

            // Stale view models are collected first, because removing from InputConnectors while
            // enumerating it would throw.
            List<ConnectorViewModel> toDel = new List<ConnectorViewModel>();
            foreach (var input in this.InputConnectors)
            {
                if (!keptInputs.Contains(input))
                    toDel.Add(input);

            }

            foreach (var input in toDel)
            {
                input.IsSelected = false;

                input.refCoreConnector = null;
                input.refTreeNode.Tag = null;
                // When a connector's group has no other child, the whole group node is removed
                // with it.
                if (input.refTreeNode.Parent.Nodes.Count == 1)
                    input.refTreeNode.Parent.Remove();
                else
                    input.refTreeNode.Remove();
                // eliminazione connettori agganciati
                while (input.AttachedConnections.Count > 0)
                {
                    // The loop relies on NullConnection removing the connection from this
                    // connector's AttachedConnections. Otherwise the count never drops and the
                    // loop does not end.
                    input.AttachedConnections[0].NullConnection();

                }
                // Removing runs inputConnectors_ItemsRemoved, which clears ParentNode and Type.
                this.InputConnectors.Remove(input);
            }


            bool reordered;
            //ordino gli input in base all'indice
            do
            {
                // Bubble sort on the core index, repeated until a pass makes no swap. [2,0,1]
                // becomes [0,2,1], then [0,1,2], and the next pass stops.
                reordered = false;
                for (var i = 0; i < inputConnectors.Count - 1; i++)
                {
                    if (this.inputConnectors[i].refCoreConnector.index > this.inputConnectors[i + 1].refCoreConnector.index)
                    {
                        reordered = true;

                        ConnectorViewModel itemToSwap = this.inputConnectors[i + 1];
                        var node = this.inputConnectors[i].ParentNode;
                        var type = this.inputConnectors[i].Type;

                        // Each index assignment counts as a remove plus an add. After these two
                        // lines, the item at i + 1 has just been reported removed and has no
                        // parent and an Undefined type, so the saved parent and type are put back.
                        this.inputConnectors[i + 1] = this.InputConnectors[i];
                        this.InputConnectors[i] = itemToSwap;

                        this.inputConnectors[i + 1].ParentNode = node;
                        this.inputConnectors[i + 1].Type = type;
                    }



                }

            } while (reordered);

        }

        /// <summary>
        /// Unlike generateInputs, this works by count. It assumes the existing view models belong
        /// to the first core outputs in key order. With too many view models it drops them from the
        /// end; otherwise it creates view models for the core outputs past the current count.
        /// </summary>
        protected virtual void generateOutputs()
        {
            // vedo quanti output ho "aggiunto"
            int output_number = this.OutputConnectors.Count;

            // Keys are copied once, so positions stay stable for the rest of the call.
            var keys = this.refCoreNode.outputConnectors.Keys.ToArray();

            if (output_number > this.refCoreNode.outputConnectors.Count)
            {
                // Removes the last view model until there is one per key, detaching tree entries
                // and connections as generateInputs does. It then returns without adding anything.
                while (this.OutputConnectors.Count > keys.Length)
                {
                    var output = this.OutputConnectors.Last();
                    output.IsSelected = false;
                    output.refTreeNode.Tag = null;
                    if (output.refTreeNode.Parent.Nodes.Count == 1)
                        output.refTreeNode.Parent.Remove();
                    else
                        output.refTreeNode.Remove();
                    // eliminazione connettori agganciati
                    while (output.AttachedConnections.Count > 0)
                    {
                        output.AttachedConnections[0].NullConnection();

                    }
                    this.OutputConnectors.Remove(output);
                }

                return;
            }

            //prendo i label preimpostati
            var label = predefinedOutputLabels();
            var types = predefinedOutputTypes();

            // Starts at the first core output with no view model. With 2 view models and 4 keys it
            // builds view models for keys[2] and keys[3], labelled with 3 and 4 unless a label
            // exists. types is indexed by the same position, so predefinedOutputTypes must return
            // at least one entry per key.
            for (var i = output_number; i < keys.Length; i++)
            {
                LogicCalculator.OutputConnector particularOutput = this.refCoreNode.outputConnectors[keys[i]];

                // se non ho label e guardo se c'è preimpostato e se non c'è uso "output #"
                if (String.IsNullOrEmpty(particularOutput.label))
                    if (i < label.Length)
                        particularOutput.label = label[i];
                    else
                        particularOutput.label = NetworkModel.Resources.NodesInfo.output_label + " " + (i + 1).ToString();


                // The type must derive from OutputViewModel and take the label string in its
                // constructor, or the next line throws.
                NetworkModel.Connectors.OutputViewModel outputViewModel = Activator.CreateInstance(types[i], particularOutput.label) as NetworkModel.Connectors.OutputViewModel;
                outputViewModel.refCoreConnector = particularOutput;
                particularOutput.viewModelRef = outputViewModel;

                this.OutputConnectors.Add(outputViewModel);

                TreeNode trvConnectorsIn = this.refTreeNode.Nodes["outputs"];

                if (trvConnectorsIn == null)
                {
                    trvConnectorsIn = new TreeNode();
                    trvConnectorsIn.Name = "outputs";
                    trvConnectorsIn.Text = "Outputs";
                    trvConnectorsIn.ImageKey = "Output";
                    trvConnectorsIn.SelectedImageKey = "Output";

                    // The outputs group goes right after the inputs group when there is one,
                    // otherwise first.
                    this.refTreeNode.Nodes.Insert(System.Math.Min(1, this.refTreeNode.Nodes.Count), trvConnectorsIn); // clamped as .NET does and mono does not

                }



                TreeNode trv_in = new TreeNode();
                trv_in.Text = outputViewModel.Name;
                trv_in.Tag = outputViewModel;
                trv_in.ImageKey = "Output";
                trv_in.SelectedImageKey = "Output";

                outputViewModel.refTreeNode = trv_in;
                trvConnectorsIn.Nodes.Add(trv_in);



            }

        }

        /// <summary>
        /// Follows refCoreNode.gateConnector. It adds a gate view model when the core node has a
        /// gate that the last gate view model is not bound to, and removes the last gate view model
        /// when the core node has no gate.
        /// </summary>
        protected virtual void generateGate()
        {

            if (this.refCoreNode.gateConnector != null)
            {
                // A repeated call with the same core gate adds nothing, since the last gate view
                // model is already bound to it.
                if (this.GateConnectors.Count == 0 ||
                    this.GateConnectors.Last().refCoreConnector != this.refCoreNode.gateConnector)
                {
                    // se non ho label uso quello predefinito del gate
                    if (String.IsNullOrEmpty(this.refCoreNode.gateConnector.label))
                        this.refCoreNode.gateConnector.label = Resources.NodesInfo.gate_label;


                    NetworkModel.Connectors.GateViewModel gateViewModel =  new NetworkModel.Connectors.GateViewModel(this.refCoreNode.gateConnector.label);
                    // The gate view model receives the node's grid refresh method.
                    gateViewModel.m_property_grid_refresh = property_grid_refresh;

                    gateViewModel.refCoreConnector = this.refCoreNode.gateConnector;
                    this.refCoreNode.gateConnector.viewModelRef = gateViewModel;

                    this.GateConnectors.Add(gateViewModel);

                    TreeNode trvConnectorsIn = this.refTreeNode.Nodes["others"];

                    if (trvConnectorsIn == null)
                    {
                        trvConnectorsIn = new TreeNode();
                        trvConnectorsIn.Name = "others";
                        trvConnectorsIn.Text = "Controllers";
                        trvConnectorsIn.ImageKey = "Other";
                        trvConnectorsIn.SelectedImageKey = "Other";

                        // The Controllers group goes third when both other groups exist, otherwise
                        // at the end of the current children.
                        this.refTreeNode.Nodes.Insert(System.Math.Min(2, this.refTreeNode.Nodes.Count), trvConnectorsIn); // clamped as .NET does and mono does not

                    }

                    TreeNode trv_in = new TreeNode();
                    trv_in.Text = gateViewModel.Name;
                    trv_in.Tag = gateViewModel;
                    trv_in.ImageKey = "Other";
                    trv_in.SelectedImageKey = "Other";

                    gateViewModel.refTreeNode = trv_in;


                    trvConnectorsIn.Nodes.Add(trv_in);
                }
            }
            else if (this.GateConnectors.Count > 0 && this.GateConnectors.Last().Type == ConnectorType.Gate)
            {
                // With no core gate, the last gate view model is torn down like a removed input:
                // deselected, taken out of the tree, its connections nulled, and removed from
                // GateConnectors.
                var input = this.GateConnectors.Last();
                input.IsSelected = false;
                input.refTreeNode.Tag = null;

                if (input.refTreeNode.Parent.Nodes.Count == 1)
                    input.refTreeNode.Parent.Remove();
                else
                    input.refTreeNode.Remove();

                while (input.AttachedConnections.Count > 0)
                {
                    input.AttachedConnections[0].NullConnection();
                }

                this.GateConnectors.Remove(input);
            }

        }

        #endregion

        #region  - Properties -

        /// <summary>
        /// A real change updates the core flag, lets generateGate add or remove the gate view
        /// model, and marks the network edited. PropertyChanged is raised even when the value was
        /// unchanged.
        /// </summary>
        [LogicModuleUtils.IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(30)]
        public bool gate_enabled
        {

            get
            {
                return this.refCoreNode.gateEnabled;
            }

            set
            {

                if (refCoreNode.gateEnabled != value)
                {
                    refCoreNode.gateEnabled = value;
                    generateGate();

                    node_edited();
                }

                OnPropertyChanged("gate_enabled");
            }
        }

        /// <summary>
        /// Changes only when the value differs and passes IsValidChannelNumber; other values are
        /// dropped silently. It raises no PropertyChanged itself. An accepted value reruns
        /// generateInputs against the core node.
        /// </summary>
        [LogicModuleUtils.IsCustomProperty(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(40)]
        [Browsable(true)]
        public int input_number
        {

            get
            {
                return this.refCoreNode.num_of_inputs;
            }

            set
            {

                if (this.refCoreNode.num_of_inputs != value && IsValidChannelNumber(value, Channel.Input))
                {
                    this.refCoreNode.num_of_inputs = value;
                    generateInputs();

                    node_edited();
                }
            }

        }

        /// <summary>
        /// Hidden from the grid, and updatePropertyEditorWhenSelected does not force it visible. An
        /// accepted value reruns generateOutputs.
        /// </summary>
        [LogicModuleUtils.IsCustomProperty(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(42)]
        [Browsable(false)]
        public int output_number
        {

            get
            {
                return this.refCoreNode.num_of_outputs;
            }

            set
            {

                if (this.refCoreNode.num_of_outputs != value && IsValidChannelNumber(value,Channel.Output) && value > 0)
                {
                    this.refCoreNode.num_of_outputs = value;
                    generateOutputs();

                    node_edited();
                }
            }

        }

        /// <summary>
        /// Logic matrix nodes need at least two inputs and at least one output, so 1 input is
        /// rejected. Every other node needs at least one of either.
        /// </summary>
        private bool IsValidChannelNumber(int value,Channel channel)
        {
            if((this is NetworkModel.Nodes.Logic.LogicMatrixViewModel)) // matrice
            {
                if (value > 1 && channel == Channel.Input) return true;
                if (value > 0 && channel == Channel.Output) return true;
            }
            else
            {
                if (value > 0) return true;
            }

            return false;
        }

        private enum Channel
        {
            Input,
            Output
        }



        #endregion

        #region variabili per la visualizzazione del label del nodo
        bool _showValue;
        public bool ShowValue
        {
            get
            {
                return this._showValue;
            }

            set
            {
                this._showValue = value;

                this.OnPropertyChanged("ShowValue");

            }
        }

        string _valueString = "";
        public string ValueString
        {
            get
            {
                return this._valueString;
            }

            set
            {
                this._valueString = value;

                this.OnPropertyChanged("ValueString");

            }
        }

        /// <summary>
        /// The text is always stored, but the label is only turned on while the network is
        /// simulating; m_network must be set.
        /// </summary>
        public void ShowLabelForNode(String text)
        {
            this.ValueString = text;

            
            if (!this.ShowValue && this.m_network.isSimulating)
                this.ShowValue = true;
        }
        /// <summary>
        /// Hides the label first, then clears its text.
        /// </summary>
        public void HideLabelForNode()
        {
            if (this.ShowValue)
                this.ShowValue = false;
            this.ValueString = "";
        }

        /// <summary>
        /// Connector value labels show only when the network is simulating and forces labels. The
        /// backing fields are read directly; they exist once initWithXml has run the three generate
        /// methods, each of which touches its collection property. Outside simulation, the node's
        /// own label is hidden and cleared as well.
        /// </summary>
        public void updateNodeVisualization()
        {

            bool doVisibility = this.m_network.SimForceLabels && this.m_network.isSimulating;


            foreach (ConnectorViewModel conn in this.inputConnectors)
            {
                conn.ShowValue = doVisibility;
            }
            foreach (ConnectorViewModel conn in this.gateConnectors)
            {
                conn.ShowValue = doVisibility;
            }
            foreach (ConnectorViewModel conn in this.outputConnectors)
            {
                conn.ShowValue = doVisibility;
            }

            if (!this.m_network.isSimulating)
                this.HideLabelForNode();
        }
        #endregion



        #region custom property



        /// <summary>
        /// Every descriptor member forwards to GlobalizedObject, so the property grid and
        /// TypeDescriptor.GetProperties see the properties as that base class describes them.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => base.GetAttributes();

        string ICustomTypeDescriptor.GetClassName()
        {
            return base.GetClassName();
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return base.GetComponentName();
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return base.GetConverter();
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return base.GetDefaultEvent();
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return base.GetDefaultProperty();
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return base.GetEditor(editorBaseType);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return base.GetEvents();
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return base.GetEvents(attributes);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return base.GetProperties();
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return base.GetProperties(attributes);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return base.GetPropertyOwner(pd);
        }


        #endregion



        /// <summary>
        /// Defaults copied into the core node by generateDefaultObject.
        /// </summary>
        protected int _default_input_number, _default_output_number;

        /// <summary>
        /// Backing field of Guid, set during initWithXml.
        /// </summary>
        private System.Guid _Guid;
        /// <summary>
        /// Backing field of ShowRecalculateNode.
        /// </summary>
        protected bool _ShowRecalculateNode;
    }
}
