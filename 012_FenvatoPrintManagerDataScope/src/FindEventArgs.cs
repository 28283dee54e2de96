using System;

namespace Fenvato.PrintManager.DataScope
{
    /// <summary>
    /// Provides event data for the Find event.
    /// </summary>
    public class FindEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the text to search for.
        /// </summary>
        /// <value>
        /// The find text.
        /// </value>
        public string FindText { get; private set; }

        /// <summary>
        /// Gets the direction of the search.
        /// </summary>
        /// <value>
        /// The direction to search.
        /// </value>
        public string Direction { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FindEventArgs" /> class.
        /// </summary>
        /// <param name="findText">The find text.</param>
        /// <param name="direction">The direction.</param>
        public FindEventArgs(string findText, string direction)
        {
            // Neither argument is checked, so FindText and Direction may be null or empty;
            // subscribers must handle that.
            FindText = findText;
            // The direction is a free-form string taken from the command parameter, so the handler
            // decides which values mean forward or backward.
            Direction = direction;
        }
    }
}
