/*
 * Lets a property grid expand a GenericCommandDesc property into one editable row per command
 * parameter. The parameter values live in a sibling string property on the same owner, whose name
 * is derived from the command property's name. That string holds one '|'-separated token per
 * parameter index. GetProperties builds the rows: SubCommand parameters get
 * MultisiteCommandResolver descriptors that read and write the whole string, and other kept
 * parameters become CommandParamPropertyDescriptor entries bound to their index. The static
 * helpers reach the string by reflection, and ConvertTo appends the parameter values to the
 * command's display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UndoMethods;

namespace commComponents
{
    public class GenericCommandDescConverter : ExpandableObjectConverter
    {
        // Returns the companion parameters property name for a given command property name.
        // Convention: "xxxx_cmd" -> "xxxx_parameters"
        public static string GetParametersPropName(string commandPropName)
        {
            if (commandPropName != null && commandPropName.LastIndexOf("_") > 0)
            {
                // take prefix through last "_" (inclusive) + "parameters"
                //               e.g. "shading_cmd" -> "shading_parameters"
                //                    "lcd_shade1_cmd" -> "lcd_shade1_parameters"
                return commandPropName.Substring(0, commandPropName.LastIndexOf("_") + 1) + "parameters";
            }
            // Fallback for null names, names without '_', and names whose only '_' is the first
            // character, since LastIndexOf must be above 0.
            return "cmd_params";
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted so the grid can pass typed text back, but ConvertFrom below
            // leaves the conversion to the base class.
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        // Declare that this converter provides a properties dropdown
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // The row only gets an expand button when the bound command has at least one parameter
            // description, as checked by GetCommand.
            return GetCommand(context) != null;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            GenericCommandDesc cmd = value as GenericCommandDesc;
            // Without a command, its descriptions or an owner object, there is no sibling string
            // to bind to, so the default expandable properties are returned.
            if (cmd == null || cmd._param_description == null || context == null || context.Instance == null)
                return base.GetProperties(context, value, attributes);

            // With no property descriptor the name is null, and the "cmd_params" fallback is used.
            string parametersPropName = GetParametersPropName(context.PropertyDescriptor?.Name);
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();

            // i is both the position in _param_description and the token index its descriptor
            // uses, so skipped parameters still keep their slot in the string.
            for (int i = 0; i < cmd._param_description.Count; i++)
            {
                GenericCommandParam pd = cmd._param_description[i];
                if (pd == null) continue;

                // Skip parameters that have their own dedicated editing paths
                if (pd.type == GenericCommandParam.GenericCommandParamType.ConstrainedValues ||
                    pd.type == GenericCommandParam.GenericCommandParamType.CustomSelector)
                    continue;

                if (pd.type == GenericCommandParam.GenericCommandParamType.SubCommand)
                {
                    // Sub-command parameters are edited through inner descriptors
                    // that read and write the whole parameters string.
                    object subOwner = context.Instance;
                    // The lambdas capture subOwner and the name, so the inner descriptors can
                    // reach the owner's string after this method returns.
                    PropertyDescriptor[] inner = MultisiteCommandResolver.GetInnerDescriptors(
                        cmd,
                        () => ReadWholeParameters(subOwner, parametersPropName),
                        (newToken) => WriteWholeParameters(subOwner, parametersPropName, newToken));
                    // A null or empty result adds no rows for this parameter.
                    if (inner != null && inner.Length > 0)
                        props.AddRange(inner);
                    continue;
                }

                props.Add(new CommandParamPropertyDescriptor(
                    context.Instance, parametersPropName, pd, i));
            }

            return new PropertyDescriptorCollection(props.ToArray());
        }

        // Parse the parameters string and return the token at a 0-based
        // param index. Returns empty string if unset or out of range.
        internal static string ReadParameterToken(object owner, string parametersPropName, int paramIndex)
        {
            // The property is looked up by name on the owner's runtime type. A missing property, a
            // non-string value or an empty string all give "".
            PropertyInfo pi = owner?.GetType().GetProperty(parametersPropName);
            string params_str = pi?.GetValue(owner, null) as string;
            if (string.IsNullOrEmpty(params_str)) return string.Empty;
            // Example: "a|b|c" gives "b" at index 1 and "" at index 5.
            string[] tokens = params_str.Split(new char[] { '|' });
            if (paramIndex >= tokens.Length) return string.Empty;
            return tokens[paramIndex];
        }

        // Replace the token at a 0-based param index and write back the full string.
        internal static void WriteParameterToken(object owner, string parametersPropName, int paramIndex, string newToken)
        {
            PropertyInfo pi = owner?.GetType().GetProperty(parametersPropName);
            if (pi == null) return;
            string params_str = pi.GetValue(owner, null) as string ?? string.Empty;
            List<string> tokens = new List<string>(params_str.Split(new char[] { '|' }));
            // An empty string counts as no tokens. The list is then padded with empty tokens up to
            // paramIndex so earlier slots keep their positions. For example, "" with index 2 and
            // "x" becomes "||x".
            if (tokens.Count == 1 && tokens[0].Length == 0) tokens.Clear();
            while (tokens.Count <= paramIndex) tokens.Add(string.Empty);
            tokens[paramIndex] = newToken ?? string.Empty;
            // The owner's setter runs once with the whole rebuilt string.
            pi.SetValue(owner, string.Join("|", tokens), null);
        }

        // Read the full raw parameters string (used for SubCommand blocks).
        internal static string ReadWholeParameters(object owner, string parametersPropName)
        {
            PropertyInfo pi = owner?.GetType().GetProperty(parametersPropName);
            // The SubCommand path passes the raw string through without splitting it, and a
            // missing property or a null value reads as "".
            return pi?.GetValue(owner, null) as string ?? string.Empty;
        }

        internal static void WriteWholeParameters(object owner, string parametersPropName, string value)
        {
            PropertyInfo pi = owner?.GetType().GetProperty(parametersPropName);
            if (pi == null) return;
            // A null value is stored as "", and a missing property makes the write a no-op.
            pi.SetValue(owner, value ?? string.Empty, null);
        }

        // Read the bound command from the property. Returns null
        // when it has no parameters.
        private static GenericCommandDesc GetCommand(ITypeDescriptorContext context)
        {
            // Any missing piece of the context means there is no command.
            if (context == null || context.Instance == null || context.PropertyDescriptor == null)
                return null;
            try
            {
                // Reading the property runs the owner's getter. Any exception from it is swallowed
                // and treated as no command.
                GenericCommandDesc cmd = context.PropertyDescriptor.GetValue(context.Instance) as GenericCommandDesc;
                if (cmd == null || cmd._param_description == null || cmd._param_description.Count == 0)
                    return null;
                return cmd;
            }
            catch { }
            return null;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {
            // No parsing happens here; the value goes straight to the base converter.
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            if (context.Instance != null)
            {
                // The display text is the base text plus the sibling parameters, with '|' shown as
                // ','. For example, "Open" with "1|20" shows "Open - 1,20". A missing or empty
                // sibling leaves the base text unchanged.
                string name = GetParametersPropName(context.PropertyDescriptor.Name);
                PropertyInfo p = context.Instance.GetType().GetProperty(name);
                if (p != null)
                {
                    string arrOfParams = (string)p.GetValue(context.Instance);
                    if (!string.IsNullOrEmpty(arrOfParams))
                    {
                        return base.ConvertTo(context, culture, value, destinationType)?.ToString() + " - " + arrOfParams.Replace("|", ",");
                    }
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
