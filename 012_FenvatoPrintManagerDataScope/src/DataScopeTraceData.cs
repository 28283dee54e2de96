using System;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.DataScope
{
    /// <summary>
    /// Models trace data.
    /// </summary>
    public class DataScopeTraceData : ViewModelBase
    {
        #region Private members

        /// <summary>
        /// The raw data.
        /// </summary>
        private readonly object _data;

        /// <summary>
        /// The type of data captured.
        /// </summary>
        private readonly Type _dataType;

        /// <summary>
        /// The binary data.
        /// </summary>
        private readonly byte[] _byteData;

        /// <summary>
        /// The text data.
        /// </summary>
        private readonly string _stringData;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataScopeTraceData class (used by .NET and to support design time data).
        /// </summary>
        /// <param name="sequence">The capture sequence id.</param>
        /// <param name="traceType">Type of the trace.</param>
        /// <param name="ordinal">The ordinal represenation of the capture sequence.</param>
        /// <param name="dataType">The type of data.</param>
        /// <param name="data">The captured data.</param>
        public DataScopeTraceData(int sequence, TraceType traceType, string ordinal, Type dataType, object data)
        {
            // Every field is readonly or has a private setter, so an entry cannot change after it
            // is captured.
            Sequence = sequence;
            TraceType = traceType;
            Ordinal = ordinal;
            _dataType = dataType;
            _data = data;

            // Capture the time that the data was made available (not when displayed).
            Timestamp = DateTime.Now;

            // Set text or binary data (dependent upon data type).
            _byteData = _dataType.Name == "Byte[]" ? _data as byte[] : null;
            // Type is matched by its short Name, so any type named "Byte[]" or "String" is treated
            // alike. Other types leave the string empty and the bytes null, so Size reports 0 for
            // them.
            _stringData = _dataType.Name == "String" ? _data as string : string.Empty;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the timestamp when the data is made available. This is NOT the same as when it is displayed.
        /// </summary>
        /// <value>
        /// The timestamp that the data is made available.
        /// </value>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Gets the capture sequence number.
        /// </summary>
        /// <value>
        /// The capture sequence number.
        /// </value>
        public int Sequence { get; private set; }

        /// <summary>
        /// Gets the capture sequence ordinal.
        /// </summary>
        /// <value>
        /// The capture sequence ordinal.
        /// </value>
        public string Ordinal { get; private set; }

        /// <summary>
        /// Gets the type of the trace.
        /// </summary>
        /// <value>
        /// The type of the trace.
        /// </value>
        public TraceType TraceType { get; private set; }

        /// <summary>
        /// Gets the captured text.
        /// </summary>
        /// <value>
        /// The captured text.
        /// </value>
        public string StringData
        {
            get { return _stringData; }
        }

        /// <summary>
        /// Gets a string representation of the captured binary.
        /// </summary>
        /// <value>
        /// The captured bytes.
        /// </value>
        public string ByteData
        {
            // The hex dump is rebuilt on every read, so heavy rebinding repeats the conversion for
            // large payloads.
            get { return _byteData == null ? string.Empty : Utilities.HexDump(_byteData); }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int Size
        {
            get
            {
                // If dataType says String but data is null, _stringData is null and this line
                // throws.
                if (_dataType.Name == "String")
                {
                    return _stringData.Length;
                }

                if (_dataType.Name == "Byte[]")
                {
                    // This throws when dataType says Byte[] but data was null or not a byte array,
                    // because _byteData is then null.
                    return _byteData.Length;
                }

                // Size is only meaningful for text and binary; for text it counts characters, not
                // bytes, so "ABC" gives 3.
                return 0;
            }
        }

        #endregion
    }
}
