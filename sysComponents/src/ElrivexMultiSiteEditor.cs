/*
 * Editors and a converter for multisite properties in a property grid. ElrivexMultiSiteEditor
 * edits the list of sites through a collection editor that works on clones, so the list is
 * replaced only on OK. ElrivexMultiSiteSelection lets the user pick a site file while the property
 * is still null. ElrivexMultiSiteObjectSelection uses reflection on the host object to find its
 * multisite and site index. It then lets the user pick a multisite widget whose type matches the
 * host's type from that site's tree. ElrivexMultiSitePathNameConverter shows only the file name of
 * the chosen path.
 */
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using Undo = UndoMethods.UndoRedoManager;

namespace sysComponents
{
    //
    // MULTISITE SELECTION EDITOR
    //
    // EDITOR CLASS
    //
    public class ElrivexMultiSiteEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Modal makes the property grid offer a button that opens the dialog in EditValue.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The context instance must be a SysElrivexMultiSite and value a
        /// List&lt;ElrivexMultiSite&gt;, otherwise the casts throw.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysElrivexMultiSite c = (SysElrivexMultiSite)context.Instance;
            commComponents.CollectionEditorPlus ed = new commComponents.CollectionEditorPlus();
            ed.SetObjType(typeof(ElrivexMultiSite));
            ed.SetObjParent(c);

            List<ElrivexMultiSite> sites_collection = (List<ElrivexMultiSite>)value;

            ed.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            ed.max_elements = -1;

            // The clones are made between a save and a restore of the undo stack condition, so the
            // stack is brought back to its prior condition once cloning ends.
            Undo.Instance().saveStackCondition();
            ed.my_list = new List<ElrivexMultiSite>();
            foreach (ElrivexMultiSite site in sites_collection)
            {
                // The dialog edits copies, so on Cancel the original sites keep their state
                // untouched.
                ElrivexMultiSite dup = site.Clone();
                ed.my_list.Add(dup);
            }
            Undo.Instance().restoreStackCondition();

            // New method: save the current condition of the stack
            // When leaving the dialog (either with ok or cancel)
            // restore the previous condition of the Undo stack
            Undo.Instance().saveStackCondition();

