/*
 * Makes _IwodSSHDComEvents_EventProvider the event provider that the _IwodSSHDComEvents_Event
 * interface names. Every event is implemented explicitly, and its add and remove accessors hand
 * the delegate, unchanged, to the add_ or remove_ method of the same name in this partial class.
 * The shared state is m_ConnectionPoint and the list m_aEventSinkHelpers, where each helper holds
 * the cookie of one advise. Finalize tears that state down: it unadvises every helper, releases
 * the connection point and leaves both fields null. A subscription made through a wodSSHDCom
 * reference therefore ends in these accessors.
 */
namespace wodSSHDComLIB
{
    internal sealed partial class _IwodSSHDComEvents_EventProvider
    {
        /// <summary>
        /// Because the implementation is explicit, this event is reachable only through an
        /// _IwodSSHDComEvents_Event reference, so += on that interface lands here.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_ConnectingEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.Connecting
        {
            // The delegate is passed on as given, with no null check here, so add_Connecting
            // decides what happens for a null or repeated handler.
            add { add_Connecting(value); }
            // Removal mirrors the add accessor and goes through remove_Connecting.
            remove { remove_Connecting(value); }
        }

        /// <summary>
        /// LoginPassword and every event below follow the same pattern, differing only in the
        /// delegate type and in the add_ and remove_ pair they call.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_LoginPasswordEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.LoginPassword
        {
            add { add_LoginPassword(value); }
            remove { remove_LoginPassword(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_DisconnectedEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.Disconnected
        {
            add { add_Disconnected(value); }
            remove { remove_Disconnected(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_StateChangedEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.StateChanged
        {
            add { add_StateChanged(value); }
            remove { remove_StateChanged(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_ReceivedEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.Received
        {
            add { add_Received(value); }
            remove { remove_Received(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_ServiceRequestEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.ServiceRequest
        {
            add { add_ServiceRequest(value); }
            remove { remove_ServiceRequest(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_ServiceStartEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.ServiceStart
        {
            add { add_ServiceStart(value); }
            remove { remove_ServiceStart(value); }
        }

        /// <summary>
        /// Each explicit name must match an event declared on _IwodSSHDComEvents_Event exactly, or
        /// the class no longer implements that interface.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpListDir
        {
            add { add_SftpListDir(value); }
            remove { remove_SftpListDir(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpDownloadFileEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpDownloadFile
        {
            add { add_SftpDownloadFile(value); }
            remove { remove_SftpDownloadFile(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpUploadFileEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpUploadFile
        {
            add { add_SftpUploadFile(value); }
            remove { remove_SftpUploadFile(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpRemoveDirEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpRemoveDir
        {
            add { add_SftpRemoveDir(value); }
            remove { remove_SftpRemoveDir(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpDeleteFileEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpDeleteFile
        {
            add { add_SftpDeleteFile(value); }
            remove { remove_SftpDeleteFile(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpMakeDirEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpMakeDir
        {
            add { add_SftpMakeDir(value); }
            remove { remove_SftpMakeDir(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpRenameEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpRename
        {
            add { add_SftpRename(value); }
            remove { remove_SftpRename(value); }
        }

        /// <summary>
        /// The global:: prefix binds every name to the wodSSHDComLIB namespace, so a type with the
        /// same name elsewhere cannot be picked up instead.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_PortBindRequestEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.PortBindRequest
        {
            add { add_PortBindRequest(value); }
            remove { remove_PortBindRequest(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardRequestEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.PortForwardRequest
        {
            add { add_PortForwardRequest(value); }
            remove { remove_PortForwardRequest(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardConnectEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.PortForwardConnect
        {
            add { add_PortForwardConnect(value); }
            remove { remove_PortForwardConnect(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_LoginPubkeyEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.LoginPubkey
        {
            add { add_LoginPubkey(value); }
            remove { remove_LoginPubkey(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_CryptoInformationEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.CryptoInformation
        {
            add { add_CryptoInformation(value); }
            remove { remove_CryptoInformation(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardDisconnectEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.PortForwardDisconnect
        {
            add { add_PortForwardDisconnect(value); }
            remove { remove_PortForwardDisconnect(value); }
        }

        /// <summary>
        /// The delegate type in each declaration must be the one the interface event uses; a
        /// different type would not implement it.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirDataEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpListDirData
        {
            add { add_SftpListDirData(value); }
            remove { remove_SftpListDirData(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpFileTransferDataEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpFileTransferData
        {
            add { add_SftpFileTransferData(value); }
            remove { remove_SftpFileTransferData(value); }
        }

        event global::wodSSHDComLIB._IwodSSHDComEvents_LoginGSSAPIEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.LoginGSSAPI
        {
            add { add_LoginGSSAPI(value); }
            remove { remove_LoginGSSAPI(value); }
        }

        /// <summary>
        /// Adding an event to _IwodSSHDComEvents_Event requires a matching accessor pair here, or
        /// the provider no longer compiles.
        /// </summary>
        event global::wodSSHDComLIB._IwodSSHDComEvents_SftpProgressEventHandler global::wodSSHDComLIB._IwodSSHDComEvents_Event.SftpProgress
        {
            add { add_SftpProgress(value); }
            remove { remove_SftpProgress(value); }
        }

        // Called by Dispose: unadvises every helper still in the list and releases the connection
        // point, under the same lock as the add_ and remove_ methods. No exception leaves it.
        void Finalize()
        {
            // Locking on the provider itself makes teardown wait for any other code that holds the
            // same lock.
            lock (this)
            {
                // An exception from Unadvise ends the loop, so the remaining helpers are not
                // unadvised and the release is skipped, but the fields are still cleared.
                try
                {
                    // m_ConnectionPoint is null when no connection was made or after an earlier
                    // teardown, so a second call only clears the fields again.
                    if (m_ConnectionPoint != null)
                    {
                        // Each helper's cookie is handed back, so the component stops calling into
                        // that helper.
                        foreach (global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper in m_aEventSinkHelpers)
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Drops the runtime's reference to the connection point once all helpers
                        // are unadvised.
                        global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (global::System.Exception)
                {
                }
                finally
                {
                    // Both fields are cleared in finally, so even after a failed Unadvise the
                    // provider holds neither the connection point nor the helpers.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
