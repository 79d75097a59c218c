/*
 * Wraps a property descriptor's type converter so the property's standard values can be listed as
 * display strings. PopulateInstance must run first: it builds a fresh converter and a
 * DescriptorContext tied to the grid, and GetPropertyValues uses both. GetPropertyValues also
 * reports whether the property's editor opens as a drop-down, creates a sample object through the
 * factory, gives it the parent, and converts each standard value to a string under the current UI
 * culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace commComponents
{
    public class ConverterHelper
    {
        public PropertyDescriptor PropertyDescriptor;
        public bool IsDynamicDropDown { get; private set; }
        public TypeConverter Instance;
        public DescriptorContext PropertyDescriptorContext;

        public ConverterHelper(ref PropertyDescriptor propertyDescriptor)
        {
            this.PropertyDescriptor = propertyDescriptor;
        }

        public void PopulateInstance(ref DataGridView dataGridView)
        {
            this.Instance = this.GetInstance();
            this.PropertyDescriptorContext = new DescriptorContext(null, this.Instance, this.PropertyDescriptor, ref dataGridView);
        }

        private TypeConverter GetInstance()
        {
            // EnumConverter has no parameterless constructor and needs the enum type, so it is
            // built from PropertyType; any other converter type must expose a public parameterless
            // constructor, or GetConstructor returns null and the Invoke call throws.
            if (this.PropertyDescriptor.Converter.GetType() == typeof(EnumConverter))
                return new EnumConverter(this.PropertyDescriptor.PropertyType);
            return (TypeConverter)this.PropertyDescriptor.Converter.GetType().GetConstructor(Type.EmptyTypes).Invoke(new object[0]);
        }

        public List<string> GetPropertyValues(CollectibleItemsFactory collectibleItemsFactory, TreeNodeCollection treeNodeCollection, object parent, out bool isDynamicDropDown)
        {
            List<string> stringList = new List<string>();
            isDynamicDropDown = false;
            foreach (Attribute attribute in this.PropertyDescriptor.Attributes)
            {
                if (attribute is EditorAttribute)
                {
                    UITypeEditor newObject = (UITypeEditor)collectibleItemsFactory.GetNewObject(Type.GetType((attribute as EditorAttribute).EditorTypeName), treeNodeCollection, false);
                    // The property is written only when an EditorAttribute is found, so without
                    // one it keeps any earlier value while the out parameter reads false.
                    this.IsDynamicDropDown = isDynamicDropDown = newObject.GetEditStyle() == UITypeEditorEditStyle.DropDown;
                    break;
                }
            }
            object newObject1 = collectibleItemsFactory.GetNewObject(collectibleItemsFactory.ObjectType, treeNodeCollection, false);
            this.PropertyDescriptorContext.SetInstance(newObject1);
            // The sample object becomes the context's instance so the converter sees it, and it
            // receives the parent through its "parent" property if it has one.
            this.PropertyDescriptorContext.SetObjectParent(newObject1.GetType(), newObject1, parent);
            if (this.Instance.GetStandardValuesSupported(this.PropertyDescriptorContext))
            {
                this.PropertyDescriptorContext.SetInstance(newObject1);
                ICollection standardValues = this.Instance.GetStandardValues(this.PropertyDescriptorContext);
                if (standardValues != null && standardValues.Count > 0)
                {
                    // ConvertTo is looked up on the descriptor's converter type but invoked on
                    // Instance, a separate object of that same converter type.
                    MethodInfo method = this.PropertyDescriptor.Converter.GetType().GetMethod("ConvertTo", new Type[4]
                    {
            typeof (ITypeDescriptorContext),
            typeof (System.Globalization.CultureInfo),
            typeof (object),
            typeof (Type)
                    });
                    foreach (object obj2 in (IEnumerable)standardValues)
                    {
                        object[] parameters = new object[4]
                        {
              this.PropertyDescriptorContext,
              Thread.CurrentThread.CurrentUICulture,
              obj2,
              typeof (string)
                        };
          object obj3 = method.Invoke(this.Instance, parameters);
                        stringList.Add(obj3.ToString());
                    }
                }
            }
            // Empty when standard values are unsupported, null or empty.
            return stringList;
        }
    }
}
