using System;

namespace sysComponents
{
    /// <summary>
    /// Root of the system tree: the configurator keeps it in the Tag of the first node of its
    /// "System" tree, and the other components find it there or through
    /// searchObjByType(typeof(SysComp)). Its labels come from Resources.SysComp.
    /// </summary>
    public class SysComp : SysGenericObj
    {
    }
}
