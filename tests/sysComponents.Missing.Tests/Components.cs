using System.Collections.Generic;
using System.Xml;
using commComponents;
using Utils;

// The components register their commands and statuses in commonDefs' static tables, which each test resets.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace sysComponents.Missing.Tests
{
    /// <summary>Creates, edits and reloads a component the way the system tree does.</summary>
    static class Components
    {
        public static void ResetDescriptors()
        {
            commonDefs.commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
        }

        public static T Create<T>(XmlDocument doc, int index) where T : SysGenericObj, new()
        {
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("system"));
            // The program hands every component its delegates before init (setDelegatesToUIComp).
            T comp = new T { propEditorRefresh = () => { } };
            comp.initWithContainer(doc.DocumentElement, index, "");
            doc.DocumentElement.AppendChild(comp.my_node);
            return comp;
        }

        public static T Reload<T>(XmlDocument doc, T comp) where T : SysGenericObj, new()
        {
            XmlDocument copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            T loaded = new T { propEditorRefresh = () => { } };
            loaded.init(copy.DocumentElement.SelectSingleNode(comp.my_node.Name), "");
            return loaded;
        }
    }
}
