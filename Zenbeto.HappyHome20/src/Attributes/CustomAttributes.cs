using System;
using System.Linq;

namespace Zenbeto.HappyHome20.Attributes
{
    /// <summary>
    /// When me.Examine is done from pynton the *MainLocation* object in the project hierarchy
    /// must be marked with this attribute (only if the main object is a LocationClass)
    /// </summary>
    public class MainLocation : System.Attribute
    {
        public MainLocation()
        {
        }
    }

    /// <summary>
    /// Marker attribute with no data; any effect comes from code that reflects on it.
    /// </summary>
    public class ExamineDerived : System.Attribute
    {
        public ExamineDerived()
        {

        }
    }

    public class SerializeAlways : System.Attribute
    {
        public SerializeAlways()
        {

        }
    }

    /// <summary>
    /// Mark a generic class member (class fields, class properties, class methods, class constructor) 
    /// which must be excluded from serialization
    /// </summary>
    public class ExcludeFromJson : System.Attribute
    {
        public ExcludeFromJson()
        {

        }
    }

    /// <summary>
    /// Mark a class field / property / method of any generic class to not to be a namespace branch 
    /// but to be the parent of the current one
    /// </summary>
    public class PutParentHere : System.Attribute
    {
        public PutParentHere()
        {

        }
    }

    /// <summary>
    /// Mark a class as a supervision one (SmartLightClass, SmartPlateClass etc) 
    /// so that Supervision engine may apply some handling
    /// </summary>
    public class SupervisionClass : System.Attribute
    {
        public SupervisionClass()
        {

        }
    }

    /// <summary>
    /// When deserializing from Json the marked object will have its memer "memberName"
    /// deserialized instead of an instance of its class
    /// </summary>
    public class DeserializeTo : System.Attribute
    {
        /// <summary>
        /// Name of the member deserialized in place of the marked object; the value is stored as
        /// given, with no check that the member exists.
        /// </summary>
        public string MemberName;
        public DeserializeTo(string memberName)
        {
            this.MemberName = memberName;
        }
    }

    /// <summary>
    /// Must be put on a class or an Actuation property to mark Typescript inclusion
    /// </summary>
    public class TSInclude : System.Attribute
    {
    }

    public class TSNamespaces : System.Attribute
    {
        /// <summary>
        /// Keeps the caller's array reference as is, so later changes to that array show through
        /// here.
        /// </summary>
        public readonly string[] Namespaces;

        public TSNamespaces(string[] ns)
        {
            Namespaces = ns;
        }
    }

	public class TSType : System.Attribute
	{
		public readonly string TypescriptType;

		/// <summary>
		/// The TypeScript type name is stored verbatim and is not validated against any known type.
		/// </summary>
		public TSType(string typeName)
		{
			TypescriptType = typeName;
		}
	}

	/// <summary>
	/// Must be put on a class to mark if the ClassName.prefix method shall reorder the name
	/// </summary>
	public class MemberForClassNamePrefix : System.Attribute
	{
		public readonly string MemberName;

		/// <summary>
		/// Holds the name of the member the prefix method should use; a wrong name is not caught
		/// here.
		/// </summary>
		public MemberForClassNamePrefix(string prefixMemberName)
		{
			MemberName = prefixMemberName;
		}
	}

    /// <summary>
    /// should only be used on listed properties; will make them settable (if nonsettable by default) on when calling
    /// </summary>
    public class Settable : System.Attribute
    {
        public Settable()
        {
        }
    }

    /// <summary>
    /// should only be used on com objs; will make them actionable
    /// </summary>
    public class Actionable : System.Attribute
    {
        public Actionable()
        {
        }
    }


    /// <summary>
    /// will put the com obj in log
    /// </summary>
    public class Loggable : System.Attribute
    {
        public Loggable()
        {
        }
    }

    public class InternalUse : System.Attribute
    {
        public InternalUse()
        {
        }
    }

    public class IsBinding : System.Attribute
    {
        public IsBinding()
        {

        }
    }
    
    public class IsFromInput : System.Attribute
    {
        public IsFromInput()
        {

        }
    }

    public class DomoticBus : System.Attribute
    {
        /// <summary>
        /// The setter is private, so the bus name is fixed once the attribute is constructed.
        /// </summary>
        public string BusName
        {
            get;
            private set;
        }
        public DomoticBus(string busName)
        {
            this.BusName = busName;
        }
    }

	public class Unit : System.Attribute
	{
        public string MeasurementUnit
        {
            get;
            private set;
        }

        public Unit(string measUnit)
        {
            this.MeasurementUnit = measUnit;
        }
    }

    public class AssociatedProperty : System.Attribute
    {
        public string PropertyName
        {
            get;
            private set;
        }

        public AssociatedProperty(string propName)
        {
            this.PropertyName = propName;
        }
    }

    public class AssociatedMethodMap : System.Attribute
    {
        public string[] MethodMap
        {
            get;
            private set;
        }

        /// <summary>
        /// With params, an attribute written with no arguments gets an empty array, not null.
        /// </summary>
        public AssociatedMethodMap(params string[] metMap)
        {
            this.MethodMap = metMap;
        }
    }

    public class ActuationModeAttribute : System.Attribute
    {
        public ObjModel.ActuationModes ActuationMode
        {
            get;
            private set;
        }

        public ActuationModeAttribute(ObjModel.ActuationModes actMode)
        {
            this.ActuationMode = actMode;
        }
    }

	/// <summary>
	/// Min and Max are stored as given; nothing here checks that Min is not greater than Max.
	/// </summary>
	public class Range : System.Attribute
	{
		public double Min
		{
			get;
			private set;
		}

		public double Max
		{
			get;
			private set;
		}

		public Range(double min, double max)
		{
			this.Min = min;
			this.Max = max;
		}
	}

	public class Decimals : System.Attribute
    {
        public int Number
        {
            get;
            private set;
        }

        /// <summary>
        /// Any int is accepted, including negative values.
        /// </summary>
        public Decimals(int num)
        {
            this.Number = num;
        }
    }

    public class DependantComObjs : System.Attribute
    {
        public string[] ComObjs
        {
            get;
            private set;
        }

        /// <summary>
        /// Like AssociatedMethodMap, an attribute with no arguments yields an empty array.
        /// </summary>
        public DependantComObjs(params string[] cos)
        {
            this.ComObjs = cos;
        }
    }


    public class IsCloudMethod : System.Attribute
    {
        public IsCloudMethod()
        {
        }
    }

    public class IsThirdParty : System.Attribute
    {
        public IsThirdParty()
        {
        }
    }

    public class IdUnique : System.Attribute
    {
        public IdUnique()
        {
        }
    }

    public class JsonConvertible : System.Attribute
    {
        public JsonConvertible()
        {
        }
    }


}
