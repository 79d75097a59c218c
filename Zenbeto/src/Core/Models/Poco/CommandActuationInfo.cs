/*
 * Describes one command actuation: the actuation mode and method name it matches, its named and
 * typed parameters, how their values become a payload and a group address, and whether it is sent
 * as a unicast command, attribute write or group command.
 */
using Zenbeto.HappyHome20.ObjModel;
using System;
using System.Collections.Generic;

namespace Zenbeto.Core.Models.Poco
{
    public class CommandActuationInfo
    {
        public enum ExecutionModeEnum
        {
            UNICMD,
            WRITEATTR,
            GRPCMD
        }

        public ActuationModes ActuationMode { get; set; }

        public Func<IDictionary<string, object>, byte[]> Calculate { get; set; }

        public ExecutionModeEnum ExecutionMode { get; set; }

        public IEnumerable<string> LogicalRequirements { get; set; }

        public string MethodName { get; set; }

        public string MfgClusterCmdOrAttr { get; set; }

        public IDictionary<string, Type> Types { get; set; }

        public Func<IDictionary<string, object>, ushort> Group { get; set; }
    }
}
