/*
 * Provides a web browser element whose URL, fullscreen state and navigation bar flag are kept both
 * in fields and as attributes of the element's XML node, with the URL and bar flag also pushed to
 * an object through set_qt_obj_property. Setters keep these in step by writing the field, the
 * matching attribute and, where used, the pushed property. init runs first: it loads the
 * attributes without going through the fullscreen setter, then records the current position and
 * size as the geometry to restore when fullscreen is turned off. The fullscreen setter swaps
 * between that saved geometry and a full-page placement, then refreshes which rows the property
 * grid shows.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Xml;
using Utils;

namespace UIComponents
{
    [UIComponentPriority(5,21)]

    public class UIWebBrowser : UIflashObj
    {
        const string QtWatchProcess = "QtWebEngineProcess";

        private string _browser_url;
        private bool _fullscreen;
        private bool _showNavigationBar;
        /// <summary>
        /// Position and size to restore when leaving fullscreen; a saved width or height of -1 is
        /// the fullscreen size itself.
        /// </summary>
        int x_nfs, y_nfs, h_nfs, w_nfs;

        public override Boolean SupportIntegratedText()
        {
            return false; 
        }


        [PropertyOrder(30)]
        [Browsable(true)]
        public string browser_url
        {
            get { return _browser_url; }
            set {
                // Every assignment writes the field, the url attribute and the pushed url
                // property, even when the value is unchanged.
                _browser_url = value;
                ((XmlElement)my_node).SetAttribute("url", value);
                set_qt_obj_property(_guid, "url", value);
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(40)]
        public Boolean fullscreen
        {
            get {
                return _fullscreen;
            }
            set {
                // Acting only on a real change keeps a repeated true from overwriting the saved
                // geometry with the full-page placement.
                if (value != _fullscreen)
                {
                    _fullscreen = value;
                    ((XmlElement)my_node).SetAttribute("fullscreen", value ? "1" : "0");
                    if (fullscreen)
                    {
                        // Save the windowed geometry before moving to the origin; while fullscreen
                        // the size is -1 by -1, which is why the restore path checks for -1.
                        x_nfs = this.Posizione.X;
                        y_nfs = this.Posizione.Y;
                        w_nfs = obj_size.Width;
                        h_nfs = obj_size.Height;

                        this.Posizione = new Point(0, 0);
                        obj_size = new Size(-1, -1);
                    }
                    else
                    {
                        // A saved -1 is the fullscreen size, so restoring it would keep the
                        // element full-page; 900 by 600 replaces it.
                        if ((w_nfs == -1) || (h_nfs == -1))
                        {
                            w_nfs = 900;
                            h_nfs = 600;
                        }
                        this.Posizione = new Point(x_nfs, y_nfs);
                        obj_size = new Size(w_nfs, h_nfs);
                    }
                    // Refresh the grid so the obj_size row appears or hides with the new state.
                    updatePropertyEditorWhenSelected();

                }
            }
        }

        
        [Browsable(true)]
        [PropertyOrder(50)]
        [TypeConverter(typeof(MyBoolConverter))]
        public Boolean ShowNavigationBar { get => _showNavigationBar; 
            set { 
                // Stored as 1 or 0 both in the show_nav_bar attribute and in the pushed showNavBar
                // property.
                _showNavigationBar = value;
                ((XmlElement)my_node).SetAttribute("show_nav_bar", value?"1":"0");
                set_qt_obj_property(guid, "showNavBar", (value?"1":"0"));
            } 
        }

    


        public UIWebBrowser()
        {

        }
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            // A missing url attribute becomes an empty string.
            if (XmlCfg.Attributes["url"] != null)
                _browser_url = XmlCfg.Attributes["url"].Value;
            else
                _browser_url = "";


            // Fullscreen is on for "1" or any casing of "true"; any other value or no attribute
            // leaves it off, and setting the field directly skips the setter's geometry swap.
            _fullscreen = false;
            if (XmlCfg.Attributes["fullscreen"] != null)
            {
                String s = XmlCfg.Attributes["fullscreen"].Value;
                if (!String.IsNullOrEmpty(s))
                    _fullscreen = (s == "1" || s.ToLower() == "true");
            }

            if (!fullscreen)
            {
                // The -1 check reads values saved by an earlier init or by the fullscreen setter;
                // on a first call the fields are still 0, so the loaded size is kept.
                if ((w_nfs == -1) || (h_nfs == -1))
                {
                    obj_size = new Size(900, 600);
                }
            }

            // With no attribute the setter runs, so the default true is also written to the XML
            // and pushed; an existing attribute sets only the field, and any value other than 1
            // means hidden.
            if (XmlCfg.Attributes["show_nav_bar"] == null)
                ShowNavigationBar = true;
            else
            {
                String s = XmlCfg.Attributes["show_nav_bar"].Value;
                this._showNavigationBar = s == "1";
            }

            // Snapshot the loaded geometry as the restore point; if the element loaded fullscreen
            // this may hold -1, which the setter replaces with 900 by 600.
            x_nfs = this.Posizione.X;
            y_nfs = this.Posizione.Y;
            w_nfs = obj_size.Width;
            h_nfs = obj_size.Height;
            CleanSavedProperties();
        }


        override public Boolean AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);

            // New elements get a 900 by 600 size, the same default used when leaving fullscreen
            // with no windowed size saved.
            elem.SetAttribute("obj_width", "", "900");
            elem.SetAttribute("obj_height", "", "600");
            return true;
        }

        override public void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Each named property is hidden by setting, through reflection, the private field of
            // its BrowsableAttribute whose name is in commonDefs.BrowsableField; each name must
            // exist on this object, or the lookup returns null and the call throws.
            PropertyDescriptorCollection myPropertyDescriptorCollection = TypeDescriptor.GetProperties(this);

            BrowsableAttribute attr = (BrowsableAttribute)myPropertyDescriptorCollection["Scala"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["Graphic"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["Mirror"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);


            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_color"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_opacity"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_radius"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_border_color"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_border_thickness"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["bg_size"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["internal_obj_scale"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, false);

            attr = (BrowsableAttribute)myPropertyDescriptorCollection["obj_size"].Attributes[typeof(BrowsableAttribute)];
            // obj_size stays visible only while windowed, since in fullscreen the size is fixed at
            // -1 by -1.
            attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attr, !_fullscreen);

            // Runs once after all flags are changed so the grid picks them up together.
            propEditorRefresh();
        }
    }
}
