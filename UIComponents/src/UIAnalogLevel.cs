/*
 * Models one level of an analog value: a color paired with a threshold held between 0 and 100. The
 * level writes both as attributes onto an XML element it is given. The color and the parent link
 * are left out of JSON serialization.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace UIComponents
{
    public class UIAnalogLevel : CollectibleObject
    {
        private MyColor _color;
        private int _threshold;
        [JsonIgnore]
        public UIAnalogVal _parent;

        public override string GetDefaultName()
        {
            return Resources.UIAnalogLevel.default_name;
        }

        public UIAnalogLevel()
        {
            // New levels start white; the threshold starts at 0.
            _color = new MyColor("255, 255, 255");
        }

        /// <summary>
        /// Writes onto the caller's element and never reassigns it; any existing color and
        /// threshold attributes are overwritten.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("color", _color.ToString());
            node.SetAttribute("threshold", _threshold.ToString());
        }

        [JsonIgnore]
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [IgnoreGridView]
        public UIAnalogVal parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "255,255,255")]
        [Browsable(true)]
        [PropertyOrder(30)]
        [JsonIgnore]
        public MyColor color
        {
            get { return _color; }
            set { _color = value; }
        }
        [Browsable(true)]
        [PropertyOrder(31)]
        public int threshold
        {
            get { return _threshold; }
            // Out-of-range input is clamped rather than rejected: 150 is stored as 100, and -5 as
            // 0.
            set
            {
                if (value < 0)
                    _threshold = 0;
                else if (value > 100)
                    _threshold = 100;
                else
                    _threshold = value;
            }
        }
    }
}
