/*
 * Supplies a property-grid drop-down of pages for the function chosen on a GroupObj or UserObj,
 * and maps values to and from the display form "Name   guid" (three spaces between). Each
 * conversion first reads the instance's inactivity_function and takes the guid after its
 * separator. It then asks commonDefs.GetPagesByFunctionDelegate for that function's pages, keyed
 * by guid. The result overwrites PagesDictionary, so every call works on a fresh lookup, and a
 * value is matched by its guid and rebuilt with the page's current name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace commComponents
{
	public class PagesConverter : ExpandableObjectConverter
	{
		private List<string> PagesNames = new List<string>();
		private Dictionary<string, ComponentInfo> PagesDictionary;

		/// <summary>
		/// Returns the function guid from the instance's inactivity_function. For example, with
		/// "Home   1234" IndexOf finds the separator at 4, Substring(5) gives "  1234" and Trim
		/// yields "1234". A null field, or one without the three-space separator, gives an empty
		/// string. The instance must be a GroupObj or a UserObj, since any other type reaches the
		/// UserObj cast.
		/// </summary>
		private string GetSelectedFunction(object contextInstance)
		{
			var typeOfInstance = contextInstance.GetType();
			string inactivity_function_field;
			if (typeOfInstance == typeof(GroupObj))
			{
				inactivity_function_field = ((GroupObj)contextInstance).inactivity_function;
			}
			else // == typeof(UserObj)
			{
				inactivity_function_field = ((UserObj)contextInstance).inactivity_function;
			}
			var function = inactivity_function_field;
			if (function == null)
			{
				return string.Empty;
			}
			var index = function.IndexOf("   ");
			if (index > -1 && function.Length > index)
			{
				return function.Substring(index + 1).Trim();
			}
			return string.Empty;
		}

		/// <summary>
		/// Replaces PagesDictionary on every call; the delegate's result must be a
		/// Dictionary&lt;string, ComponentInfo&gt; or the cast throws.
		/// </summary>
		private void InitializePagesDictionary(string functionGuid)
		{
			var tmp = commonDefs.GetPagesByFunctionDelegate.DynamicInvoke(new object[] { functionGuid });
			PagesDictionary = (Dictionary<string, ComponentInfo>)tmp;
		}

		/// <summary>
		/// Shows no sub-properties, so the value is edited as a single drop-down entry.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			InitializePagesDictionary(GetSelectedFunction(context.Instance));
			// Joins each page name and its guid with the same three-space separator that
			// GetSelectedFunction and both conversions split on.
			PagesNames = PagesDictionary.Select(kv => kv.Value.Name + "   " + kv.Key).ToList<string>();
			return new StandardValuesCollection(PagesNames);
		}

		//Below methods will work when the Page Name is selected from the property grid
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (context == null)
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			if (value == null)
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			if (destinationType != typeof(string))
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			// Reloads the page list so that a renamed page shows its current name; a guid not
			// among the function's pages leaves the value as it was given.
			InitializePagesDictionary(GetSelectedFunction(context.Instance));
			var stringval = value.ToString();
			var index = stringval.IndexOf("   ");
			var guid = string.Empty;
			if (index > -1)
			{
				guid = stringval.Substring(index + 1).Trim();
			}
			if (PagesDictionary.ContainsKey(guid))
			{
				return PagesDictionary[guid].Name + "   " + guid;
			}
			return value;
		}
		//Below methods will work when the Page Name is to be updated from the code

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			if (value is string == false)
			{
				return base.ConvertFrom(context, culture, value);
			}
			var stringval = value.ToString();
			var index = stringval.IndexOf("   ");
			string guid = string.Empty;
			if (index > -1 && stringval.Length > index)
			{
				guid = stringval.Substring(index + 1).Trim();
			}
			// The guid is parsed before this check, but without a context no page lookup is
			// possible, so the base converter handles the string.
			if (context == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			InitializePagesDictionary(GetSelectedFunction(context.Instance));
			if (PagesDictionary.ContainsKey(guid))
			{
				return PagesDictionary[guid].Name + "   " + guid;
			}
			// Hands a guid that is not among the function's pages to the base converter instead of
			// accepting the string as is.
			return base.ConvertFrom(context, culture, value);
		}
	}
}
