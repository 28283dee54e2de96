/*
 * Data types carried as event arguments from device drivers to their listeners: payloads received
 * from a device, device status, write success and failure, and test results. A driver builds one
 * of these and passes it when raising an event, and the listener reads the values back through
 * getter-only properties. DeviceData is the exception, with settable properties. Every other type
 * assigns its fields only in constructors, so each instance keeps the values it was built with.
 */
using System;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.HostHandlers.Interfaces;

namespace Fenvato.PrintManager.DeviceDrivers
{
    /// <summary>
    /// Represents data from a device.
    /// </summary>
    public class DeviceData : EventArgs
    {
        public string OriginatingHost { get; set; }
        public byte[] Data { get; set; }
        public string TcnReference { get; set; }

        public DeviceData()
        {
        }

        /// <summary>
        /// TcnReference stays null here and in the parameterless constructor; only the
        /// three-argument overload sets it.
        /// </summary>
        public DeviceData(string originatinghost, byte[] data)
        {
            OriginatingHost = originatinghost;
            Data = data;
        }

        public DeviceData(string originatinghost, byte[] data, string tcnreference)
        {
            OriginatingHost = originatinghost;
            Data = data;
            TcnReference = tcnreference;
        }
    }

    /// <summary>
    /// The members take the sequential values 0 to 14, so InUse is 0 and is the default of any
    /// unassigned field of this type.
    /// </summary>
    [Flags]
    public enum DeviceStatusType
    {
        InUse,		// Device is busy
        Available,	// Device is available
        Pause,		// Device is in pause
        Error,		// Device is reporting an error
        Paused,
        Offline,
        Idle,
        Ready,
        Busy,
        Failed,
        InError,
        NOT_AVAILABLE,
        READY,
        BUSY,
        WRITING
    }

    /// <summary>
    /// Maintain the status of an output device.
    /// </summary>
    public class DeviceStatus : EventArgs
    {
        private readonly DeviceStatusType _deviceStatusType;
        private readonly string _serviceStatusText;
        private readonly ServiceStatus _serviceStatus;

        /// <summary>
        /// Obtain the string representation of the device status.
        /// </summary>
        public string Status => _deviceStatusType.ToString();

        public DeviceStatusType DeviceStatusType => _deviceStatusType;

        public ServiceStatus ServiceStatus => _serviceStatus;

        public string ServiceStatusText => _serviceStatusText;

        /// <summary>
        /// Leaves every field at its default, so DeviceStatusType is InUse and Status returns
        /// "InUse", while ServiceStatusText is null.
        /// </summary>
        public DeviceStatus()
        {
        }

        /// <summary>
        /// ServiceStatus and ServiceStatusText keep their defaults; only the three-argument
        /// constructor sets them.
        /// </summary>
        public DeviceStatus(DeviceStatusType deviceStatusType)
        {
            _deviceStatusType = deviceStatusType;
        }

        public DeviceStatus(DeviceStatusType deviceStatusType, ServiceStatus serviceStatus, string serviceStatusText)
        {
            _deviceStatusType = deviceStatusType;
            _serviceStatus = serviceStatus;
            _serviceStatusText = serviceStatusText;
        }
    }
    
    public class DeviceWriteSuccessEventArgs : EventArgs
    {
        readonly string _originatingHost;
        readonly HostAnswerback _hostAnswerback;
        readonly AnswerBack _answerBack;

        public string OriginatingHost => _originatingHost;

        public HostAnswerback HostAnswerback => _hostAnswerback;

        public AnswerBack AnswerBack => _answerBack;

        /// <summary>
        /// Sets AnswerBack to null, so listeners must check which of HostAnswerback or AnswerBack
        /// carries the result.
        /// </summary>
        public DeviceWriteSuccessEventArgs(string originatingHost, HostAnswerback hostAnswerback = HostAnswerback.Received)
        {
            _originatingHost = originatingHost;
            _hostAnswerback = hostAnswerback;
            _answerBack = null;
        }

        /// <summary>
        /// _hostAnswerback is not assigned here and keeps the default value of HostAnswerback, not
        /// Received.
        /// </summary>
        public DeviceWriteSuccessEventArgs(string originatingHost, AnswerBack response)
        {
            _originatingHost = originatingHost;
            _answerBack = response;
        }
    }

    /// <summary>
    /// Reports a status change through the write-success event type, so it can go to handlers that
    /// expect DeviceWriteSuccessEventArgs.
    /// </summary>
    public class DeviceStatusEventArgs : DeviceWriteSuccessEventArgs
    {
        /// <summary>
        /// Declares its own OriginatingHost that hides the base property; both are given the same
        /// hostname, so either view returns the same value.
        /// </summary>
        readonly string _originatingHost;
        readonly HostData _hostData;
        DeviceStatusType _deviceStatus;

        public string OriginatingHost => _originatingHost;

        public HostData HostData => _hostData;

        public DeviceStatusType DeviceStatus => _deviceStatus;

        /// <summary>
        /// A null literal cannot convert to the HostAnswerback enum, so this calls the base
        /// overload that takes AnswerBack, and the base AnswerBack is null.
        /// </summary>
        public DeviceStatusEventArgs(string hostname, HostData hostdata, DeviceStatusType deviceStatus) : base(hostname, null)
        {
            _originatingHost = hostname;
            _hostData = hostdata;
            _deviceStatus = deviceStatus;
        }
    }

    /// <summary>
    /// Class to provide device write errors to listeners.
    /// </summary>
    public class DeviceWriteErrorEventArgs : EventArgs
    {
        readonly HostAnswerback _hostAnswerback;
        readonly string _originatingHost;
        readonly string _errorText;
        readonly AnswerBack _answerBack;

        public string OriginatingHost => _originatingHost;

        public HostAnswerback HostAnswerback => _hostAnswerback;

        public string ErrorText => _errorText;

        public AnswerBack AnswerBack => _answerBack;

        /// <summary>
        /// AnswerBack is null when built this way; the other overload leaves HostAnswerback at its
        /// default instead.
        /// </summary>
        public DeviceWriteErrorEventArgs(string originatingHost, HostAnswerback hostAnswerback, string errorText)
        {
            _originatingHost = originatingHost;
            _hostAnswerback = hostAnswerback;
            _errorText = errorText;
            _answerBack = null;
        }

        public DeviceWriteErrorEventArgs(string originatingHost, AnswerBack response, string errorText)
        {
            _originatingHost = originatingHost;
            _answerBack = response;
            _errorText = errorText;
        }
    }

    /// <summary>
    /// Class to represent a completed communications test.
    /// </summary>
    public class DeviceTestCompleteEventArgs : EventArgs
    {
        readonly HostAnswerback _hostAnswerback;
        readonly string _errorMessage;

        public HostAnswerback HostAnswerback => _hostAnswerback;
        public string ErrorMessage => _errorMessage;

        /// <summary>
        /// ErrorMessage is an empty string, not null, so listeners can test its length without a
        /// null check.
        /// </summary>
        public DeviceTestCompleteEventArgs(HostAnswerback hostAnswerback = HostAnswerback.Received)
        {
            _hostAnswerback = hostAnswerback;
            _errorMessage = string.Empty;
        }

        /// <summary>
        /// errorMessage is stored as given, so a null argument makes ErrorMessage null.
        /// </summary>
        public DeviceTestCompleteEventArgs(HostAnswerback hostAnswerback, string errorMessage)
        {
            _hostAnswerback = hostAnswerback;
            _errorMessage = errorMessage;
        }
    }
}
