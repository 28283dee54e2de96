using System.ComponentModel;
using System.Windows;

namespace WizardApplication.Classes
{
    /// <summary>
    /// Base of the wizard's shared state: a DependencyObject for the dependency properties, with
    /// change notice by name for the plain ones.
    /// </summary>
    public class Common : DependencyObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
