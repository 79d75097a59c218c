/*
 * Searches the given trees for objects whose KNX settings reference one group address and collects
 * them in a list. Each visited node whose Tag is an IKNXObj has From and To cleared and gets a new
 * CollObjPtr, which then receives one PointerItem per match. Logic modules are matched by scanning
 * each scheme's XML file for group attributes. Other objects are matched by reflection over KNX
 * read/write properties, GenericCommandDesc properties and the items of collections marked
 * EvokeCollectionEditor. The list is passed by ref through the recursion, so each object appears
 * at most once however many of its properties match.
 */
using commComponents;
using sysComponents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace LordaLix
{
  internal class FindByKnxInstance
  {
        internal string FindKnxGroup { get; }

    private TreeNode[] Entries { get; }

    /// <summary>
    /// Several roots may be given; they are searched in order and share one result list.
    /// </summary>
    internal FindByKnxInstance(string knxGroup, params TreeNode[] root)
    {
      this.FindKnxGroup = knxGroup;
      this.Entries = root;
    }

    internal List<IKNXObj> PerformFindThrowEntries()
    {
      List<IKNXObj> matchCollection = new List<IKNXObj>();
      foreach (TreeNode current in this.Entries)
        this.PerformFindThrowEntriesRecursive(current, ref matchCollection);
      return matchCollection;
    }

    private void PerformFindThrowEntriesRecursive(TreeNode current, ref List<IKNXObj> matchCollection)
    {
      object tag = current.Tag;
      KnxUtils.KnxProperty knxProperty = default (KnxUtils.KnxProperty);
      if (tag != null && current.Tag is IKNXObj)
      {
        IKNXObj parent = (IKNXObj) tag;
        parent.From = string.Empty;
        parent.To = string.Empty;
        // A new pointer replaces any earlier one, so pointer items from a previous search do not
        // carry over; the collection-item overload reuses this pointer instead of creating one.
        parent.CollObjPtr = new CollectionEditorPlusItemPointer(parent);
        if (tag.GetType() == typeof (SysLogicModule))
        {
          SysLogicModule sysLogicModule = (SysLogicModule) tag;
          if (sysLogicModule.schemes.Count > 0)
          {
            foreach (SysLogicScheme scheme in sysLogicModule.schemes)
            {
              List<string> nodeLabels = new List<string>();
              // Only the KNX_input, KNX_group and fixed_value attributes of the scheme file are
              // examined.
              if (this.PerformFind(scheme._file_path, this.FindKnxGroup, ref nodeLabels, "KNX_input", "KNX_group", "fixed_value"))
              {
                foreach (string str in nodeLabels)
                {
                  // Each pointer label is the scheme name joined to an XML label, e.g. scheme
                  // "Heating" and label "Pump" give "Heating - Pump"; a match without labels adds
                  // the module with no pointer items.
                  PointerItem pointerItem = new PointerItem(scheme.name + " - " + str);
                  parent.CollObjPtr.PointersCollection.Add(pointerItem);
                }
                // The Contains/IndexOf check keeps a single entry per object even when several
                // schemes or properties match.
                if (matchCollection.Contains(parent))
                {
                  int index = matchCollection.IndexOf(parent);
                  matchCollection[index] = parent;
                }
                else
                  matchCollection.Add(parent);
              }
            }
          }
        }
        else
        {
          foreach (PropertyInfo property in tag.GetType().GetProperties())
          {
            if (KnxUtils.IsKnxProperty(property.PropertyType.Name, out knxProperty))
            {
              if (this.MatchProperty(tag, property, knxProperty))
              {
                if (matchCollection.Contains(parent))
                {
                  int index = matchCollection.IndexOf(parent);
                  matchCollection[index] = parent;
                }
                else
                  matchCollection.Add(parent);
              }
            }
            else if (property.PropertyType == typeof (GenericCommandDesc))
            {
              if (this.MatchCommand(property, tag))
              {
                if (matchCollection.Contains(parent))
                {
                  int index = matchCollection.IndexOf(parent);
                  matchCollection[index] = parent;
                }
                else
                  matchCollection.Add(parent);
              }
            }
            else if (property.GetCustomAttribute(typeof (EvokeCollectionEditor)) != null)
            {
              object obj = property.GetValue(tag);
              // IDictionary is tested before IEnumerable because a dictionary is itself enumerable
              // and would yield key/value pairs rather than the values; a null value matches
              // neither case and is skipped.
              switch (obj)
              {
                case System.Collections.IDictionary dictionary:
                  foreach (object obj1 in dictionary.Values)
                  {
                    this.PerformFindThrowEntriesRecursive((IKNXObj) tag, property, obj1, ref matchCollection);
                  }
                  break;
                case System.Collections.IEnumerable enumerable:
                  foreach (object obj1 in enumerable)
                    this.PerformFindThrowEntriesRecursive((IKNXObj) tag, property, obj1, ref matchCollection);
                  break;
              }
            }
          }
        }
      }
      foreach (TreeNode child in current.Nodes)
        this.PerformFindThrowEntriesRecursive(child, ref matchCollection);
    }

    /// <summary>
    /// Scans one collection item for matching KNX or command properties and, for each match, adds a
    /// PointerItem labelled with the item's name to the owning object's pointer. Items with neither
    /// a "name" nor a "Name" property are skipped, and a null name gives a null label.
    /// </summary>
    private void PerformFindThrowEntriesRecursive(
      IKNXObj parent,
      PropertyInfo parentPropertyInfo,
      object instance,
      ref List<IKNXObj> matchCollection)
    {
      PropertyInfo property1 = instance.GetType().GetProperty("name");
      if (property1 == (PropertyInfo) null)
      {
        property1 = instance.GetType().GetProperty("Name");
        if (property1 == (PropertyInfo) null)
          return;
      }
      string str = property1.GetValue(instance)?.ToString();
      int index = -1;
      parent.From = string.Empty;
      parent.To = string.Empty;
      // When the owner is already listed, the listed instance is used and later stored back at the
      // same index rather than appended again.
      if (matchCollection.Contains(parent))
      {
        index = matchCollection.IndexOf(parent);
        parent = matchCollection[index];
      }
      if (parent.CollObjPtr == null)
        parent.CollObjPtr = new CollectionEditorPlusItemPointer(parent);
      bool flag = false;
      KnxUtils.KnxProperty knxProperty = default (KnxUtils.KnxProperty);
      foreach (PropertyInfo property2 in instance.GetType().GetProperties())
      {
        if (KnxUtils.IsKnxProperty(property2.PropertyType.Name, out knxProperty))
        {
          if (this.MatchProperty(instance, property2, knxProperty))
          {
            PointerItem pointerItem = new PointerItem(str);
            parent.CollObjPtr.PointersCollection.Add(pointerItem);
            flag = true;
          }
        }
        else if (property2.PropertyType == typeof (GenericCommandDesc) && this.MatchCommand(property2, instance))
        {
          PointerItem pointerItem = new PointerItem(str);
          parent.CollObjPtr.PointersCollection.Add(pointerItem);
          flag = true;
        }
      }
      // The owner is listed only if at least one property of this item matched; one item can add
      // several identical labels, one per matching property.
      if (!flag)
        return;
      if (index > -1)
        matchCollection[index] = parent;
      else
        matchCollection.Add(parent);
    }

    /// <summary>
    /// True when any KNX parameter's value equals FindKnxGroup exactly. Values arrive as one
    /// '|'-separated string in parameter order. For "A|B", parameter 0 is compared with "A". A
    /// missing value is null and never matches.
    /// </summary>
    private bool MatchCommand(PropertyInfo commandPropertyInfo, object instance)
    {
      object obj = commandPropertyInfo.GetValue(instance);
      if (obj == null)
        return false;
      GenericCommandDesc commandDesc = (GenericCommandDesc) obj;
      int? count = commandDesc.param_description?.Count;
      int? nullable = count;
      int num = 0;
      // No parameter descriptions (null list or zero count) means nothing can match.
      if ((nullable.GetValueOrDefault() == num & nullable.HasValue ? 1 : (!count.HasValue ? 1 : 0)) != 0)
        return false;
      string text;
      if (!GenericCommandDesc.GenericCommandEditor.TryGetAssociatedParameters(commandPropertyInfo, instance, out text, out PropertyInfo _))
        return false;
      // Each index of the split values lines up with the parameter at the same index in
      // param_description.
      string[] strArray = text.Split('|');
      bool flag = false;
      for (int index = 0; index < count.GetValueOrDefault(); ++index)
      {
        // Only KNX-type parameters are compared; other parameters never match, even when their
        // text equals the group.
        if (commandDesc.param_description[index].type == GenericCommandParam.GenericCommandParamType.KNX)
        {
          string str = strArray.ElementAtOrDefault<string>(index);
          if (this.FindKnxGroup == str)
          {
            flag = true;
            break;
          }
        }
      }
      return flag;
    }

    private bool MatchProperty(object instance, PropertyInfo propertyInfo, KnxUtils.KnxProperty knxProperty)
    {
      bool flag;
      // Read properties hold read groups. Every other KNX property kind is read as a write
      // group.
      if (knxProperty == KnxUtils.KnxProperty.Read)
      {
        object obj = propertyInfo.GetValue(instance);
        flag = KnxUtils.HasKnxGroup(this.FindKnxGroup, (KnxReadGroup) obj);
      }
      else
      {
        object obj = propertyInfo.GetValue(instance);
        flag = KnxUtils.HasKnxGroup(this.FindKnxGroup, (KnxWriteGroup) obj);
      }
      return flag;
    }

    /// <summary>
    /// Returns false for a missing file or for any exception raised while loading or scanning, and
    /// true once a top-level node reports a match; labels found before an exception stay in
    /// nodeLabels.
    /// </summary>
    public bool PerformFind(string filePath, string knxGroup, ref List<string> nodeLabels, params string[] attributes)
    {
      if (!File.Exists(filePath))
        return false;
      try
      {
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, external resources such as DTDs referenced by the file are not fetched
        // while loading.
        xmlDocument.XmlResolver = (XmlResolver) null;
        xmlDocument.Load(filePath);
        foreach (XmlNode childNode in xmlDocument.ChildNodes)
        {
          // Scanning stops at the first top-level node that matches, so later top-level siblings
          // of the document are not visited.
          if (this.PerformFindRecursvely(childNode, knxGroup, ref nodeLabels, attributes))
            return true;
        }
        return false;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Unlike PerformFind, this does not stop at the first hit: every attribute and every child is
    /// visited so that all matching labels are collected.
    /// </summary>
    private bool PerformFindRecursvely(XmlNode xNode, string knxGroup, ref List<string> nodeLabels, params string[] attributes)
    {
      bool flag = false;
      if (xNode.Attributes?.Count > 0)
      {
        foreach (XmlAttribute attribute in (XmlNamedNodeMap) xNode.Attributes)
        {
          if (attributes.Contains<string>(attribute.Name))
          {
            bool hasKnxGroup;
            // Elements whose lower-cased name contains "output" are read as write groups, all
            // others as read groups; e.g. "KNX_output" is a write group and "KNX_input" a read
            // group.
            if (xNode.Name.ToLower().Contains("output"))
              hasKnxGroup = KnxUtils.HasKnxGroup(this.FindKnxGroup, new KnxWriteGroup(attribute.Value));
            else
              hasKnxGroup = KnxUtils.HasKnxGroup(this.FindKnxGroup, new KnxReadGroup(false, attribute.Value));
            if (hasKnxGroup)
            {
              flag = true;
              XmlAttribute xmlAttribute = xNode.Attributes["label"];
              // A match still sets the flag when the element has no label attribute, but then adds
              // no label.
              if (xmlAttribute?.Value != null)
                nodeLabels.Add(xmlAttribute.Value);
            }
          }
        }
      }
      if (xNode.HasChildNodes)
      {
        foreach (XmlNode childNode in xNode.ChildNodes)
        {
          if (this.PerformFindRecursvely(childNode, knxGroup, ref nodeLabels, attributes))
            flag = true;
        }
      }
      return flag;
    }
  }
}
