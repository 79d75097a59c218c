using System;
using System.ComponentModel;

namespace commComponents
{
    /// <summary>
    /// A PropertyDescriptor exposing one parameter of a Multisite command's
    /// inner, site-specific command as its own property in the property grid.
    ///
    /// Unlike CommandParamPropertyDescriptor, this descriptor does *not* own
    /// its value directly - the value lives inside a larger composite token
    /// owned by the host command
    /// (see MultisiteCommandResolver).
    ///
    /// SubCommand-typed parameters are returned by GetValue() as this
    /// descriptor itself, whose type carries an expandable TypeConverter, so
    /// the property grid expands them into their own nested children.
    /// </summary>
    [TypeConverter(typeof(SubCommandParamConverter))]
    public class SubCommandParamPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The descriptor keeps no value of its own. Every read and write goes through the token
        /// callbacks, so nested levels always see the host's current token.
        /// </summary>
        private readonly GenericCommandDesc _innerCommand; // the inner command this descriptor belongs to
        private readonly GenericCommandParam _param;       // metadata for this param
        private readonly int _paramIndex;                  // index of this param within the inner command
        private readonly Func<string> _readToken;          // reads the host command's current full token
        private readonly Action<string> _writeToken;       // writes a new full token back to the host command

        public SubCommandParamPropertyDescriptor(
            GenericCommandDesc innerCommand,
            GenericCommandParam param,
            int paramIndex,
            Func<string> readToken,
            Action<string> writeToken)
            : base(SanitizeName(param.description, paramIndex), null)
        {
            _innerCommand = innerCommand;
            _param = param;
            _paramIndex = paramIndex;
            _readToken = readToken;
            _writeToken = writeToken;
        }

        private static string SanitizeName(string description, int index)
        {
            return string.IsNullOrEmpty(description) ? "param_" + index : description;
        }

        public override string DisplayName => _param.description;
        public override string Category => string.Empty;
        /// <summary>
        /// Values are reached through the callbacks, so the component object passed by the grid is
        /// never used.
        /// </summary>
        public override Type ComponentType => typeof(GenericCommandDesc);
        public override bool IsReadOnly => _param.type == GenericCommandParam.GenericCommandParamType.ReadOnly;
        public override bool CanResetValue(object component) => false;
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) => false;
        /// <summary>
        /// This type carries SubCommandParamConverter, which makes the grid offer expansion.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                // SubCommand params get an instance-typed property so the
                // type's TypeConverter drives nested expansion.
                return _param.type == GenericCommandParam.GenericCommandParamType.SubCommand
                    ? typeof(SubCommandParamPropertyDescriptor) : typeof(string);
            }
        }

        internal GenericCommandParam Param => _param;
        internal GenericCommandDesc InnerCommand => _innerCommand;
        /// <summary>
        /// For a nested descriptor, _readToken returns the parent's slot value, so each level reads
        /// one slot deeper into the same host token.
        /// </summary>
        internal string CurrentToken => MultisiteCommandResolver.ReadInnerToken(_readToken(), _paramIndex);
        /// <summary>
        /// Read-modify-write: the slot is spliced into a freshly read token, then handed to the
        /// parent's writer. A nested edit therefore rewrites each enclosing slot up to the host.
        /// </summary>
        internal void WriteCurrentToken(string newToken) => _writeToken(MultisiteCommandResolver.WriteInnerToken(_readToken(), _paramIndex, newToken));

        public override object GetValue(object component)
        {
            // Returning `this` for a SubCommand-typed param lets
            // SubCommandParamConverter expand it into its own children.
            return _param.type == GenericCommandParam.GenericCommandParamType.SubCommand ? (object)this : CurrentToken;
        }

        public override void SetValue(object component, object value)
        {
            // SubCommand params are never directly settable at this level -
            // only their own child properties are.
            if (_param.type == GenericCommandParam.GenericCommandParamType.SubCommand) return;

            string newValue = value?.ToString() ?? string.Empty;

            // Validate KNX group addresses before storing, mirroring
            // CommandParamPropertyDescriptor's equivalent check.
            if (_param.type == GenericCommandParam.GenericCommandParamType.KNX && !string.IsNullOrEmpty(newValue))
            {
                // The same '*' handling as the top-level descriptor: the read/write marker is
                // removed for validation and restored before storing.
                bool isRWGroup = newValue.StartsWith("*");
                string knxPart = isRWGroup ? newValue.Substring(1) : newValue;
                // Rejected input returns before the write, so the token and the change event are
                // both left untouched.
                if (!KNXObject.isValidKnxGroupNum(ref knxPart)) return;
                if (KnxGroupBase.ContainsInterface(knxPart) && !commonDefs.SecondaryInterfacesEnabled) return;
                newValue = isRWGroup ? "*" + knxPart : knxPart;
            }

            // Null and empty values are written as an empty slot.
            WriteCurrentToken(newValue);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(System.Drawing.Design.UITypeEditor) && _param.type == GenericCommandParam.GenericCommandParamType.KNX)
            {
                return new CommandKnxParamEditor();
            }
            return base.GetEditor(editorBaseType);
        }
    }

    /// <summary>
    /// Converter that expands a SubCommandParamPropertyDescriptor
    /// (i.e. a nested sub-command param) into the child properties of the
    /// command its token resolves to, including further SubCommand-typed
    /// params (which are again expanded by this same converter).
    /// </summary>
    public class SubCommandParamConverter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) => true;

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            if (!(value is SubCommandParamPropertyDescriptor desc))
            {
                return base.GetProperties(context, value, attributes);
            }

            // The child descriptors read this descriptor's slot as their token. The slot value
            // must therefore itself be a "<ID>#<MSID>|..." composite to expand.
            var descriptors = MultisiteCommandResolver.GetInnerDescriptors(
                desc.InnerCommand,
                () => desc.CurrentToken,
                desc.WriteCurrentToken);
            // If the slot cannot be resolved, the node falls back to default expansion instead of
            // showing nested parameters.
            if (descriptors == null)
            {
                return base.GetProperties(context, value, attributes);
            }
            return new PropertyDescriptorCollection(descriptors);
        }
    }
}
