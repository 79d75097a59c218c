using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using LogicCalculator;
using LogicModuleUtils;
using System.Xml;

using ConnectorViewModelList = System.Collections.Generic.IEnumerable<NetworkModel.ConnectorViewModel>;
namespace NetworkModel
{
    /// <summary>
    /// ViewModel that relates to the 'Connection.xaml' View.
    /// </summary>
    public sealed class ConnectionViewModel : AbstractModelBase
    {
        /// <summary>
        /// A wire from an output to an input connector. Setting an end through its setter adds this
        /// wire to that connector's AttachedConnections and makes the wire follow its hotspot.
        /// </summary>
        private ConnectorViewModel sourceConnector;
        private ConnectorViewModel destConnector;
        private Point sourceConnectorHotspot;
        private Point destConnectorHotspot;
        private object points; // a PointCollection: typed object so the model loads where WPF is missing
        
        /// <summary>
        /// Creates a new blank connection between 2 connectors.
        /// </summary>
        public ConnectionViewModel() 
        {
        }
        
        /// <summary>
        /// Creates a new connection between 2 given connectors.
        /// </summary>
        public ConnectionViewModel(ConnectorViewModel sourceConnectorViewModel,
                                    ConnectorViewModel destinationConnectorViewModel)
        {            
            // These assignments bypass the setters. The wire is not added to either
            // AttachedConnections, does not follow hotspot moves, and has no Points until a
            // hotspot is set.
            sourceConnector = sourceConnectorViewModel;
            destConnector = destinationConnectorViewModel;
        }
        
        /// <summary>
        /// Indicates the source / output connector of the connection.  Can be null if
        /// the source connector is still being decided by the user.
        /// </summary>
        public ConnectorViewModel SourceConnector
        {
            get
            {
            	return sourceConnector;
            } 
            set 
            {
            	// Returning on the same connector stops the wire from being added twice and the
            	// handler from being subscribed twice.
            	if (this.sourceConnector == value) { return; }
                // Detach from the old connector first, so that it stops counting this wire and
                // stops moving its end.
                if (this.sourceConnector != null)
                {
                    this.sourceConnector.AttachedConnections.Remove(this);
                    this.sourceConnector.HotspotUpdated -= this.sourceConnector_HotspotUpdated;
                }
                
                this.sourceConnector = value;
                
                if (this.sourceConnector != null)
                {
                    this.sourceConnector.AttachedConnections.Add(this);
                	this.sourceConnector.HotspotUpdated += this.sourceConnector_HotspotUpdated;
                	SourceConnectorHotspot = this.sourceConnector.Hotspot;
                }                
				this.OnPropertyChanged("SourceConnector");
                OnConnectionChanged();
            }
        }
        
        /// <summary>
        /// Indicates the destination / input connector of the connection.  Can be null if
        /// the destination connector is still being decided by the user.
        /// </summary>
        public ConnectorViewModel DestConnector
        {
            get
            {
            	return destConnector;
            } 
            set 
            {
                if (destConnector == value) { return; }
                if (destConnector != null)
                {
                    destConnector.AttachedConnections.Remove(this);
                    destConnector.HotspotUpdated -= destConnector_HotspotUpdated;
                }
                
            	
                destConnector = value;
                
                
                if (destConnector != null)
                {
                    destConnector.AttachedConnections.Add(this);
                    destConnector.HotspotUpdated += destConnector_HotspotUpdated;
                    DestConnectorHotspot = destConnector.Hotspot;
                }
                OnPropertyChanged("DestConnector");
                OnConnectionChanged();
            } 
        }
        
        /// <summary>
        /// Position of the source connector's hotspot.  This is a 
        /// projected property from SourceConnector.Hotspot
        /// and is needed because we need to be able to bind to this value
        /// with a OneWay binding into the PointCollection Points.
        /// </summary>
        public Point SourceConnectorHotspot
        {
            get { return sourceConnectorHotspot; }
            set 
            {
                // Store the value before recomputing, because ComputeConnectionPoints reads both
                // hotspots.
                sourceConnectorHotspot = value;
                try {
                    ComputeConnectionPoints();
                } catch (System.IO.FileNotFoundException) {
                    // WPF's point collection is missing where the editor does not run (mono).
                }
                OnPropertyChanged("SourceConnectorHotspot");
            }
        }
        
        /// <summary>
        /// Position of the destination connector's hotspot.  This is a 
        /// projected property from DestConnector.Hotspot
        /// and is needed because we need to be able to bind to this value
        /// with a OneWay binding into the PointCollection Points.
        /// </summary>
        public Point DestConnectorHotspot 
        {
            get { return destConnectorHotspot; }
            set
            {
                destConnectorHotspot = value;
                try {
                    ComputeConnectionPoints();
                } catch (System.IO.FileNotFoundException) {
                    // WPF's point collection is missing where the editor does not run (mono).
                }
                OnPropertyChanged("DestConnectorHotspot");
            }
        }
        
        /// <summary>
        /// X,Y points that describe the route to draw the line required to 
        /// draw this connection.
        /// 
        /// Do not bind to this directly, instead bind to RouteGeometry for a good balance between
        /// perf and simplicity.
        /// </summary>
        public PointCollection Points
        {
            get { return (PointCollection)points; }
            set
            {
                points = value;
                OnPropertyChanged("Points");
            }
        }
        
        
        public event EventHandler<EventArgs> ConnectionChanged;
        private void OnConnectionChanged()
        {
            if (ConnectionChanged != null)
                ConnectionChanged(this, EventArgs.Empty);
            // This runs only on the assignment that leaves both ends null. A setter given the
            // value it already holds returns before reaching here.
            if (destConnector == null && sourceConnector == null)
                OnConnectionNulled();
        }