            ed.Populate();
            ed.Text = sysComponents.Resources.ElrivexMultiSite.editor_title;
            // Only OK changes the result; on Cancel the same list reference that came in is
            // returned.
            if (ed.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A fresh list is built from the editor's items rather than writing into the
                // original list, so the property receives a new reference.
                sites_collection = new List<ElrivexMultiSite>();
                foreach (ElrivexMultiSite site in ed.my_list)
                {
                    sites_collection.Add(site);
                }
                value = sites_collection;
            }
            // This restore runs on both OK and Cancel, pairing with the save made before Populate.
            Undo.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Supplies each item's label in the collection editor; a null or empty site_name falls
        /// back to the default name resource.
        /// </summary>
        public string getTextForObject(object obj)
        {
            ElrivexMultiSite elem = (ElrivexMultiSite)obj;
            if ((elem.site_name != null) && (elem.site_name != string.Empty))
                return elem.site_name;

            return Resources.ElrivexMultiSite.default_name;
        }

    }

    //
    // SITE FILE SELECTION EDITOR
    //
    // EDITOR CLASS
    //
    public class ElrivexMultiSiteSelection : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// A non-null value is returned at once without opening the dialog, so a file can only be
        /// chosen while the property is null.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value != null)
            {
                return value;
            }

            // The context instance must be an ElrivexMultiSite; its site_name and parent are used
            // below.
            ElrivexMultiSite ths_object = (ElrivexMultiSite)context.Instance;

            System.Windows.Forms.OpenFileDialog open_file_dialog = new System.Windows.Forms.OpenFileDialog();
            open_file_dialog.CheckFileExists = true;
            open_file_dialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarvaVioCfg");
            open_file_dialog.Multiselect = false;
            open_file_dialog.Title = "Site selection";
            open_file_dialog.Filter = "Site file (*.site)|*.site|All Files (*.*)|*.*";

            // The pick is accepted only when the dialog returns OK and the named file exists;
            // otherwise value stays as it came in.
            if (open_file_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrEmpty(open_file_dialog.FileName) && File.Exists(open_file_dialog.FileName))
            {
                if (value != null && value.ToString() == open_file_dialog.FileName)
                {
                    // No Change
                    return value;
                }
                else
                {
                    // delete or change pro-line multisite
                    if (value != null)
                    {
                        string multisite_directory = Path.Combine(commComponents.commonDefs.curr_project_dir, "MultiSite");
                        if (Directory.Exists(multisite_directory) == false)
                        {
                            Directory.CreateDirectory(multisite_directory);
                        }
                        string destination_dir = Path.Combine(multisite_directory, ths_object.site_name);
                        if (Directory.Exists(destination_dir) == true)
                        {
                            Directory.Delete(destination_dir, true);
                        }
                    }
                    value = open_file_dialog.FileName;
                }
            }

            // The parent's validateNewFile is copied to the site whether or not a file was chosen;
            // a null parent gives null.
            SysElrivexMultiSite system = ths_object.parent;
            ths_object.validateNewFile = system?.validateNewFile;

            return value;
        }
    }

    //
    // MULTISITE SELECTION OBJECT EDITOR
    //
    public class ElrivexMultiSiteObjectSelection : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Works on any host object by reflection: it needs a public GetMultiSite method, and if
        /// that is missing or returns null the editor returns null.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object ths_object = context.Instance;

            SysElrivexMultiSite multisite = null;

            var method = ths_object.GetType().GetMethod("GetMultiSite");
            if (method != null)
            {
                multisite = (SysElrivexMultiSite)method.Invoke(ths_object, null);
            }

            if (ReferenceEquals(multisite, null))
            {
                return null;
            }

            // The full type name of the host picks the widget type to search for; hosts not in
            // this list search for plain UIMultiSite.
            Type real_type = ths_object.GetType();
            Type search_type = typeof(UIMultiSite);

            if (real_type.ToString() == "UIComponents.UILampada")
            {
                search_type = typeof(UILampadaMultiSite);
            }
            else if (real_type.ToString() == "UIComponents.UIRoller")
            {
                search_type = typeof(UIRollerMultiSite);
            }
            else if (real_type.ToString() == "UIComponents.UIAnalogVal")
            {
                search_type = typeof(UIAnalogValMultiSite);
            } 
            else if (real_type.ToString() == "UIComponents.UIComfort")
            {
                search_type = typeof(UIComfortMultiSite);
            }
            // The finder is restricted to the chosen type's name, and SelectedType is set to the
            // same type.
            var nof = new commComponents.ObjectFinder(false, false, new string[] { search_type.ToString() }, null);
            nof.TurnStandardView(false, false, true);

            nof.MultipleObjectFinder.SelectedType = search_type;

            // The host must declare a private instance field _site_index; if it is missing,
            // field_info is null and GetValue throws.
            var field_info = ths_object.GetType().GetField("_site_index", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            int site_index = (int)field_info.GetValue(ths_object);
            // A site index of -1 skips the dialog and returns value unchanged.
            if (site_index != -1)
            {
                // When no site has the stored index, null is returned and the current value is
                // lost.
                var site = multisite.sites.FirstOrDefault(s => s.index == site_index);
                if (ReferenceEquals(site, null))
                {
                    return null;
                }

                nof.SetImageList(site.multiSiteTreeView);

                System.Windows.Forms.TreeNode rootNode = null;
                // Hosts without the IsAWidget attribute search the proline tree; hosts with it
                // search the trendline tree.
                if (!real_type.IsDefined(typeof(commComponents.CustomAttributes.IsAWidget), false))
                {
                    nof.SetProlineOnly();
                    rootNode = site.proline_multisite;
                }
                else
                {
                    nof.SetTrendlineOnly();
                    rootNode = site.trendline_multisite;
                }
                // The current value is passed in before the search, presumably so the finder can
                // mark it as selected.
                nof.selectedObject = value;
                nof.SearchObjectSite(rootNode, search_type);
                if (nof.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    object real_obj = nof.selectedObject;

                    // Only an object whose exact type equals search_type is accepted; a subclass,
                    // null or Cancel keeps the old value.
                    if (!ReferenceEquals(real_obj, null) && real_obj.GetType() == search_type)
                    {
                        return real_obj;
                    }
                }
            }
            return value;
        }
    }

    /// <summary>
    /// Shows a site's file by its name only; the file is chosen with the selection editor.
    /// </summary>
    public class ElrivexMultiSitePathNameConverter : StringConverter
    {
        /// <summary>
        /// Returning false stops typing a path into the grid, so the selection editor is the only
        /// way to set it.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }

        /// <summary>
        /// A string path is shown by its last segment, e.g. "C:\sites\home.site" displays as
        /// "home.site"; other values use the base conversion.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is string path)
                return Path.GetFileName(path);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
