/*
 * Implements a camera element: init copies the camera's settings from its XML configuration node
 * into private fields, and each property setter writes its value back to my_node as an attribute,
 * usually also pushing it to the runtime object through set_qt_obj_property keyed by _guid.
 * Address, port, path and scheme changes go through UpdateUrls, which rebuilds the urlext and
 * urlloc attributes from the current fields, so the fields must be assigned before it runs.
 * Choosing a model fills in a preset path, ports, streaming flag and timestamp mode. Passwords are
 * resolved against the security password list of the first SysComp found, and
 * updatePropertyEditorWhenSelected shows or hides editor rows depending on use_rtsp and
 * native_res.
 */
using commComponents;
using commComponents.CustomAttributes;
using System.Drawing;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using sysComponents;
using Newtonsoft.Json.Linq;

namespace UIComponents
{
    [UIComponentPriority(20, 40)]
    public class UICamera : UIflashObj
    {
        private UICameraModel _model;
        /// <summary>
        /// The external address and port pair and the local pair are combined separately by
        /// UpdateUrls into urlext and urlloc.
        /// </summary>
        private string _extaddress;
        private string _locaddress;
        /// <summary>
        /// Reset to false at the start of its block in init, so a missing or unrecognised
        /// searchLocal attribute leaves it false.
        /// </summary>
        private bool _searchLocal;
        private string _username;
        /// <summary>
        /// Holds an entry taken from the SysComp password list; it stays null when no entry's index
        /// matches.
        /// </summary>
        private SysSecurityPassword _security_password;
        private string _path_to_img;
        private UICameraNativeResolution _native_res;
        private UICameraTimestampMode _add_timestamp;
        private bool _use_rtsp;
        private bool _audio_stream_on;
        /// <summary>
        /// Loaded from and saved to the vlc_options attribute, not to an attribute named after the
        /// property.
        /// </summary>
        private string _rtsp_options;
        private bool _useHttps;

        /// <summary>
        /// Default ports; init sets them back to 80 whenever the matching attribute is missing.
        /// </summary>
        private uint _extport = 80;
        private uint _locport = 80;

        
        public UICamera()
        {
            // Set in the constructor, so the trend-line type is in place before init is called.
            TypeForTrendLine = typeof(UICameraTrendLine);
        }

        //PreInit in UIElement dell'istanza significa che _guid viene inizializzato e sono noti tutti gli altri parametri
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            // The model is stored as the enum's integer value, and Int32.Parse throws on
            // non-numeric text; init assigns the field directly rather than through the model
            // property, so no preset path or port is applied while loading.
            if (XmlCfg.Attributes["model"]!=null)
            {

                _model=(UICameraModel)Int32.Parse(XmlCfg.Attributes["model"].Value);
            }
            else
            {
                // Without a model attribute, Generic is chosen and written back so the node gains
                // the attribute.
                _model = UICameraModel.Generic;
                ((XmlElement)my_node).SetAttribute("model", ((int)_model).ToString());
            }

			// Boolean attributes accept only "1" or "True"; any other text, such as "0" or "true",
			// leaves the field unchanged, which is false on a fresh instance.
			if (XmlCfg.Attributes["use_rtsp"] != null)
            {
                if (XmlCfg.Attributes["use_rtsp"].Value == "1" || XmlCfg.Attributes["use_rtsp"].Value == "True")
				{
                    _use_rtsp = true;
				}
			}
            
            if (XmlCfg.Attributes["stream_audio_enabled"] != null)
            {
                if (XmlCfg.Attributes["stream_audio_enabled"].Value == "1" || XmlCfg.Attributes["stream_audio_enabled"].Value == "True")
				{
                    _audio_stream_on = true;
				}
            }
            
            if (XmlCfg.Attributes["extaddress"]!=null)
            {
                _extaddress = XmlCfg.Attributes["extaddress"].Value;
            }
            
            // UInt32.Parse throws on negative or non-numeric text; a missing attribute resets the
            // port to 80.
            if (XmlCfg.Attributes["extport"] != null)
            {
                _extport = UInt32.Parse(XmlCfg.Attributes["extport"].Value);
            }
            else
            {
                _extport = 80;
            }
            
            if (XmlCfg.Attributes["locaddress"]!=null)
            {
                _locaddress = XmlCfg.Attributes["locaddress"].Value;            
            }
            
