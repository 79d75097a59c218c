/*
 * Defines a named password entry and a modal editor for a list of them. Each entry tracks whether
 * its password was changed through the property setter, is written to XML by updateNode, and can
 * be found in a list by name or by reference. GetDefaultSecurityPassword reuses an entry that
 * already has the given password before it appends a new one.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

using UndoMethods;

namespace sysComponents
{
  public class SysSecurityPassword : CollectibleObject
  {
    private string _password;

    public override string GetDefaultName()
    {
      return Resources.SysSecurityPassword.default_name;
    }

    [Browsable(false)]
    [IgnoreGridView]
    public int index { get; set; }

    [Browsable(true)]
    [PropertyOrder(100)]
    public string name { get; set; }

    [Browsable(true)]
    [PropertyOrder(101)]
    public string password
    {
      get { return _password; }
      set
      {
        // UserModify turns true on the first assignment that changes the value, and nothing in
        // this class sets it back to false.
        if (value != _password)
          UserModify = true;
        _password = value;
      }
    }

    [Browsable(false)]
    [PropertyOrder(102)]
    [IgnoreGridView]
    public bool UserModify { get; private set; }

    public SysSecurityPassword()
    {
      index = 0;
      name = Resources.SysSecurityPassword.default_name;
      // Goes through the setter: _password starts as null, so assigning the empty string counts as
      // a change and marks a default-built entry as UserModify true.
      password = String.Empty;
    }

    public SysSecurityPassword(int index, string name, string password)
    {
      this.index = index;
      this.name = name;
      // Writes the field directly, so entries built with this constructor start with UserModify
      // false.
      this._password = password;
    }

    public SysSecurityPassword Clone()
    {
      return (SysSecurityPassword)base.Clone();
    }

    public override string ToString()
    {
      return name;
    }

    public void updateNode(ref XmlElement node)
    {
      node.SetAttribute("index", index.ToString());
      node.SetAttribute("name", name);
      node.SetAttribute("password", password);

    }

    /// <summary>
    /// Linear search for the first entry with exactly this name; returns -1 when none matches.
    /// </summary>
    public static int GetCurrentItem(string name, IList collection)
    {
      for (int i = 0; i < collection.Count; i++)
      {
        if ((collection[i] as SysSecurityPassword).name == name)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Compares references, since the class defines no equality operator, so a clone never matches
    /// the entry it came from.
    /// </summary>
    public static int GetCurrentItem(SysSecurityPassword sysSecurity, IList collection)
    {
      for (int i = 0; i < collection.Count; i++)
      {
        if ((collection[i] as SysSecurityPassword) == sysSecurity)
          return i;
      }
      return -1;
    }

    public static void RemoveItem(List<SysSecurityPassword> collection, SysSecurityPassword itemToRemove)
    {
      collection.Remove(itemToRemove);
    }

    /// <summary>
    /// Returns the first entry whose password equals the given one. If that entry's name differs,
    /// "+" and the requested name are appended, so "Admin" requested as "Guest" becomes
    /// "Admin+Guest". With no match a new entry is added whose index is the list count, so a list
    /// of two entries gives index 2.
    /// </summary>
    public static SysSecurityPassword GetDefaultSecurityPassword(List<SysSecurityPassword> sysSecurityPasswords, string passwordName, string password)
    {
      foreach (SysSecurityPassword user in sysSecurityPasswords)
      {
        if (user.password == password)
        {
          if (user.name!=passwordName)
            user.name += "+" + passwordName; 
          return user;
        }
      }

      SysSecurityPassword newUser = new SysSecurityPassword(sysSecurityPasswords.Count, passwordName, password);
      sysSecurityPasswords.Add(newUser);
      return newUser;

    }

  }

  public class SysSecurityPasswordCollectionEditorNoSelector : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      SysComp obj = (SysComp)context.Instance;
      CollectionEditorPlus collectionEditor = new CollectionEditorPlus(true);

      collectionEditor.SetObjType(typeof(SysSecurityPassword));
      collectionEditor.SetObjParent(obj);
      List<SysSecurityPassword> list_objs = (List<SysSecurityPassword>)value;
      collectionEditor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
      collectionEditor.max_elements = 64;

      UndoRedoManager.Instance().saveStackCondition();

      collectionEditor.my_list = new List<SysSecurityPassword>();
      foreach (SysSecurityPassword elem in list_objs)
      {
        SysSecurityPassword clonedData = elem.Clone();
        collectionEditor.my_list.Add(clonedData);
      }



      UndoRedoManager.Instance().restoreStackCondition();
      UndoRedoManager.Instance().saveStackCondition();

      collectionEditor.Populate();
      // Preselects the entry whose name equals the text of value.ToString(), when such an entry
      // exists.
      if (value != null)
      {
        int currentItem = SysSecurityPassword.GetCurrentItem(value.ToString(), collectionEditor.my_list);
        if (currentItem != -1)
          collectionEditor.SetCurrentSelectedValue(currentItem);
      }

      collectionEditor.Text = Resources.SysSecurityPassword.editor_title;
      // On OK the edited clones replace the original list; on cancel value is returned unchanged.
      if (collectionEditor.ShowDialog() == DialogResult.OK)
      {
        list_objs = new List<SysSecurityPassword>();
        foreach (SysSecurityPassword elem in collectionEditor.my_list)
        {
          list_objs.Add(elem);
        }
        value = list_objs;
      }


      UndoRedoManager.Instance().restoreStackCondition();
      return value;
    }

    public string getTextForObject(object obj)
    {
      SysSecurityPassword security = (SysSecurityPassword)obj;
      if (String.IsNullOrEmpty(security.name))
        return Resources.SysSecurityPassword.default_name;
      return security.name;
    }
  }
}
