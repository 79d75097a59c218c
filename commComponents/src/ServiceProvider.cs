/*
 * Wraps a DataGridView and returns itself for every requested service type, whatever that type is.
 */
using System;
using System.Windows.Forms;

namespace commComponents
{
    public class ServiceProvider : System.IServiceProvider
    {
        public DataGridView DataGridView;
        public ServiceProvider(ref DataGridView dataGridView)
        {
            DataGridView = dataGridView;
        }

        public object GetService(Type serviceType)
        {
            return this;
        }
    }
}
