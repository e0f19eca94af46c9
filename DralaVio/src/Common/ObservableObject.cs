/*
 * Base class that lets subclasses raise PropertyChanged by calling OnPropertyChanged from their
 * setters.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DralaVio.Common
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot cause a null reference.
            var changed = PropertyChanged;
            changed?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
