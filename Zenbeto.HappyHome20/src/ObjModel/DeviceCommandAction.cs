/*
 * Action naming a function channel, a method to call on it, its arguments and a desired flag.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class DeviceCommandAction : Action
    {
        public string FunctionChannel { get; set; }
        public string MethodName { get; set; }
        public object[] Parameters { get; set; }
        public bool Desired { get; set; }
    }
}