        void sourceConnector_HotspotUpdated(object sender, EventArgs e)
        {
            SourceConnectorHotspot = SourceConnector.Hotspot;
        }
        void destConnector_HotspotUpdated(object sender, EventArgs e)
        {
            DestConnectorHotspot = DestConnector.Hotspot;
        }

        /// <summary>
        /// Builds four points: the source hotspot, two control points pulled horizontally away from
        /// each end, and the destination hotspot. The pull is 70% of the horizontal gap, capped at
        /// 200. Its minimum is 50, or 80 when the destination lies left of the source, so the wire
        /// loops outward.
        /// </summary>
        private void ComputeConnectionPoints()
        {
            PointCollection cp = new PointCollection();
            
            const int margin = 6;
            
            cp.Add(SourceConnectorHotspot);
            
            // The margin is taken once for each end. E.g. source (0,0) and dest (300,50) give dx =
            // 288 and pull min(201.6, 200) = 200, so the control points are (206,0) and (94,50).
            // With dest (-100,0), dx = -112 and pull max(78.4, 80) = 80, giving (86,0) and
            // (-186,0).
            double dx = DestConnectorHotspot.X - SourceConnectorHotspot.X - margin * 2;
            double dy = DestConnectorHotspot.Y - SourceConnectorHotspot.Y;
            double dist = Math.Abs(dx);

            double cntlPtXOffSet;
            if (dx > 0)
            {
                //dx >0 means dest node is to the right of source node
                cntlPtXOffSet = Math.Min(dist* 0.7, 200);
                cntlPtXOffSet = Math.Max(cntlPtXOffSet, 50);
            }
            else
            {
                cntlPtXOffSet = Math.Min(dist * 0.7, 200);
                cntlPtXOffSet = Math.Max(cntlPtXOffSet, 80);
            }

            cp.Add(new Point(SourceConnectorHotspot.X + cntlPtXOffSet + margin,
                                SourceConnectorHotspot.Y));
            cp.Add(new Point(
                                DestConnectorHotspot.X - cntlPtXOffSet - margin,
                                DestConnectorHotspot.Y));
            
            cp.Add(DestConnectorHotspot);
            
            // A frozen collection cannot be changed, so every move builds a new one and assigns
            // it.
            cp.Freeze();
            this.Points = cp;
        }

        /// <summary>
        /// Writes only when both ends are set; otherwise the element is left as it was. DestIsGate
        /// is added only when the destination's core connector is exactly a GateConnector, not a
        /// subclass of it.
        /// </summary>
        public void saveXmlNode(ref XmlElement XmlCfg)
        {
            if (this.SourceConnector != null && this.DestConnector != null)
            {
                XmlCfg.SetAttribute("SourceNode", this.SourceConnector.refCoreConnector.parentNode.GUID);
                XmlCfg.SetAttribute("SourceIndex", this.SourceConnector.refCoreConnector.index.ToString());
                XmlCfg.SetAttribute("DestNode", this.DestConnector.refCoreConnector.parentNode.GUID);
                XmlCfg.SetAttribute("DestIndex", this.DestConnector.refCoreConnector.index.ToString());
                if (this.DestConnector.refCoreConnector.GetType() == typeof(GateConnector))
                {
                    XmlCfg.SetAttribute("DestIsGate", "1");
                }
            }
        }

        //---user run time view items - not saved and kept track of via logic core

        private bool _valueUpdated;
        /// <summary>
        /// Live-view flag pushed here by the connectors' ValueUpdated; it is not saved. It notifies
        /// on every set, even when the value is unchanged.
        /// </summary>
        public bool ValueUpdated
        {
            get { return _valueUpdated; }
            set
            {
                _valueUpdated = value;
                OnPropertyChanged("ValueUpdated");
            }
        }


        public event EventHandler<EventArgs> ConnectionNulled;

        /// <summary>
        /// Unlinks the wire from both connectors and from the core ports, then clears both ends,
        /// which raises ConnectionNulled.
        /// </summary>
        public void NullConnection()
        {
            try
            {
                if (SourceConnector != null)
                    SourceConnector.AttachedConnections.Remove(this);
                if (DestConnector != null)
                    DestConnector.AttachedConnections.Remove(this);
                // This runs before the ends are cleared because it reads both of them. The casts
                // require an OutputConnector source and an InputConnector destination. Any
                // exception stops the method before the ends are cleared.
                if (SourceConnector != null && DestConnector != null)
                {
                    var outputConnector = (OutputConnector)sourceConnector.refCoreConnector;
                    var inputConnector = (InputConnector)destConnector.refCoreConnector;
                    if (outputConnector.connectedPorts.Contains(inputConnector))
                        outputConnector.connectedPorts.Remove(inputConnector);
                }
                SourceConnector = null;
                DestConnector = null;
            }
            catch
            {
            }
        }

        private void OnConnectionNulled()
        {
            if (ConnectionNulled != null)
            {
                ConnectionNulled(this, 
                EventArgs.Empty);
            }
        }

    } 
}
