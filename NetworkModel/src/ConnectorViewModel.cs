/*
 * Connector view model for one input or output of a node. It wraps a back-end Connector whose
 * label and data back Name and ValueString. It also tracks the connections attached to it and
 * passes hotspot moves to them through HotspotUpdated. When the value is marked updated, the value
 * is shown, a dispatcher timer is started from the network's SimFadeTimeout, and the flag is
 * copied onto each attached connection; the tick clears the flag and hides the value unless the
 * network forces labels. Selection is mirrored into a WinForms tree node, and the
 * ICustomTypeDescriptor members hand off to the base class for the property grid.
 */
using System;
using System.Linq;
using System.Windows;

namespace NetworkModel
{   
    using LogicModuleUtils;
    using System.ComponentModel;
    using LogicCalculator;
    using commComponents.GlobalizedPropertyGrid;

    /// <summary>
    /// ViewModel that relates to a 'Connector.xaml' View.  This represents a 
    /// single InputConnector or OutputConnector on a NodeViewModel.
    /// </summary>
    public class ConnectorViewModel : AbstractModelBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Created on first read of AttachedConnections; ValueUpdated reads the field directly so
        /// it does not create an empty collection.
        /// </summary>
        private ImpObservableCollection<ConnectionViewModel> attachedConnections;
        private Point hotspot;
        private bool isSelected;
        public property_grid_refresh_Delegate m_property_grid_refresh;
        /// <summary>
        /// Tree node kept in step with IsSelected; may be null, in which case selection stays
        /// local.
        /// </summary>
        public System.Windows.Forms.TreeNode refTreeNode;

        //pointer to the back end logic module connector for propertygrid //NetworkModel Connector Holder
        public Connector refCoreConnector;

        #region update value live view logic (used by NodeViewModels and ConnectionViewModel)

        private bool _valueUpdated;

        #endregion

        #region ctor

        /// <summary>
        /// Creates a new connector with the given name.
        /// </summary>
        /// <param name="name">The name of the connector</param>
        public ConnectorViewModel(string name)
        {
            Name = name;
            Type = ConnectorType.Undefined;

            // The timer is created stopped; only the ValueUpdated setter starts it, and the tick
            // handler stops it again, so it fires once per update.
            updateTimeoutTimer = new System.Windows.Threading.DispatcherTimer();
            updateTimeoutTimer.Tick += new EventHandler(updateTimeoutTimer_Tick);
        }

        #endregion
        
        #region public members

        /// <summary>
        /// Indicates the name of this connector.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [PropertyOrder(1)]
        virtual public string Name
        {
            get
            {
                // Without a back-end connector the name reads as empty, and the setter does
                // nothing.
                if (refCoreConnector != null)
                {
                    return refCoreConnector.label;
                }
                return "";
            }
            set
            {
                //NOTE - this is Network opeation, override this function in subclass
                if (refCoreConnector == null)
                {
                    return;
                }
                // Assigning the current label returns early, so there is no change notification
                // and no node_edited call.
                if (refCoreConnector.label == value)
                {
                    return;
                }
                refCoreConnector.label = value;
                this.OnPropertyChanged("Name");
                // Requires ParentNode to be set; the node is told it was edited after each real
                // label change.
                ParentNode.node_edited();
            }
        }
        
        /// <summary>
        /// Indicates whether this is an input or output ConnectorViewModel.
        /// </summary>
        public ConnectorType Type { get; internal set; }
        
