/*
 * Defines attribute classes that attach device metadata to code elements. This metadata covers
 * property names with requirement strings, upstream and downstream command names, write targets
 * with a type byte, auto-bind strings and an IoT hub scope with a scale factor. The classes only
 * keep their constructor arguments. Apart from the alarm marker, each class allows several
 * instances on one target, so the same element can carry multiple mappings.
 */
using System;
using System.Linq;

namespace Zenbeto.HappyHome20.ObjModel
{
	/// <summary>
	/// A marker with no data. Without its own AttributeUsage it takes the defaults, so a target may
	/// carry it only once.
	/// </summary>
	public class ZigbeeAlarmAttribute : Attribute{}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ZigbeeAutoBindAttribute : Attribute
	{
		public string[] MfgCodeCluster { get; }
		public ZigbeeAutoBindAttribute(params string[] mfgCodeCluster)
		{
			this.MfgCodeCluster = mfgCodeCluster;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ZigbeeDownstreamCommandAttribute : Attribute
	{
		public string CommandName { get; }
		public string Command { get; }
		public ZigbeeDownstreamCommandAttribute(string commandName, string command)
		{
			this.CommandName = commandName;
			this.Command = command;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ZigbeePropertyAttribute : Attribute
	{
		public string PropertyName { get; }
		public string[] Requirements { get; }
		/// <summary>
		/// Requirements is a params array, so leaving it out yields an empty array, not null.
		/// </summary>
		public ZigbeePropertyAttribute(string propertyName, params string[] requirements)
		{
			this.PropertyName = propertyName;
			this.Requirements = requirements;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class IotHubPropertyAttribute : Attribute
	{
		public string ScopeName { get; }
		public string PropertyName { get; }
		public double ScaleFactor { get; }
		/// <summary>
		/// scaleFactor defaults to 1.0 when it is left out.
		/// </summary>
		public IotHubPropertyAttribute(string scopeName, string propertyName, double scaleFactor = 1.0)
		{
			this.ScopeName = scopeName;
			this.PropertyName = propertyName;
			this.ScaleFactor = scaleFactor;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ZigbeeUpstreamCommandAttribute : Attribute
	{
		public string CommandName { get; }
		public string Command { get; }
		public ZigbeeUpstreamCommandAttribute(string commandName, string command)
		{
			this.CommandName = commandName;
			this.Command = command;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ZigbeeWritePropertyAttribute : Attribute
	{
		public string PropertyName { get; }
		public string Attribute { get; }
		/// <summary>
		/// Unlike the other properties, this one also has a public setter, so it can be set as a
		/// named argument in the attribute usage.
		/// </summary>
		public byte AttributeType { get; set; }
		public ZigbeeWritePropertyAttribute(string propertyName, string attribute, byte attributeType)
		{
			this.PropertyName = propertyName;
			this.AttributeType = attributeType;
			this.Attribute = attribute;
		}
	}
}
