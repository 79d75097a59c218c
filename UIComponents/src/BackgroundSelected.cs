using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using commComponents;

namespace UIComponents
{
    /// <summary>
    /// A stock background of a page or popup: the image, whose position in BackGroundImageSelected is
    /// what the XML keeps, and the label the grid shows for it.
    /// </summary>
    public class BackgroundSelected
    {
        public BackGroundImageSelected BackGroundImageSelected { get; }

        public string Label { get; }

        public BackgroundSelected(BackGroundImageSelected backGroundImageSelected, string label)
        {
            BackGroundImageSelected = backGroundImageSelected;
            Label = label;
        }

        /// <summary>
        /// The label comes from the background resources under "t_" plus the member name, as the
        /// pages read it back.
        /// </summary>
        public static BackgroundSelected FromImage(BackGroundImageSelected image)
        {
            ResourceManager manager = new ResourceManager(typeof(commComponents.Resources.BackGroundImageSelected));
            return new BackgroundSelected(image, manager.GetString("t_" + image));
        }

        /// <summary>
        /// The first stock background.
        /// </summary>
        public static BackgroundSelected GetDefaultInstance()
        {
            return FromImage((BackGroundImageSelected)Enum.GetValues(typeof(BackGroundImageSelected)).GetValue(0));
        }

        public override string ToString()
        {
            return Label ?? BackGroundImageSelected.ToString();
        }
    }

    /// <summary>
    /// Drop-down list of the stock backgrounds, by label; a click picks one.
    /// </summary>
    public class BackgroundImageEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null)
                return value;

            ListBox list = new ListBox { BorderStyle = BorderStyle.None, Height = 200 };
            foreach (BackGroundImageSelected image in Enum.GetValues(typeof(BackGroundImageSelected)))
            {
                BackgroundSelected item = BackgroundSelected.FromImage(image);
                list.Items.Add(item);
                if (value is BackgroundSelected current && current.BackGroundImageSelected == image)
                    list.SelectedItem = item;
            }
            list.Click += (sender, e) => service.CloseDropDown();
            service.DropDownControl(list);
            return list.SelectedItem ?? value;
        }
    }
}
