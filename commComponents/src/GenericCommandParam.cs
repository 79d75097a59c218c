using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace commComponents
{
    public class GenericCommandParam
    {
        public string description;
        public GenericCommandParamType type;
        public object defaultValue;
        [Browsable(false)]
        public string ParameterKey { get; }
        public KeyValuePair<string, ComponentInfo> SelectedConstranedValue { get; private set; }

        private Delegate GetConstranedValuesDelegate { get; }
        public GenericCommandParam[] CommandDepends { get; }

        /// <summary>
        /// Numeric param constructor
        /// </summary>
        /// <param name="parameterLabel">Label shown in PropertyGrid</param>
        /// <param name="parameterKey">Dictionary index for foreign language strings, {0}...{5}</param>
        public GenericCommandParam(string parameterLabel, string parameterKey)
        {
            description = parameterLabel;
            ParameterKey = parameterKey;
            // When no type is given, the parameter is numeric.
            type = GenericCommandParamType.numeric;
        }

        /// <summary>
        /// Typed param constructor
        /// </summary>
        /// <param name="parameterLabel">Label shown in PropertyGrid</param>
        /// <param name="parameterKey">Dictionary index for foreign language strings, {0}...{5}</param>
        /// <param name="tp">Param type</param>
        public GenericCommandParam(string parameterLabel, string parameterKey, GenericCommandParamType tp)
        {
            description = parameterLabel;
            ParameterKey = parameterKey;
            type = tp;
        }

        /// <summary>
        /// Typed param constructor with default value
        /// </summary>
        /// <param name="parameterLabel">Label shown in PropertyGrid</param>
        /// <param name="parameterKey">Dictionary index for foreign language strings, {0}...{5}</param>
        /// <param name="tp">Param type</param>
        /// <param name="defaultVal">Default value</param>
        public GenericCommandParam(string parameterLabel, string parameterKey, GenericCommandParamType tp, object defaultVal = null) : this(parameterLabel, parameterKey, tp)
        {
            this.defaultValue = defaultVal;
        }

        /// <summary>
        /// Constrained value param constructor
        /// </summary>
        /// <param name="parameterLabel">Label shown in PropertyGrid</param>
        /// <param name="parameterKey">Dictionary index for foreign language strings, {0}...{5}</param>
        /// <param name="getValuesDelegate">Delegate returning the allowed values</param>
        /// <param name="commandDepends">Params whose selected values are passed to the delegate</param>
        public GenericCommandParam(string parameterLabel, string parameterKey, Delegate getValuesDelegate, params GenericCommandParam[] commandDepends)
            : this(parameterLabel, parameterKey, GenericCommandParamType.ConstrainedValues)
        {
            // The delegate is called later with the selected keys of these parameters, in this
            // order, so its signature must match their count.
            GetConstranedValuesDelegate = getValuesDelegate;
            CommandDepends = commandDepends;
        }

        /// <summary>
        /// KNX param constructor
        /// </summary>
        /// <param name="parameterLabel">Label shown in PropertyGrid</param>
        /// <param name="parameterKey">Dictionary index for foreign language strings, {0}...{5}</param>
        /// <param name="is_knx">>Makes the parameter of type KNX</param>
        public GenericCommandParam(string parameterLabel, string parameterKey, bool is_knx)
        {
            description = parameterLabel;
            ParameterKey = parameterKey;
            if (is_knx)
            {
                type = GenericCommandParamType.KNX;
            }
            else
            {
                type = GenericCommandParamType.numeric;
            }
        }

        /// <summary>
        /// Get descriptions in all available languages from the GenericCommandDesc's instance
        /// </summary>
        /// <param name="command">The command to get descriptions from</param>
        /// <returns>The descriptions</returns>
        public String[] GetDescriptions(GenericCommandDesc command)
        {
            // The order of langs fixes the order of the returned array: index 0 is German and
            // index 5 is Russian.
            string[] langs = { "de-DE", "en-US", "fr-FR", "it-IT", "nl-NL", "ru-RU" };
            string[] descs = new string[6];
            var parentDevDesc = command.parent;

            // An empty array, rather than six nulls, signals that the command has no device
            // description or no resource type.
            if (parentDevDesc == null) return new string[0];
            // This reflection call assumes the parent type declares a public LocalResource field;
            // if it does not, GetValue is called on null and throws.
            var resourceType = parentDevDesc.GetType().GetField("LocalResource").GetValue(parentDevDesc);
            if (resourceType == null) return new string[0];
            ResourceManager rm = new ResourceManager((Type)resourceType);

            for (int i = 0; i < descs.Length; i++)
            {
                var lang = langs[i];
                // A key missing from a culture's resources makes the ResourceManager fall back to
                // neutral resources, and yields null if it is missing there too.
                string desc = rm.GetString(this.ParameterKey, CultureInfo.GetCultureInfo(lang));
                descs[i] = desc;
            }
            // Each call builds a new ResourceManager, and its resource sets are released before
            // returning.
            rm.ReleaseAllResources();
            return descs;
        }

        public Dictionary<string, ComponentInfo> GetConstrainedValuesDictionary()
        {
            object values;
            // CommandDepends is null for every constructor except the constrained-value one, so
            // this method is only usable on ConstrainedValues parameters.
            if (CommandDepends.Length == 0)
            {
                values = GetConstranedValuesDelegate.DynamicInvoke();
            }
            else
            {
                object[] param = new object[CommandDepends.Length];
                for (int i = 0; i < CommandDepends.Length; i++)
                {
                    // A dependency with nothing selected passes its default Key (null), and the
                    // delegate receives that null.
                    param[i] = CommandDepends[i].SelectedConstranedValue.Key;
                }
                values = GetConstranedValuesDelegate.DynamicInvoke(param);
            }
            
            if (values != null)
            {
                // The delegate must return exactly a Dictionary<string, ComponentInfo>; any other
                // type makes this cast throw.
                return (Dictionary<string, ComponentInfo>)values;
            }
            else
            {
                return new Dictionary<string, ComponentInfo>();
            }
        }

        /// <summary>
        /// The component index is matched against ComponentInfo.IndexProperty, not the position in
        /// the dictionary. The position of the match is returned as well.
        /// </summary>
        public bool TryGetSelectionItemFromComponentIndex(string componentIndex, out int indexInCollection, out KeyValuePair<string, ComponentInfo> selectedData)
        {
            var constrainedValuesDictionary = GetConstrainedValuesDictionary();
            if (!int.TryParse(componentIndex, out int matchIndex))
            {
                indexInCollection = -1;
                selectedData = new KeyValuePair<string, ComponentInfo>();
                return false;
            }

            indexInCollection = 0;
            foreach (var item in constrainedValuesDictionary)
            {
                var cinfo = item.Value;
                if (cinfo.IndexProperty == matchIndex)
                {
                    selectedData = item;
                    return true;
                }
                ++indexInCollection;
            }

            indexInCollection = -1;
            selectedData = new KeyValuePair<string, ComponentInfo>();
            return false;
        }

        public bool TryGetIndexOfKey(string key, out int indexInCollection, out KeyValuePair<string, ComponentInfo> selectedData)
        {
            var constrainedValuesDictionary = GetConstrainedValuesDictionary();
            for (indexInCollection = 0; indexInCollection < constrainedValuesDictionary.Count; indexInCollection++)
            {
                // ElementAt on a Dictionary enumerates from the start on each call, so this loop
                // is quadratic in the number of entries.
                var item = constrainedValuesDictionary.ElementAt(indexInCollection);

                if (item.Key.ToString() == key)
                {
                    selectedData = item;
                    return true;
                }
            }

            // A key that is not found gives index -1 and a default pair. The same holds for an
            // empty dictionary.
            indexInCollection = -1;
            selectedData = new KeyValuePair<string, ComponentInfo>();
            return false;
        }

        public void SetSelectedConstrainedValue(KeyValuePair<string, ComponentInfo> selectedData)
        {
            SelectedConstranedValue = selectedData;
        }

        public enum GenericCommandParamType
        {
            numeric,
            text,
            KNX,
            ConstrainedValues,
            CustomSelector,
            ReadOnly,
            /// <summary>
            /// Holds a complete inner command whose own parameters are shown
            /// as nested properties.
            /// </summary>
            SubCommand,
            defaultType,
            // Members the system components (sysComponents) use.
            GCPT_BOOLEAN,
            STRING_LIST,
            combo,
            cpt_SYSOBJ_VALUE,
        }
    }
}
