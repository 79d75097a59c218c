using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// Maps localized display names to allowed Types through commonDefs.GetUIObjectNamesFunc, and
    /// holds the selected interface objects by key.
    /// </summary>
    public class MultipleObjectFinder
    {
        /// <summary>
        /// Data Source may contains all the allowed types passed from DlgParams class
        /// </summary>
        internal IEnumerable<Tuple<string, Type>> DefaultDataSource;
        private string[] DefaultAllowedTypes { get; }
        internal object SystemCallerObject { get; }
        public Type SelectedType { get; set; }
        internal Dictionary<string, Tuple<object, TreeNode>> SelectedInterfaceObjects { get; private set; }

        private MultipleObjectFinder()
        {
            SelectedInterfaceObjects = new Dictionary<string, Tuple<object, TreeNode>>();
        }

        /// <summary>
        /// Creates a new MultipleObjectFinder based on a systemParent object that must contains at least all 
        /// the allowed types passed as argument of the constructor
        /// </summary>
        /// 
        /// <param name="systemParent">The parent system object</param>
        /// 
        /// <param name="defaultAllowedTypes"> All allowed types</param>
        public MultipleObjectFinder(object systemParent, String[] defaultAllowedTypes) : this()
        {
            SystemCallerObject = systemParent;
            DefaultAllowedTypes = defaultAllowedTypes;
            // Computed once here. It is null when the delegate returns null.
            DefaultDataSource = GetDefaultDataSource();
        }
       
        internal bool IsDefaultAllowedType(string typeToString)
        {
            return DefaultAllowedTypes.Contains(typeToString);
        }
        internal Type GetTypeFromDefaultDataSourceByIndex(int indexInDataSource)
        {
            // An out-of-range index gives null instead of throwing.
            return DefaultDataSource.ElementAtOrDefault(indexInDataSource)?.Item2;
        }
        internal Type GetTypeFromDefaultDataSourceByString(string cultureBasedDisplayName)
        {
            // Exact, case-sensitive match. With duplicate names, the first one in sorted order
            // wins.
            return DefaultDataSource.FirstOrDefault(ds => ds.Item1 == cultureBasedDisplayName)?.Item2;
        }
        internal Type[] GetDefaultTypes()
        {
            return DefaultDataSource.Select(ds => ds.Item2).ToArray();
        }
        internal IEnumerable<Tuple<string, Type>> GetDefaultDataSource()
        {
            // The array is wrapped so that DynamicInvoke receives it as one argument. Passed bare,
            // the string[] would be spread as separate arguments.
            var defSource = commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { DefaultAllowedTypes });

            if (defSource == null)
                return null;

            // OrderBy is deferred, so the sort reruns on every enumeration. It uses the current
            // culture's string comparison.
            return ((IEnumerable<Tuple<string, Type>>)defSource).OrderBy(q => q.Item1);

        }

        /// <summary>
        /// Gets a custom datasource based on an array of custom (allowed) types
        /// </summary>
        /// <param name="customAllowedTypes">An array of custom allowed types</param>
        /// <returns>A custom datasource</returns>
        internal IEnumerable<Tuple<string, Type>> GetCustomDataSource(string[] customAllowedTypes)
        {
            var defSource = commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { customAllowedTypes });

            if (defSource == null)
                return null;

            return ((IEnumerable<Tuple<string, Type>>)defSource).OrderBy(q => q.Item1);
        }

        /// <summary>
        /// Gets a datasource based on all possible system types
        /// </summary>
        internal IEnumerable<Tuple<string, Type>> GetFullDataSource()
        {
            // This passes a single null argument. DynamicInvoke(null) would instead pass no
            // arguments at all.
            var defSource = commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { null });

            if (defSource == null)
                return null;

            return ((IEnumerable<Tuple<string, Type>>)defSource).OrderBy(q => q.Item1);
        }

        /// <summary>
        /// Gets the localized display name associated to given Type based on the default data source
        /// </summary>
        /// <param name="type">Type of selected object</param>
        /// <param name="displayName">The display name that represents an object type</param>
        /// <returns></returns>
        public bool TryGetDisplayNameByType(Type type, out string displayName)
        {
            // Types are compared by reference. When no entry matches, it returns false with an
            // empty name.
            displayName = string.Empty;

            foreach (Tuple<string, Type> ds in DefaultDataSource)
            {
                if (ds.Item2 == type)
                {
                    displayName = ds.Item1;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a list of names based on the deafult data source
        /// </summary>
        /// <returns>A list of names</returns>
        public IEnumerable<string> GetNamesFromDefaultDataSource()
        {
            return DefaultDataSource.Select(q => q.Item1);
        }

        /// <summary>
        /// Gets a list of names based on one custom data source
        /// </summary>
        /// <returns>A list of names</returns>
        public IEnumerable<string> GetNamesFromCustomDataSource(string[] customAllowedTypes)
        {
            return GetCustomDataSource(customAllowedTypes).Select(q => q.Item1);
        }

        /// <summary>
        /// Gets a list of names based on the full data source
        /// </summary>
        /// <returns>A list of names</returns>
        public IEnumerable<string> GetNamesFromFullDataSource()
        {
            return GetFullDataSource().Select(q => q.Item1);
        }

        public string GetSelectedPath()
        {
            string path = string.Empty;

            // Keys are joined with no separator, in dictionary enumeration order. An empty
            // dictionary gives an empty string.
            foreach (var widgetPathItem in SelectedInterfaceObjects)
            {
                path += widgetPathItem.Key;
            }
            return path;
        }
    }
}
