using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace sysComponents.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class SysGWSmartHomeAutomation
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal SysGWSmartHomeAutomation()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("sysComponents.Resources.SysGWSmartHomeAutomation", typeof(SysGWSmartHomeAutomation).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        private static string Get(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        internal static string advancedActuator { get { return Get("advancedActuator"); } }
        internal static string advancedActuatorCat { get { return Get("advancedActuatorCat"); } }
        internal static string advancedActuatorDescription { get { return Get("advancedActuatorDescription"); } }
        internal static string knx_move_group { get { return Get("knx_move_group"); } }
        internal static string knx_move_groupCat { get { return Get("knx_move_groupCat"); } }
        internal static string knx_move_groupDescription { get { return Get("knx_move_groupDescription"); } }
        internal static string knx_stop_step_group { get { return Get("knx_stop_step_group"); } }
        internal static string knx_stop_step_groupCat { get { return Get("knx_stop_step_groupCat"); } }
        internal static string knx_stop_step_groupDescription { get { return Get("knx_stop_step_groupDescription"); } }
        internal static string knx_value_fb_group { get { return Get("knx_value_fb_group"); } }
        internal static string knx_value_fb_groupCat { get { return Get("knx_value_fb_groupCat"); } }
        internal static string knx_value_fb_groupDescription { get { return Get("knx_value_fb_groupDescription"); } }
        internal static string knx_value_group { get { return Get("knx_value_group"); } }
        internal static string knx_value_groupCat { get { return Get("knx_value_groupCat"); } }
        internal static string knx_value_groupDescription { get { return Get("knx_value_groupDescription"); } }
        internal static string label { get { return Get("label"); } }
        internal static string name { get { return Get("name"); } }
        internal static string nameCat { get { return Get("nameCat"); } }
        internal static string nameDescription { get { return Get("nameDescription"); } }
        internal static string object_default_label { get { return Get("object_default_label"); } }
        internal static string object_description { get { return Get("object_description"); } }
        internal static string object_name_in_html { get { return Get("object_name_in_html"); } }
        internal static string selected_automation { get { return Get("selected_automation"); } }
        internal static string selected_automationCat { get { return Get("selected_automationCat"); } }
        internal static string selected_automationDescription { get { return Get("selected_automationDescription"); } }
        internal static string use_gateway { get { return Get("use_gateway"); } }
        internal static string use_gatewayCat { get { return Get("use_gatewayCat"); } }
        internal static string use_gatewayDescription { get { return Get("use_gatewayDescription"); } }
    }
}
