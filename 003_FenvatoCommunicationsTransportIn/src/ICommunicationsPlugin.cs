using System;
using System.Net;
using System.Security;

namespace Fenvato.Communications.Transport.Interface
{
    /// <summary>
    /// Communications Interface for use by GDS clients.  This interface
    /// can be used to create new DLLs to support different communications transports
    /// (i.e., HTTP)
    /// </summary>
    public interface ICommunicationsPlugin : IDisposable
    {
        /// <summary>
        /// Connects to the specified GDS endpoint using the username/pid and password
        /// provided.
        /// </summary>
        /// <param name="ClientID">The client application ID</param>
        /// <param name="endpoint">The enpoint to connect to</param>
        /// <param name="username">The username/pid</param>
        /// <param name="password">The password</param>
        /// <returns>True if the connection was created successfully, false otherwise.  Reasons for a failure to  connect include networking or server issues.
        /// </returns>
        bool ConnectToServer(string ClientID, IPEndPoint endpoint, SecureString username, SecureString password);

        /// <summary>
        /// Sends a message to the connected GDS
        /// </summary>
        /// <param name="data">The message string to send to the GDS</param>
        /// <returns>True if the message was sent successfully, false otherwise.  Reasons for a failure to send the message include not being connected or networking issues.
        /// </returns>
        bool SendAsync(string data);

        /// <summary>
        /// Sends a message to the connected GDS
        /// </summary>
        /// <param name="data">The byte array to send to the GDS</param>
        /// <returns>True if the message was sent successfully, false otherwise.  Reasons for a failure to send the message include not being connected or networking issues.
        /// </returns>
        bool SendAsync(byte[] data);

        /// <summary>
        /// Disconnects from a connected GDS Endpoint
        /// </summary>
        void DisconnectFromServer();

        /// <summary>
        /// Event indicates that the GDS endpoint is connected
        /// <see cref="EventArgs"/>
        /// </summary>
        event EventHandler Connected;
        /// <summary>
        /// Event indicates that the GDS endpoint is disconnected
        /// <see cref="EventArgs"/>
        /// </summary>
        event EventHandler Disconnected;
        /// <summary>
        /// Event indicates that data has been received from the GDS
        /// <see cref="DataEventArgs"/>
        /// </summary>
        event EventHandler<DataEventArgs> DataReceived;
    }
}
