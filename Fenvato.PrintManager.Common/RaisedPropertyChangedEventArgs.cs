using System.ComponentModel;

namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// A property change that says whether it leaves unsaved edits.
    /// </summary>
    public class RaisedPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public RaisedPropertyChangedEventArgs(string propertyName, bool isDirty)
            : this(propertyName, null, isDirty)
        {
        }

        public RaisedPropertyChangedEventArgs(string propertyName, string childPropertyName, bool isDirty)
            : base(propertyName)
        {
            ChildPropertyName = childPropertyName;
            IsDirty = isDirty;
        }

        public bool IsDirty { get; private set; }

        /// <summary>
        /// The property changed inside the object named by PropertyName, or null.
        /// </summary>
        public string ChildPropertyName { get; private set; }
    }
}
