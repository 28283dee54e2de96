using System;

namespace Fenvato.Communications.Transport.Interface
{
    /// <summary>
    /// The DataEventArgs class contains the data received on an active connection
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        private readonly byte[] _data;

        /// <summary>
        /// DataEventArgs Constructor
        /// </summary>
        /// <param name="data">The data received</param>
        public DataEventArgs(byte[] data)
        {
            // Copies the array so later changes to the caller's buffer cannot alter the event
            // data; a null data throws here.
            _data = new byte[data.Length];
            data.CopyTo(_data, 0);
        }

        /// <summary>
        /// The byte array of data received
        /// </summary>
        public byte[] Data { get { return _data; } }
    }
}
