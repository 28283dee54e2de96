namespace Fenvato.PrintManager.DataScope.ViewModels
{
    using System;
    using Fenvato.PrintManager.Common;

    /// <summary>
    /// Represents the find trace view model.
    /// </summary>
    public class FindTraceViewModel: ViewModelBase
    {
        private string _findText;
        private RelayCommand _findCommand;

        /// <summary>
        /// Occurs when [find].
        /// </summary>
        public event EventHandler<FindEventArgs> Find;

        /// <summary>
        /// Gets or sets the text to find.
        /// </summary>
        /// <value>
        /// The find text.
        /// </value>
        public string FindText
        {
            get
            {
                return _findText;
            }

            set
            {
                if (_findText != value)
                {
                    _findText = value;
                    RaisedPropertyChanged("FindText");
                    // Calling CanExecute only evaluates the predicate and raises no change notice;
                    // whether the button re-enables depends on how RelayCommand requeries.
                    FindCommand.CanExecute(null);
                }
            }
        }

        /// <summary>
        /// Gets the find command.
        /// </summary>
        /// <value>
        /// The find command.
        /// </value>
        public RelayCommand FindCommand
        {
            // The command is created on first read, so until then _findCommand is null.
            get { return _findCommand ?? (_findCommand = new RelayCommand(ExecuteFindCommand, CanExecuteFindCommand)); }
        }

        /// <summary>
        /// Executes the find command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void ExecuteFindCommand(object parameter)
        {
            if (Find != null)
            {
                // The current text is captured at the time of the call, and the CommandParameter
                // string supplies the direction.
                Find(this, new FindEventArgs(_findText, parameter as string));
            }
        }

        /// <summary>
        /// Determines whether this instance [can execute find command] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute find command]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteFindCommand(object parameter)
        {
            // IsNullOrWhiteSpace already covers null and empty, so whitespace-only text also
            // disables Find.
            return !(string.IsNullOrEmpty(_findText) || string.IsNullOrWhiteSpace(_findText));
        }
    }
}
