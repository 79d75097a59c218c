/*
 * Base for view models that raise PropertyChanged. SetProperty stores a value and notifies only
 * when it differs by object.Equals, returning whether it changed; CallerMemberName supplies the
 * calling property's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelleLin
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values, including two nulls, change nothing and raise no event.
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
