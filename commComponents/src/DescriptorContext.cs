/*
 * Implements ITypeDescriptorContext over a swappable instance and a property descriptor,
 * forwarding service requests to a ServiceProvider built from the grid, and can assign a parent to
 * an object through reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace commComponents
{
    public class DescriptorContext : ITypeDescriptorContext, IServiceProvider
    {
        public const string ConvertToMethodName = "ConvertTo";
        private object _instance;
        private ServiceProvider ServiceProvider;

        public IContainer Container { get; }

        public object Instance
        {
            get
            {
                return _instance;
            }
        }

        public PropertyDescriptor PropertyDescriptor { get; }

        public DescriptorContext(IContainer iContainer, object instance, PropertyDescriptor propertyDescriptor, ref DataGridView dataGridView)
        {
            this.Container = iContainer;
            this._instance = instance;
            this.PropertyDescriptor = propertyDescriptor;
            this.ServiceProvider = new ServiceProvider(ref dataGridView);
        }

        public void SetInstance(object instance)
        {
            this._instance = instance;
        }

        public void SetObjectParent(Type objectType, object obj, object parent)
        {
            // Looks up a public property named exactly "parent"; types without one are left
            // untouched, and a parent of the wrong type makes SetValue throw.
            PropertyInfo property = objectType.GetProperty("parent");
            if (!(property != (PropertyInfo)null))
                return;

            property.SetValue(obj, parent, null);
        }

        public object GetService(Type a)
        {
            return ServiceProvider.GetService(a);
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            // Under ITypeDescriptorContext, false tells callers the component may not be changed.
            return false;
        }
    }
}
