using System;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// HostWriteError class.  Event Arguments for receiving host write error updates.
    /// </summary>
    public class HostWriteError : EventArgs
    {
        /// <summary>
        /// Not readonly, but nothing in this class writes it after the constructor.
        /// </summary>
        string _hostwriteerrortext;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="hostWriteErrorText"></param>
        /// <remarks>Host Write Error Text</remarks>
        public HostWriteError(string hostWriteErrorText)
        {
            // Null is accepted and passed through unchanged to Text.
            this._hostwriteerrortext = hostWriteErrorText;
        }

        /// <summary>
        /// Host Write Error Text
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Text
        {
            get { return this._hostwriteerrortext; }
        }
    }
}
