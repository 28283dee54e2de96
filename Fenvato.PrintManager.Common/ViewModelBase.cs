using System.ComponentModel;

namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Base of the view models and of the objects shown in the configuration tool's property grids.
    /// A change raised as dirty carries RaisedPropertyChangedEventArgs, which owners use to mark
    /// unsaved edits; a plain change carries PropertyChangedEventArgs.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private bool _isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True once an edit has not been saved yet.
        /// </summary>
        [Browsable(false)]
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                RaisedPropertyChanged("IsDirty");
            }
        }

        protected void RaisedPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisedPropertyChanged(string propertyName, bool isDirty)
        {
            PropertyChanged?.Invoke(this, new RaisedPropertyChangedEventArgs(propertyName, isDirty));
        }

        /// <summary>
        /// Passes on a change of a contained object: propertyName names the container property,
        /// childPropertyName the property that changed inside it.
        /// </summary>
        protected void RaisedPropertyChanged(string propertyName, string childPropertyName, bool isDirty)
        {
            PropertyChanged?.Invoke(this, new RaisedPropertyChangedEventArgs(propertyName, childPropertyName, isDirty));
        }
    }
}
