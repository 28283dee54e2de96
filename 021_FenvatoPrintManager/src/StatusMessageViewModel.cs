/*
 * Carries a status type and message text, set in the constructor, as plain data; neither property
 * raises change notification.
 */
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager
{
    public class StatusMessageViewModel : ViewModelBase
    {
        public StatusType StatusType { get; set; }

        public string MessageText { get; set; }

        public StatusMessageViewModel(StatusType statusType, string messageText)
        {
            StatusType = statusType;
            MessageText = messageText;
        }
    }
}
