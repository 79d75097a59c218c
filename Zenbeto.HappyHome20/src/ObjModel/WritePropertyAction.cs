/*
 * Action naming a function channel property and the parameter to write to it.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class WritePropertyAction : Action
    {
        public string FunctionChannel { get; set; }
        public string PropertyName { get; set; }
        public object Parameter { get; set; }
    }
}