            if (XmlCfg.Attributes["locport"] != null)
            {
            	_locport = UInt32.Parse(XmlCfg.Attributes["locport"].Value);				
			}
			else
			{
				_locport = 80;
			}
            _searchLocal = false;
            if (XmlCfg.Attributes["searchLocal"] != null)
            {
                if (XmlCfg.Attributes["searchLocal"].Value == "1" || XmlCfg.Attributes["searchLocal"].Value == "True")
				{
                    _searchLocal = true;
				}
            }
            
            if (XmlCfg.Attributes["username"]!=null)
            {
                _username = XmlCfg.Attributes["username"].Value;     
            }

            // A security_password index takes precedence over a plain password attribute; the
            // password attribute is read only when no index attribute exists.
            if (XmlCfg.Attributes["security_password"] != null)
            {
                int security_password = -1;
                if (XmlCfg.Attributes["security_password"] != null)
                {
                    // If the text is not a number, TryParse sets security_password to 0, so the
                    // lookup below runs for index 0; -1 is skipped.
                    int.TryParse(XmlCfg.Attributes["security_password"].Value, out security_password);

                    if (security_password != -1)
                    {
                        var syslist = searchObjByType(typeof(SysComp), true);
                        if (syslist != null && syslist.Count > 0)
                        {
                            // Only the first SysComp returned is searched, and the first entry
                            // with a matching index is kept; with no match the field is left
                            // unchanged.
                            foreach (var ps in ((SysComp)syslist[0]).security_passwords)
                            {
                                if (ps.index == security_password)
                                {
                                    _security_password = ps;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (XmlCfg.Attributes["password"] != null)
            {
                // A plain password is added as a new entry in the shared password list, and the
                // element then refers to it by index.
                var password_str = XmlCfg.Attributes["password"].Value;
                SetSecurityPassword(password_str);
            }

            if (XmlCfg.Attributes["path_to_img"]!=null)
            {
                _path_to_img = XmlCfg.Attributes["path_to_img"].Value;            
            }
            
            if (XmlCfg.Attributes["native_res"] != null)
            {
                // Assigned directly, so obj_size is not recalculated from the resolution while
                // loading; without the attribute the field falls back to r320x240.
                _native_res=(UICameraNativeResolution)Int32.Parse(XmlCfg.Attributes["native_res"].Value);
            }
            else
            {
                _native_res = UICameraNativeResolution.r320x240;
            }

            // Timestamp mode defaults to enabled when the attribute is absent.
            _add_timestamp = UICameraTimestampMode.enabled;
            if (XmlCfg.Attributes["add_timestamp"] != null)
            {
                // Text "False" or "True" is rewritten to "0" or "1" on XmlCfg itself before
                // parsing, so the node keeps the numeric form; for example "True" becomes mode 1.
                if (XmlCfg.Attributes["add_timestamp"].Value == "False")
                    XmlCfg.Attributes["add_timestamp"].Value = "0";
                if (XmlCfg.Attributes["add_timestamp"].Value == "True")
                    XmlCfg.Attributes["add_timestamp"].Value = "1";
                _add_timestamp = (UICameraTimestampMode)Int32.Parse(XmlCfg.Attributes["add_timestamp"].Value);
            }

            if (XmlCfg.Attributes["vlc_options"] != null)
            {
                _rtsp_options = XmlCfg.Attributes["vlc_options"].Value;
            }
            if (XmlCfg.Attributes["use_https"] != null)
            {
                if (XmlCfg.Attributes["use_https"].Value == "1" || XmlCfg.Attributes["use_https"].Value == "True")
                {
                    _useHttps = true;
                }
            }

            CleanSavedProperties();
        }


        /// <summary>
        /// Adds the password to the first SysComp found, labelled "Password - " plus this element's
        /// name, saves the list with WriteSecurityPasswords, and assigns the new entry through the
        /// security_password property so its index and text reach my_node and the runtime object.
        /// With no SysComp nothing happens.
        /// </summary>
        void SetSecurityPassword(string password)
        {
            var syslist = searchObjByType(typeof(SysComp), true);
            if (syslist != null && syslist.Count > 0)
            {
                var syscomp = (SysComp)syslist[0];
                security_password = syscomp.addNewSecurityPassword("Password - " + _name, password);

                syscomp.WriteSecurityPasswords();

            }
        }

        /// <summary>
        /// Adds the base attributes, then fixes native_res to the raw integer 1 and the size to
        /// 640x480 on the new element's XML; the native_res property is not used, so no size logic
        /// runs here. Returns true.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            //aggiungo alcuni parametri fissati nel caso del PUT_IMAGE
            base.AdditionalInitToXmlElem(ref elem);
            elem.SetAttribute("native_res", "1");
            elem.SetAttribute("obj_width", "640");
            elem.SetAttribute("obj_height", "480");

            return true;
        }

        /// <summary>
        /// Hides or shows property-grid rows by setting the private field of each property's
        /// BrowsableAttribute through reflection, using the field name in
        /// commonDefs.BrowsableField. It runs on selection and again from the use_rtsp and
        /// native_res setters so the rows follow the current values.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(this);
            BrowsableAttribute bAttr;

            bAttr = (BrowsableAttribute)pdc["Scala"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, false);
            bAttr = (BrowsableAttribute)pdc["Graphic"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, false);
            bAttr = (BrowsableAttribute)pdc["Mirror"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bAttr, false);
            bAttr = (BrowsableAttribute)pdc["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, false);

            // obj_size is editable only for rCustom, while obj_scale_policy is hidden in every
            // case.
            bAttr = (BrowsableAttribute)pdc["obj_size"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, (native_res==UICameraNativeResolution.rCustom));
            bAttr = (BrowsableAttribute)pdc["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, false);


            // Audio and stream-option rows appear only in RTSP mode and use_https only outside it,
            // so the two groups never appear together.
            bAttr = (BrowsableAttribute)pdc["audio_stream_on"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, use_rtsp);
            bAttr = (BrowsableAttribute)pdc["rtsp_options"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, use_rtsp);
            bAttr = (BrowsableAttribute)pdc["use_https"].Attributes[typeof(BrowsableAttribute)];
            bAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bAttr, !use_rtsp);
        }

        public override bool SupportPinCode()
        {
            return false;
        }

        /// <summary>
        /// After the password list is edited, re-binds to the entry with the same index so the new
        /// password text reaches my_node and the runtime object; with no current password or no
        /// matching index nothing changes.
        /// </summary>
        public override void updatePasswordAfterEdit(List<SysSecurityPassword> ps_list)
        {
            if (_security_password != null)
            {
                foreach (var ps in ps_list)
                {
                    if (ps.index == _security_password.index)
                    {
                        security_password = ps;
                        break;
                    }
                }
            }
        }

        private void UpdateUrls()
        {
            string scheme = _useHttps ? "https" : "http";
            ((XmlElement)my_node).SetAttribute("urlext", scheme + "://" + _extaddress + ":" + _extport.ToString() + "/" + _path_to_img);
            ((XmlElement)my_node).SetAttribute("urlloc", scheme + "://" + _locaddress + ":" + _locport.ToString() + "/" + _path_to_img);
        }

        public override bool SupportIntegratedText() { return false; }

        #region PROPERTIES


        [Browsable(true),
        TypeConverter(typeof(MyEnumExpandableConverter)),
        GlobalizedPropertyGrid.PropertyOrder(28)]
        public UICameraModel model
        {
            get { return _model; }
            set
            {
                // The chosen model is written before the presets are applied; a model with no case
                // below, such as Generic, keeps the current values but still has them rewritten to
                // the node.
                _model = value;
                ((XmlElement)my_node).SetAttribute("model", ((int)value).ToString());

                switch (_model)
                {
                    //JPEG
                    case UICameraModel.Axis_JPG:
                        _path_to_img = "axis-cgi/jpg/image.cgi";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Mobotix:
                        _path_to_img = "record/current.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.DLink:
                        _path_to_img = "cgi-bin/video.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.DLink2:
                        _path_to_img = "image.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel._2NCamera:
                        _path_to_img = "enu/camera640x480.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Sanyo:
                        _path_to_img = "liveimg.cgi?serverpush=0&jpeg=1&stream=1";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.SanyoVDC:
                        _path_to_img = "liveimg.cgi?serverpush=0&jpeg=1&stream=3";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Aviosys:
                        _path_to_img = "Jpeg/CamImg.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Benke:
                        _path_to_img="jpg/image.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Siemens:
                        _path_to_img = "cgi-bin/viewer/video.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.TCS:
                        _path_to_img = "video.jpg";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    // This case moves both ports to 12000 and disables the timestamp; the other
                    // cases change at most the local port.
                    case UICameraModel.TCS_gateway:
                        _path_to_img = "singleframe";
                        _add_timestamp = UICameraTimestampMode.disabled;
                        _extport = 12000;
                        _locport = 12000;
                        _use_rtsp = false;
                        break;
                    case UICameraModel.Planet_JPG:
                        _path_to_img = "GetImage.cgi";
                        _add_timestamp = UICameraTimestampMode.enabled;
                        _use_rtsp = false;
                        break;
                    // Streaming cases set only the local port to 554 and the RTSP flag, leaving
                    // _extport and the timestamp mode as they were.
                    case UICameraModel.Planet_RTPS:
                        _path_to_img = "v2";
						_locport = 554;
						_use_rtsp = true;
                        break;
                    case UICameraModel.Ubiquiti_0:
                        _path_to_img = "live/ch00_0";
						_locport = 554;
						_use_rtsp = true;
                        break;
                    case UICameraModel.Ubiquiti_1:
                        _path_to_img = "live/ch01_0";
						_locport = 554;
						_use_rtsp = true;
                        break;
                    case UICameraModel.Ubiquiti_2:
                        _path_to_img = "live/ch02_0";
						_locport = 554;
						_use_rtsp = true;
                        break;
                    case UICameraModel.Ubiquiti_JPG:
                        _path_to_img = "snapshot.cgi?chan=0";
						_add_timestamp = UICameraTimestampMode.enabled;
						_locport = 80;
						_use_rtsp = false;
						break;
                    case UICameraModel.Axis_H264:
                        _path_to_img = "axis-media/media.amp?videocodec=h264";
						_locport = 554;
						_use_rtsp = true;
                        break;
                    // The only case that selects the special timestamp mode.
                    case UICameraModel.HikvisionDVR:
                        _path_to_img = "Streaming/channels/101/picture";
                        _locport = 80;
                        _add_timestamp = UICameraTimestampMode.special;
                        _use_rtsp = false;
                        break;

                }
                ((XmlElement)my_node).SetAttribute("path_to_img", _path_to_img);
                ((XmlElement)my_node).SetAttribute("extaddress", _extaddress);
                ((XmlElement)my_node).SetAttribute("extport", _extport.ToString());
                ((XmlElement)my_node).SetAttribute("locport", _locport.ToString());
                // URLs are rebuilt after the path and ports are written; extaddress is rewritten
                // with its current value, while locaddress is not written here.
                UpdateUrls();
				((XmlElement)my_node).SetAttribute("use_rtsp", _use_rtsp ? "1" : "0");
                ((XmlElement)my_node).SetAttribute("add_timestamp", ((int)_add_timestamp).ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(29)]
        public bool use_rtsp
        {
            get { return _use_rtsp; }
            set
            {
                // Refreshes the editor after the change so the RTSP-only rows and the use_https
                // row switch visibility.
                _use_rtsp = value;
                ((XmlElement)my_node).SetAttribute("use_rtsp", value ? "1" : "0");
                set_qt_obj_property(_guid, "useRtsp", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [MultiSelect(SupportMultiSelect = false), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(45)]
        public string rtsp_options
        {
            get { return _rtsp_options; }
            set
            {
                // The value goes to the vlc_options attribute and to the runtime property
                // vlcOptions.
                _rtsp_options = value;
                ((XmlElement)my_node).SetAttribute("vlc_options", value);
                set_qt_obj_property(_guid, "vlcOptions", value);
            }
        }
        
        [MultiSelect(SupportMultiSelect = false), TypeConverter(typeof(MyBoolConverter)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(46)]
        public bool audio_stream_on
        {
            get { return _audio_stream_on; }
            set
            {
                // Only the XML attribute is updated; no runtime property is set for audio.
                _audio_stream_on = value;
                ((XmlElement)my_node).SetAttribute("stream_audio_enabled", value ? "1" : "0");
            }
        }

        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(50)]
        public string path_to_img
        {
            get { return _path_to_img; }
            set
            {
                // The path is stored, then both URLs are rebuilt, since it is the last segment of
                // each.
                _path_to_img = value;
                ((XmlElement)my_node).SetAttribute("path_to_img", value);
                UpdateUrls();
                set_qt_obj_property(_guid, "pathToImg", value);
            }
        }

        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(51)]
        public string extaddress
        {
            get { return _extaddress; }
            set
            {
                _extaddress = value;
                ((XmlElement)my_node).SetAttribute("extaddress", value);               
                UpdateUrls();
                set_qt_obj_property(_guid, "extAddress", value);
            }
        }

        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(52)]
        public uint extport
        {
            get { return _extport; }
            set
            {
                _extport = value;
                ((XmlElement)my_node).SetAttribute("extport", value.ToString());
                UpdateUrls();
                set_qt_obj_property(_guid, "extPort", value.ToString());
            }
        }
        
        [TypeConverter(typeof(MyBoolConverter)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(53)]
        public bool searchLocal
        {
            get { return _searchLocal; }
            set
            {
                // Stored as "1" or "0", the same forms init accepts for this attribute besides
                // "True".
                _searchLocal = value;
                ((XmlElement)my_node).SetAttribute("searchLocal", value ? "1" : "0");
                set_qt_obj_property(_guid, "searchLocal", value.ToString());
            }
        }


        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(54)]
        public string locaddress
        {
            get { return _locaddress; }
            set
            {
                _locaddress = value;
                ((XmlElement)my_node).SetAttribute("locaddress", value);
                UpdateUrls();
                set_qt_obj_property(_guid, "locAddress", value);
            }
        }

        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(55)]
        public uint locport
        {
            get { return _locport; }
            set
            {
                _locport = value;
                ((XmlElement)my_node).SetAttribute("locport", value.ToString());
                UpdateUrls();
                set_qt_obj_property(_guid, "locPort", value.ToString());
            }
        }


        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(56)]
        public string username
        {
            get { return _username; }
            set
            {
                _username = value;
                ((XmlElement)my_node).SetAttribute("username", value);
                set_qt_obj_property(_guid, "username", value);
            }
        }

        [Editor(typeof(SysSecurityPasswordCollectionEditorSelector), typeof(UITypeEditor)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(57)]
        public SysSecurityPassword security_password
        {
            get { return _security_password; }
            set
            {
                // Requires a non-null value, since its index and password are read; the index is
                // the stored link that init resolves, and the password text is also written to the
                // node and the runtime object.
                _security_password = value;
                ((XmlElement)my_node).SetAttribute("security_password", value.index.ToString());

                set_qt_obj_property(_guid, "password", value.password);
                ((XmlElement)my_node).SetAttribute("password", value.password);
            }
        }


        [TypeConverter(typeof(MyEnumExpandableConverter)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(60)]
        public UICameraTimestampMode addTimestamp
        {
            get { return _add_timestamp; }
            set
            {
                // The runtime object and the node both receive the mode as its integer value.
                _add_timestamp = value;

                set_qt_obj_property(_guid, "timestampOpt", ((int)_add_timestamp).ToString());
                ((XmlElement)my_node).SetAttribute("add_timestamp", ((int)_add_timestamp).ToString());

            }
        }


        [TypeConverter(typeof(MyEnumExpandableConverter)), Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(80)]
        public UICameraNativeResolution native_res
        {
            get { return _native_res; }
            set
            {
                // Each preset replaces obj_size; rFull also moves the element to the origin and
                // uses -1 by -1, and rCustom starts from 320x240, then becomes editable through
                // the editor refresh below.
                _native_res = value;
                ((XmlElement)my_node).SetAttribute("native_res", ((int)value).ToString());

                switch (_native_res)
                {
                    case UICameraNativeResolution.r320x240:
                        obj_size = new Size(320,240);
                        break;
                    case UICameraNativeResolution.r640x480:
                        obj_size = new Size(640,480);
                        break;
                    case UICameraNativeResolution.rFull:
                        Posizione = new Point(0, 0);
                        obj_size = new Size(-1,-1);
                        break;
                    case UICameraNativeResolution.rCustom:
                        obj_size = new Size(320,240);
                        break;
                }
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true), TypeConverter(typeof(MyBoolConverter)),
        GlobalizedPropertyGrid.PropertyOrder(47)]
        public bool use_https
        {
            get { return _useHttps; }
            set {
                // Toggling changes only the scheme prefix of urlext and urlloc, which are rebuilt
                // before the attribute is saved.
                _useHttps = value;

                UpdateUrls();

                ((XmlElement)my_node).SetAttribute("use_https", value ? "1" : "0");
                set_qt_obj_property(_guid, "useHttps", value.ToString());
            }
        }

        #endregion
    }
}