        /// <summary>
        /// Indicates if any ConnectionViewModel has been attached to this 
        /// ConnectorViewModel.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                foreach(ConnectionViewModel conn in AttachedConnections)
				{
					// A connection with one end still unset does not count, so a half-drawn
					// connection leaves IsConnected false while IsConnectionAttached is true.
					if (conn.SourceConnector != null && conn.DestConnector != null)
					{
						return true;
					}					
				}
                return false;
            }
        }
        
        /// <summary>
        /// Indicates if any ConnectionViewModel has been attached to this 
        /// ConnectorViewModel (even if it isn't fully connected on both sides).
        /// </summary>
        public bool IsConnectionAttached
        {
            get { return AttachedConnections.Count > 0; }
        }
        
        /// <summary>
        /// ConnectionViewModels attached to this ConnectorViewModel. 
        /// </summary>
        public ImpObservableCollection<ConnectionViewModel> AttachedConnections
        {
            get 
            {
                // The add and remove handlers are hooked once, when the collection is first
                // created.
                if (attachedConnections == null)
                {
                    attachedConnections = new ImpObservableCollection<ConnectionViewModel>();
                    attachedConnections.ItemsAdded += attachedConnections_ItemsAdded;
                    attachedConnections.ItemsRemoved += attachedConnections_ItemsRemoved;
                }
                return attachedConnections;
            }
        }
        
        /// <summary>
        /// A reference back to the Node that this Connector belongs to.
        /// </summary>
        public NodeViewModel ParentNode { get; internal set; }
        
        /// <summary>
        /// The position on the canvas where this connection flows through to / from.
        /// </summary>
        public Point Hotspot {
            get { return hotspot; } 
            set
            {
                // Equal points return early, so HotspotUpdated fires only on real moves;
                // connections listening to it recompute their routes.
                if (hotspot == value) { return; }
                    hotspot = value;

                OnHotspotUpdated();
            }
        }
        
        public void ConnectorValueUpdated()
        {
            // Setting ValueUpdated shows the value and starts the fade timer; the ValueString
            // notification makes bound labels reread the back-end data.
            ValueUpdated = true;
            OnPropertyChanged("ValueString");
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised when the position of the Hotspot property has changed.
        /// </summary>
        public event EventHandler<EventArgs> HotspotUpdated;

        #endregion
        
        #region Event Handlers
        void attachedConnections_ItemsAdded(object sender, CollectionItemsChangedEventArgs e)
        {
            // Each new connection is watched so that IsConnected is re-notified when its ends
            // change later.
            foreach (ConnectionViewModel conn in e.Items)
                conn.ConnectionChanged += connection_ConnectionChanged;
                
            // Zero here means the collection was empty before this batch, e.g. 1 item after adding
            // 1 gives 1 - 1 = 0; only that empty to non-empty step notifies here.
            if (AttachedConnections.Count - e.Items.Count == 0)
            {
                OnPropertyChanged("IsConnectionAttached");
                OnPropertyChanged("IsConnected");
            }
        }
    
        void attachedConnections_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e)
        {
            foreach (ConnectionViewModel conn in e.Items)
                conn.ConnectionChanged -= connection_ConnectionChanged;

            // Only the step to an empty collection notifies here; other changes come through
            // connection_ConnectionChanged.
            if (AttachedConnections.Count == 0)
            {
                OnPropertyChanged("IsConnectionAttached");
                OnPropertyChanged("IsConnected");
            }
        }
        void connection_ConnectionChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsConnectionAttached");
            OnPropertyChanged("IsConnected");
        }
        
        #endregion
        
        #region Notifications
        /// <summary>
        /// Notifies that the hotspot has been updated.
        /// </summary>
        private void OnHotspotUpdated()
        {
            this.OnPropertyChanged("Hotspot");
            
            if (HotspotUpdated != null)
                HotspotUpdated(this, EventArgs.Empty);
        }
        #endregion
        
        #region UI Logic
        /// <summary>
        /// Indicates whether this connector is currently selected.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; } 
            set 
            {
            	// Returning on an unchanged value stops the tree selection updates below from
            	// running again.
            	if (isSelected == value) { return; }
                isSelected = value;
                OnPropertyChanged("IsSelected");
                if (refTreeNode != null)
                {
                    if (isSelected)
                    {
                        refTreeNode.TreeView.SelectedNode = refTreeNode;
                    }
                    else
                    {
                        // On deselect, selection moves to the parent node's tree node only while
                        // this connector's tree node is still the selected one, so another item's
                        // selection is left alone.
                        if (refTreeNode.IsSelected)
                        {
                            refTreeNode.TreeView.SelectedNode = this.ParentNode.refTreeNode;
                        }
                    }
                }
            }
        }

        #endregion

        //timer to keep track of how long since value updated, and if to reset the updated boolean
        System.Windows.Threading.DispatcherTimer updateTimeoutTimer;

        void updateTimeoutTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each update show the value for one timeout period.
            updateTimeoutTimer.Stop();
            ValueUpdated = false;
            // With SimForceLabels set the value stays visible after the updated flag is cleared.
            if(!ParentNode.m_network.SimForceLabels)
                ShowValue = false; //update nodes normally to hide value.

        }


        private bool _showValue;
        public bool ValueUpdated
        {
            get { return _valueUpdated; }
            set
            {
                _valueUpdated = value;
                OnPropertyChanged("ValueUpdated");
                // Setting true starts the timer with an interval of SimFadeTimeout seconds, e.g. 2
                // gives a two-second display; this needs ParentNode and its network to be set.
                if (_valueUpdated)
                {
                    ShowValue = true;
                    updateTimeoutTimer.Interval = TimeSpan.FromSeconds(ParentNode.m_network.SimFadeTimeout);
                    updateTimeoutTimer.Start();
                }
                // Both true and false are copied to the attached connections so their highlight
                // follows this connector.
                if (attachedConnections != null)
                {
                    //update connections
                    foreach (ConnectionViewModel conn in attachedConnections)
                    {
                        conn.ValueUpdated = _valueUpdated;
                    }
                }
            } //indicate live animation to users
        }

        public bool ShowValue
        {
            get { return _showValue; }
            set
            {
                _showValue = value;
                OnPropertyChanged("ShowValue");
            }
        }

        public string ValueString
        {
            get
            {
                if (this.refCoreConnector == null) { return ""; }
                if (this.refCoreConnector.data == null) { return ""; }
                // A double array is shown as each element followed by a semicolon, e.g. {1.5, 2}
                // gives "1.5;2;", formatted with the current culture; any other data uses its own
                // ToString.
                if (this.refCoreConnector.data.GetType() == typeof(double[]))
                {
                    string ret = "";
                    foreach (double dbl in (double[])this.refCoreConnector.data)
                    {
                        ret += dbl.ToString() + ";";
                    }
                    return ret;
                }
                else
                {
                    return this.refCoreConnector.data.ToString();
                }
            }
        }

        /// <summary>
        /// Always false here and the setter ignores the value; being virtual, subclasses can supply
        /// real behaviour.
        /// </summary>
        virtual public bool inverted {
            get {
                return false;
            }
            set { }
        }

        virtual public bool gate_inverted
        {
            get
            {
                return false;
            }
            set { }
        }

        virtual public void updatePropertyEditorWhenSelected(){

        }
        /// <summary>
        /// Calls the refresh delegate only when one has been assigned.
        /// </summary>
        public void property_grid_refresh()
        {
            if (m_property_grid_refresh != null)
            {
                m_property_grid_refresh();
            }
        }

        /// <summary>
        /// Hands the value to the back-end connector and reports true in every case;
        /// refCoreConnector must be set.
        /// </summary>
        public bool TrySetValueString(object valueToSet){
            refCoreConnector.forceDataFromSym(valueToSet);
            return true;
        }

        #region type descriptor implementation

        /// <summary>
        /// Each ICustomTypeDescriptor member below returns the matching base-class result
        /// unchanged.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return base.GetAttributes();
        }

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

        object ICustomTypeDescriptor.GetEditor(System.Type editorBaseType)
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
    } 
}
