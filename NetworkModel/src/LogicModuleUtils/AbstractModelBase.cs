using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;

namespace LogicModuleUtils
{
    /// <summary>
    /// Base of the editor's view models: raises PropertyChanged for the WPF bindings and describes
    /// its properties to the property grid through GlobalizedObject.
    /// </summary>
    public abstract class AbstractModelBase : GlobalizedObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
