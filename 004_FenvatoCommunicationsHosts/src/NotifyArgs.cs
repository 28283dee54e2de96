using System;

namespace Fenvato.Communications.Hosts
{
    /// <summary>
    /// This class notifies on status changes.
    /// </summary>
    /// <seealso cref="EventArgs" />
    public class NotifyArgs : EventArgs
    {
        /// <summary>
        ///     Gets or sets the message identifier.
        /// </summary>
        /// <value>The message identifier.</value>
        public int MessageId { get; set; }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyArgs" /> class.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        /// <param name="description">The description.</param>
        public NotifyArgs(int messageId, string description)
        {
            // Both values are stored exactly as passed, with no checks: any int is accepted as the
            // message code, and a null description stays null, so listeners must handle a missing
            // description themselves.
            MessageId = messageId;
            Description = description;
        }
    }
}
