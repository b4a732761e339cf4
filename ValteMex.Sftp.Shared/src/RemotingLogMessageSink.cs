/*
 * Keeps a client process connected to the SFTP server's remoting endpoint so the server can push
 * log and settings-reload callbacks into it. RemotingManager hands a marshal-by-reference
 * LogMessageSink to the server's Attach. The server then calls SendLogMessage or NotifyReload
 * across the process-wide TCP channel, and RemotingManager passes each event on to its own
 * subscribers. A watchdog timer periodically checks the attachment. When the server is gone or was
 * restarted, it finds the server again through SftpServerController.GetRemoteInterface and
 * reattaches the same sink. Dispose stops the timer and detaches.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Net.Sockets;

namespace ValteMex.Sftp.Shared
{
    /// <summary>
    /// The server holds a reference to this object. When the server calls in, each handler runs in
    /// turn; an exception from one stops the rest and goes back to the calling server.
    /// </summary>
    public sealed class LogMessageSink : MarshalByRefObject
    {
        private LogMessageHandler _logMessageHandlers = null;

        /// <summary>
        /// Returning null gives the sink an unlimited lease, so the remoting runtime does not
        /// disconnect it while the server goes a long time without calling.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public event LogMessageHandler LogMessage
        {
            // Synchronized locks this instance, so adds and removes from different threads cannot
            // lose each other's changes to the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add { _logMessageHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove { _logMessageHandlers -= value; }
        }

        SettingsReloadedHandler  _settingsReloadedHandlers = null;

        public event SettingsReloadedHandler SettingsReloaded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add { _settingsReloadedHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove { _settingsReloadedHandlers -= value; }
        }

        public void SendLogMessage(DateTime stamp, LogMessageType mType, SessionType sType, string msg)
        {
            // The field is null only while nobody subscribes. RemotingManager subscribes before it
            // passes the sink to the server, so server calls find a handler.
            if (_logMessageHandlers != null)
                _logMessageHandlers(stamp, mType, sType, msg);
        }

        public void NotifyReload(DateTime stamp)
        {
            if (_settingsReloadedHandlers != null)
                _settingsReloadedHandlers(stamp);
        }
    }

    /// <summary>
    /// Facilitates .NET remoting connections to the server
    /// </summary>
    internal class RemotingManager : IDisposable
    {
        /// <summary>
        /// Created once in the static constructor and shared by every RemotingManager in the
        /// process.
        /// </summary>
        private static readonly System.Runtime.Remoting.Channels.Tcp.TcpChannel _channel;

        private ISftpServerRemotingInterface _source;
        private LogMessageSink _sink;
        /// <summary>
        /// The server session id seen at the last successful attach. It stays Guid.Empty until an
        /// attach succeeds, so if attaching failed at construction, the first successful watchdog
        /// attach sees any non-empty id as different and goes through ReattachAfterDisconnect.
        /// </summary>
        private Guid _lastSession = Guid.Empty;

        // we can't assume that every port is available on the remote server,
        // so we use a watchdog to make sure we stay online
        private Timer _timer;

        /// <summary>
        /// Starts as a no-op delegate, so it is never null and can be invoked without a check; its
        /// invocation list always holds that no-op.
        /// </summary>
        private LogMessageHandler _logMessage = delegate { return; };

        /// <summary>
        /// Event subscription for this object
        /// </summary>
        public event LogMessageHandler LogMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add { _logMessage += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove { _logMessage -= value; }
        }

        SettingsReloadedHandler _settingsReloaded = delegate { return; };

        public event SettingsReloadedHandler SettingsReloaded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { _settingsReloaded += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { _settingsReloaded -= value; }
        }

        static RemotingManager()
        {
            // The channel sets the port to attach locally,
            // but we don't want to collide with the server
            // so we set the port to 0, since nobody really
            // needs to know where we're attaching from
            System.Collections.Hashtable channelTable = new System.Collections.Hashtable();
            channelTable["port"] = 0;
            // the server is always reached on the local machine, so only
            // local callbacks are accepted
            channelTable["rejectRemoteRequests"] = true;

            // callbacks from the server only carry simple values (time stamps,
            // enums and strings), so the Low filter level is sufficient
            System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider srv = 
                new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
            srv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

            System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider cli = 
                new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider();

            // With both sink providers, the channel acts as a client for calls to the server and
            // as a listener for the sink callbacks the server sends back.
            _channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(
                channelTable, cli, srv);

            ChannelServices.RegisterChannel(_channel, false);
        }

        /// <summary>
        /// Public constructor for RemotingManager object
        /// </summary>
        public RemotingManager()
        {
            // The sink is subscribed before it is handed to the server, so no callback arrives
            // without a handler.
            _sink = new LogMessageSink();
            _sink.LogMessage += SinkLogMessageHandler;
            _sink.SettingsReloaded += SinkSettingsReloadedHandler;

            _source = SftpServerController.GetRemoteInterface();
            // between 0 and WATCHDOG_INTERVAL milliseconds, we'll initialize,
            // and then poll every WATCHDOG_INTERVAL milliseconds after
            _timer = new Timer(TimerCallback, null, SftpConstants.WATCHDOG_INTERVAL, SftpConstants.WATCHDOG_INTERVAL);
            // GetRemoteInterface returns null when no port answers; after that, only the watchdog
            // can connect.
            if (_source != null)
            {
                try
                {
                    _source.Attach(_sink);
                    // Kept so the watchdog can tell a restarted server, which reports a different
                    // id, from a lost attachment on the same server.
                    _lastSession = _source.ServerSessionId;
                }
                catch (RemotingException)
                {
                    _source = null;
                }
                catch (SocketException)
                {
                    _source = null;
                }
                catch (Exception)
                {
                    // Any failure leaves _source null, so the next watchdog tick probes the ports
                    // again.
                    _source = null;
                }
            }
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }

            if (_source != null)
            {
                _source.Detach(_sink);
                _source = null;
            }
        }

        private void SinkLogMessageHandler(DateTime stamp, LogMessageType msgType, SessionType sessionType, string message)
        {
            // Each subscriber is called separately, so one that throws neither stops the others
            // nor sends an exception back through the sink to the server.
            foreach (Delegate s in this._logMessage.GetInvocationList())
            {
                LogMessageHandler rh = (LogMessageHandler)s;
                try
                {
                    rh(stamp, msgType, sessionType, message);
                }
                catch (Exception)
                {
                    // client callback failed
                    // we don't care
                }
            }
        }

        private void SinkSettingsReloadedHandler(DateTime stamp)
        {
            // Subscribers here are invoked as one delegate, so an exception from one skips those
            // after it and leaves this method.
            _settingsReloaded(stamp);
        }

        /// <summary>
        /// Reattaches the RemotingManager to the Sftp server if the sink is detached, or
        /// if the connection is lost
        /// </summary>
        /// <param name="dummy">unused</param>
        private void TimerCallback(object dummy)
        {
            // make sure we don't overlap calls. just skip a call, rather than 
            // waiting for the previous one to complete, if it's already running.
            // Dispose sets _timer to null, so hold on to the one we lock, and
            // skip a call that was still queued when it ran.
            Timer timer = _timer;
            if (timer == null || !Monitor.TryEnter(timer))
                return;
            try
            {
                // Nothing is done while the current proxy still reports the sink attached; the
                // finally below still releases the lock on this early return.
                try
                {
                    // check to see if a reconnect is necessary (if the remote sink is detached)
                    if(_source != null && _source.IsAttached(_sink))
                        return;
                }
                catch
                {
                    // we might get a RemotingException if the connection is completely lost
                    // we will fall through and check for a new connection
                }

                // After a failed check, _source can still hold the old proxy. If that server is
                // gone, reading the session id below throws and clears _source, and the next tick
                // probes the ports.
                if (_source == null)
                {
                    _source = SftpServerController.GetRemoteInterface();
                }
                // try to reattach the sink
                if (_source != null)
                {
                    try
                    {
                        // if the session id doesn't match the one we last received, we've lost a connection
                        // since the SFTP server is not a singleton
                        Guid thisSession = _source.ServerSessionId;
                        // For example, when the server restarts it reports a new id. The ids
                        // differ, so the new id is kept and the sink is reattached through
                        // ReattachAfterDisconnect. An unchanged id means only the attachment was
                        // lost, and a plain Attach is used.
                        if (_lastSession.CompareTo(thisSession) != 0)
                        {
                            _lastSession = thisSession;
                            _source.ReattachAfterDisconnect(_sink);
                        }
                        else
                        {
                            _source.Attach(_sink);
                        }
                    }
                    catch (RemotingException)
                    {
                        _source = null;
                    }
                    catch (SocketException)
                    {
                        _source = null;
                    }
                    catch (Exception)
                    {
                        _source = null;
                    }
                }
            }
            finally
            {
                // Runs on every path, including the early return above, so later ticks can take
                // the lock again.
                Monitor.Exit(timer);
            }
        }
    }
}
