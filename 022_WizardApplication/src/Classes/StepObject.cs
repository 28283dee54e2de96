/*
 * Holds one wizard step together with its position and printer name, notifying bound views of
 * changes through OnPropertyChanged from Common.
 */
namespace WizardApplication.Classes
{
    public class StepObject : Common
    {
        private Steps _step;
        private int _index;
        private string _printer = string.Empty;

        public StepObject()
        {
        }

        /// <summary>
        /// Sets the field directly, so constructing with a step raises no change notification.
        /// </summary>
        public StepObject(Steps value)
        {
            this._step = value;
        }

        public Steps Step
        {
            get { return this._step; }
            set
            {
                this._step = value;
                OnPropertyChanged("Step");
            }
        }
        
        public string Printer
        {
            get { return this._printer; }
            set
            {
                // Printer and Index skip the notification when the new value equals the old one,
                // while Step notifies on every assignment.
                if (this._printer == value)
                {
                    return;
                }

                this._printer = value;
                OnPropertyChanged("Printer");
            }
        }
        
        public int Index
        {
            get { return this._index; }
            set
            {
                if (this._index == value)
                {
                    return;
                }

                this._index = value;
                OnPropertyChanged("Index");
            }
        }
    }
}
