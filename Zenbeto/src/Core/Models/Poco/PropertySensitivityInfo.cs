/*
 * Describes one attribute: its cluster-and-attribute key, property name, actuation mode,
 * requirement names, and a function computing a value from named inputs.
 */
using System;
using System.Collections.Generic;
using Zenbeto.HappyHome20.ObjModel;

namespace Zenbeto.Core.Models.Poco
{
    public class PropertySensitivityInfo
    {
        public string ClusterIdAndAttributeId { get; set; }
        public string PropertyName { get; set; }

        public ActuationModes ActuationMode { get; set; }
        public Func<IDictionary<string, object>, object> Calculate { get; set; }

        public IEnumerable<string> PhysicalRequirements { get; set; }
    }
}
