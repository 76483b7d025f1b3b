using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CallaLio.Client.Bases
{
    /// <summary>
    /// Base of the models and view models that the views bind to: a setter calls SetProperty, which raises
    /// PropertyChanged when the value changes. An explicit null name means all properties.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
