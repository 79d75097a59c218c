using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace sysComponents
{
    /// <summary>The RGB lamp's grid dropdown of the system's Hue gateways, by name.</summary>
    public class SysGatewayHueConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            return (context?.Instance as SysGenericObj)?.searchObjByType?.Invoke(typeof(SysGatewayHue), true) ?? Enumerable.Empty<object>();
        }

        // The lamp's gatewayHue setter takes no empty choice.
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return new StandardValuesCollection(Items(context).ToList()); }

        protected override string Text(object item) { return (string)Property(item, "name"); }
    }

    /// <summary>The elements (lights and groups) of the lamp's Hue gateway, by name; empty clears the choice.</summary>
    public class SysHueElementEditor : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            return (context?.Instance as SysRGBLamp)?.gatewayHue?.data?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }

        protected override string Text(object item) { return (string)Property(item, "name"); }
    }
}
