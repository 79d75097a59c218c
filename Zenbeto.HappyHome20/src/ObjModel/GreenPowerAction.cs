/*
 * Defines an action base carrying ButtonMask and three SerializeAlways-marked subclasses: a device
 * command, a group command and a property write, each naming its target and payload.
 */
using Zenbeto.HappyHome20.Attributes;
using System.Text.Json.Serialization;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class GreenPowerAction
    {
        public GreenPowerAction() { }


        public int ButtonMask { get; set; }
    }

    [SerializeAlways]
    public class GreenPowerActionDeviceCommand : GreenPowerAction
    {
        public string FunctionChannel { get; set; }
        public string CommandName { get; set; }
        /// <summary>
        /// Parameters is an object array, so arguments of any type and count can be passed, and it
        /// may be left null.
        /// </summary>
        public object[] Parameters { get; set; }
    }

    [SerializeAlways]
    public class GreenPowerActionGroupCommand : GreenPowerAction
    {
        public ushort GroupId { get; set; }
        public string CommandName { get; set; }
        public object[] Parameters { get; set; }
    }

    [SerializeAlways]
    public class GreenPowerActionWriteProperty : GreenPowerAction
    {
        public string FunctionChannel { get; set; }
        public string PropertyName { get; set; }
        public object PropertyValue { get; set; }
    }

}
