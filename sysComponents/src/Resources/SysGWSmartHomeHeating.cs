using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace sysComponents.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class SysGWSmartHomeHeating
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal SysGWSmartHomeHeating()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("sysComponents.Resources.SysGWSmartHomeHeating", typeof(SysGWSmartHomeHeating).Assembly);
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

        internal static string heatLoadType { get { return Get("heatLoadType"); } }
        internal static string heatLoadTypeCat { get { return Get("heatLoadTypeCat"); } }
        internal static string heatLoadTypeDescription { get { return Get("heatLoadTypeDescription"); } }
        internal static string heatModeType { get { return Get("heatModeType"); } }
        internal static string heatModeTypeCat { get { return Get("heatModeTypeCat"); } }
        internal static string heatModeTypeDescription { get { return Get("heatModeTypeDescription"); } }
        internal static string knx_actual_temp_group { get { return Get("knx_actual_temp_group"); } }
        internal static string knx_actual_temp_groupCat { get { return Get("knx_actual_temp_groupCat"); } }
        internal static string knx_actual_temp_groupDescription { get { return Get("knx_actual_temp_groupDescription"); } }
        internal static string knx_modality_fb_group { get { return Get("knx_modality_fb_group"); } }
        internal static string knx_modality_fb_groupCat { get { return Get("knx_modality_fb_groupCat"); } }
        internal static string knx_modality_fb_groupDescription { get { return Get("knx_modality_fb_groupDescription"); } }
        internal static string knx_modality_group { get { return Get("knx_modality_group"); } }
        internal static string knx_modality_groupCat { get { return Get("knx_modality_groupCat"); } }
        internal static string knx_modality_groupDescription { get { return Get("knx_modality_groupDescription"); } }
        internal static string knx_setpoint_temp_fb_group { get { return Get("knx_setpoint_temp_fb_group"); } }
        internal static string knx_setpoint_temp_fb_groupCat { get { return Get("knx_setpoint_temp_fb_groupCat"); } }
        internal static string knx_setpoint_temp_fb_groupDescription { get { return Get("knx_setpoint_temp_fb_groupDescription"); } }
        internal static string knx_setpoint_temp_group { get { return Get("knx_setpoint_temp_group"); } }
        internal static string knx_setpoint_temp_groupCat { get { return Get("knx_setpoint_temp_groupCat"); } }
        internal static string knx_setpoint_temp_groupDescription { get { return Get("knx_setpoint_temp_groupDescription"); } }
        internal static string label { get { return Get("label"); } }
        internal static string name { get { return Get("name"); } }
        internal static string nameCat { get { return Get("nameCat"); } }
        internal static string nameDescription { get { return Get("nameDescription"); } }
        internal static string object_default_label { get { return Get("object_default_label"); } }
        internal static string object_description { get { return Get("object_description"); } }
        internal static string object_name_in_html { get { return Get("object_name_in_html"); } }
        internal static string selected_heating { get { return Get("selected_heating"); } }
        internal static string selected_heatingCat { get { return Get("selected_heatingCat"); } }
        internal static string selected_heatingDescription { get { return Get("selected_heatingDescription"); } }
        internal static string use_gateway { get { return Get("use_gateway"); } }
        internal static string use_gatewayCat { get { return Get("use_gatewayCat"); } }
        internal static string use_gatewayDescription { get { return Get("use_gatewayDescription"); } }
    }
}
