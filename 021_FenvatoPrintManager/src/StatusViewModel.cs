/*
 * Exposes a status type and message text for binding, raising a change notification whenever
 * either property is set. Its ShowMessageCommand opens a modal StatusMessageWindow holding a
 * StatusMessageViewModel built from the current values, so the dialog shows a snapshot that later
 * changes here do not update.
 */
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager
{
    public class StatusViewModel : ViewModelBase
    {
        #region Attributes

        private string _messageText;
        private StatusType _statusType;
        private RelayCommand _showMessageCommand;

        #endregion Attributes

        #region Properties

        public StatusType StatusType
        {
            get { return _statusType; }
            set
            {
                _statusType = value;
                RaisedPropertyChanged("StatusType");
            }
        }

        public string MessageText
        {
            get { return _messageText; }
            set
            {
                _messageText = value;
                RaisedPropertyChanged("MessageText");
            }
        }

        public RelayCommand ShowMessageCommand
        {
            get
            {
                // The command is created on first access and reused afterward.
                return _showMessageCommand ?? (_showMessageCommand = new RelayCommand(ExecuteShowMessageCommand));
            }
        }

        #endregion

        #region Constructor

        public StatusViewModel(StatusType statusType, string messageText)
        {
            // Fields are set directly, so construction raises no change notifications.
            _statusType = statusType;
            _messageText = messageText;
        }

        #endregion

        #region Commands

        private void ExecuteShowMessageCommand(object parameter)
        {
            var window = new StatusMessageWindow
            {
                DataContext = new StatusMessageViewModel(StatusType, MessageText)
            };

            // ShowDialog blocks the command's execution until the dialog closes.
            window.ShowDialog();
        }

        #endregion
    }
}
