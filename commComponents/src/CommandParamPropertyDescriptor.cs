using System;
using System.ComponentModel;
using System.Reflection;

namespace commComponents
{
    /// <summary>
    /// A dynamic PropertyDescriptor that exposes a single parameter of a
    /// GenericCommandDesc command as a "first-class" PropertyGrid property.
    ///
    /// The command's parameters are stored as a single pipe-separated string
    /// (e.g. "3|12|Text|7")  but in some contexts our PropertyGrids need to be able
    /// to treat each parameter separately, so this class provides the interface to
    /// do so.
    /// </summary>
    public class CommandParamPropertyDescriptor : PropertyDescriptor
    {
        private readonly object _owner;          // the command object
        private readonly string _parametersPropName;  // name of the property holding the parameter string
        private readonly GenericCommandParam _param;  // metadata for this param
        private readonly int _paramIndex;

      
        /// <summary>
        /// The owner is captured at construction, so GetValue and SetValue always read and write
        /// this object and ignore the component the grid passes in.
        /// </summary>
        public CommandParamPropertyDescriptor(object owner, string parametersPropName, GenericCommandParam param, int paramIndex)
            : base(SanitizeName(param.description, paramIndex), null)
        {
            _owner = owner;
            _parametersPropName = parametersPropName;
            _param = param;
            _paramIndex = paramIndex;
        }

        /// <summary>
        /// The base PropertyDescriptor needs a non-empty name, so a parameter without a description
        /// is named by its position, e.g. index 2 gives "param_2".
        /// </summary>
        private static string SanitizeName(string description, int index)
        {
            return string.IsNullOrEmpty(description) ? "param_" + index : description;
        }

        public override string DisplayName => _param.description;
        public override string Category => string.Empty;
        public override Type ComponentType => _owner?.GetType() ?? typeof(object);
        public override Type PropertyType => typeof(string);
        /// <summary>
        /// A ReadOnly parameter is shown but cannot be edited; every other type, including KNX, is
        /// editable.
        /// </summary>
        public override bool IsReadOnly => _param.type == GenericCommandParam.GenericCommandParamType.ReadOnly;
        public override bool CanResetValue(object component) => false;
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) => false;

        private PropertyInfo GetParametersProperty()
        {
            return _owner?.GetType().GetProperty(_parametersPropName);
        }

        public override object GetValue(object component)
        {
            var prop = GetParametersProperty();
            if (prop == null) return string.Empty;

            // A missing or non-string parameter value reads as empty for every slot instead of
            // failing.
            var parameterData = prop.GetValue(_owner, null) as string;
            if (string.IsNullOrEmpty(parameterData)) return string.Empty;

            // A slot past the end of the string reads as empty. For example, index 3 of "3|12"
            // gives "".
            var arr = parameterData.Split('|');
            return _paramIndex < arr.Length ? arr[_paramIndex] : string.Empty;
        }

        public override void SetValue(object component, object value)
        {
            var prop = GetParametersProperty();
            if (prop == null) return;

            // A null value is stored as an empty slot, and an empty value skips KNX validation, so
            // a KNX slot can always be cleared.
            string newValue = value?.ToString() ?? string.Empty;

            // Validate KNX group addresses before storing
            if (_param.type == GenericCommandParam.GenericCommandParamType.KNX
                && !string.IsNullOrEmpty(newValue))
            {
                // A leading '*' marks a read/write group. It is removed for validation and put
                // back afterwards, so "*1/2/3" is checked as "1/2/3".
                bool isRWGroup     = newValue.StartsWith("*");
                string knxPart     = isRWGroup ? newValue.Substring(1) : newValue;
                // An invalid address, or one naming a secondary interface while those are
                // disabled, is dropped silently and the stored string is left unchanged. The ref
                // call may return a normalised address, and that form is the one stored.
                if (!KNXObject.isValidKnxGroupNum(ref knxPart)) return;
                if (KnxGroupBase.ContainsInterface(knxPart) &&
                    !commonDefs.SecondaryInterfacesEnabled) return;
                newValue = isRWGroup ? "*" + knxPart : knxPart;
            }

            // Split, replace one slice, re-join - preserves other params unchanged
            string raw = prop.GetValue(_owner, null) as string ?? string.Empty;
            var arr = new System.Collections.Generic.List<string>(raw.Split('|'));
            // Split on an empty string yields one empty element. Clearing it keeps index 0 from
            // counting as an existing slot.
            if (arr.Count == 1 && arr[0].Length == 0) arr.Clear();
            while (arr.Count <= _paramIndex) arr.Add(string.Empty);
            arr[_paramIndex] = newValue;

            prop.SetValue(_owner, string.Join("|", arr), null);
            // Fired only after a real write, so rejected KNX input raises no change event.
            OnValueChanged(component, EventArgs.Empty);
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(System.Drawing.Design.UITypeEditor) &&
                _param.type == GenericCommandParam.GenericCommandParamType.KNX)
            {
                return new CommandKnxParamEditor();
            }
            return base.GetEditor(editorBaseType);
        }
    }
}
