namespace ValteMex.Sftp.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    public interface ISftpServerRemotingInterface
    {
        /// <summary>
        /// Sinks registered through Attach are removed through Detach and can be checked with
        /// IsAttached; ReattachAfterDisconnect takes the same sink type.
        /// </summary>
        void Attach(LogMessageSink sink);

        void Detach(LogMessageSink sink);

        bool IsAttached(LogMessageSink sink);

        Boolean TestConnection();

        /// <summary>
        /// Gets the bound addresses.
        /// </summary>
        /// <value>
        /// The bound addresses.
        /// </value>
        List<IPAddress> BoundAddresses { get; }

        /// <summary>
        /// Gets the server session id.
        /// </summary>
        /// <value>
        /// The server session id.
        /// </value>
        Guid ServerSessionId { get; }

        /// <summary>
        /// Reattaches the after disconnect.
        /// </summary>
        /// <param name="sink">The sink.</param>
        void ReattachAfterDisconnect(LogMessageSink sink);

        /// <summary>
        /// Calls the method.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="parms">The parms.</param>
        /// <returns>Return value of the invoked method</returns>
        object CallMethod(String methodName, String[] parms);
    }
}
