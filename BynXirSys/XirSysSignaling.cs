/*
 * Runs a websocket signaling session. Connect builds the address from the host, VERSION and token,
 * registers the client handlers and opens the socket. Incoming text is parsed by WebsocketProtocol
 * and turned into peer tracking plus the PeerConnected, PeerRemoved, Ready and UserMessage events.
 * The first peer_connected message fixes the own name and path. SendMessage wraps text in a user
 * message sent from the own path, and close, error and failed client creation all surface through
 * Closed, while Dispose unregisters the handlers and disposes the client.
 */
using Byn.Awrtc;
using Byn.Awrtc.Base;
using System;
using System.Collections.Generic;

namespace Byn.XirSys
{
    public class XirSysSignaling : IDisposable
    {
        public readonly string LOG_TAG = typeof(XirSysSignaling).Name;

        /// <summary>
        /// Inserted between host and token in the connection address, so host H and token T give
        /// H/v2/T.
        /// </summary>
        public static readonly String VERSION = "v2";

        IJsonProcessor mJsonProc;
        AWebsocketFactory mWebsocketFactory;

        bool mDidOpen = false;
        string mCloseReason = null;
        bool mDidClose = false;
        /// <summary>
        /// Set only by Client_OnError, which also passes the same text to Closed as the close
        /// reason.
        /// </summary>
        string mError = null;

        string mHost;
        string mToken;

        /// <summary>
        /// Created in Connect and set back to null by Cleanup; SendMessage needs it to be non-null.
        /// </summary>
        IWebsocketClient mClient = null;
        object mEventLock = new object();

        string ownName;
        /// <summary>
        /// Null until the first peer_connected message arrives. That message's sender path becomes
        /// this value, and later peer_connected messages from this path are skipped.
        /// </summary>
        string ownPath;

        //hash set with the path srings e.g. path/to/own/user/[name]
        HashSet<string> mPeers = new HashSet<string>();

        public bool DidOpen
        {
            get { return mDidOpen; }
        }
        public bool DidClose
        {
            get { return mDidClose; }
        }
        /// <summary>
        /// Both flags are only ever set and never reset, so once the socket has closed this stays
        /// false for the life of the object.
        /// </summary>
        public bool IsOpen
        {
            get { return (DidOpen && !DidClose); }
        }

        /// <summary>
        /// Raised with the own name once the peers list arrives; with no handler subscribed, only a
        /// warning is logged.
        /// </summary>
        public event Action<string> Ready;
        public event Action<string> PeerConnected;
        public event Action<string> PeerRemoved;
        /// <summary>
        /// Receives the close reason or error text. It is raised by a normal close, by a websocket
        /// error and by a failed client creation.
        /// </summary>
        public event Action<string> Closed;
        /// <summary>
        /// Returns the live set, which is replaced on each peers message, so a reference kept by a
        /// caller can go stale.
        /// </summary>
        public HashSet<string> Peers { get { return mPeers; } }

        public event Action<UserMessageEventArgs> UserMessage;


        public string OwnName
        {
            get { return ownName; }
        }

        public string OwnPath
        {
            get { return ownPath; }
        }

        public XirSysSignaling(IJsonProcessor jsonProcessor, AWebsocketFactory websocketFactory)
        {
            mJsonProc = jsonProcessor;
            mWebsocketFactory = websocketFactory;
        }


        /// <summary>
        /// If the factory returns no client, the failure is reported through Closed and the method
        /// returns before any handler is registered.
        /// </summary>
        public void Connect(string host, string token)
        {
            SLog.L(GetLogPrefix() + " connect to xirsys websockets using host: "+host);

            this.mHost = host;
            this.mToken = token;

            string url = mHost + "/" + VERSION + "/" + mToken;


            mClient = mWebsocketFactory.Create();

            if(null == mClient)
            {
                TriggerError("Failed to create a websocket client. AWebsocketFactory not initialized? ");
                return;
            }

            // Handlers are attached first so that an open or error event raised as soon as Connect
            // starts still reaches this object.
            RegisterHandlers();
            //Connect after registering handlers
            mClient.Connect(url);
        }

        void RegisterHandlers()
        {
            mClient.OnOpen += Client_OnOpen;
            mClient.OnClose += Client_OnClose;
            mClient.OnError += Client_OnError;
            mClient.OnMessage += Client_OnMessage;
            mClient.OnTextMessage += Client_OnTextMessage;
        }

        /// <summary>
        /// Checks for null because Cleanup also runs through TriggerError when no client was
        /// created.
        /// </summary>
        void UnregisterHandlers()
        {
            if(null != mClient)
            {
                mClient.OnOpen -= Client_OnOpen;
                mClient.OnClose -= Client_OnClose;
                mClient.OnError -= Client_OnError;
                mClient.OnMessage -= Client_OnMessage;
                mClient.OnTextMessage -= Client_OnTextMessage;
            }
        }
        /// <summary>
        /// A null to leaves MetaTo unset. An unknown recipient only logs a warning and the message
        /// is still sent. Requires mClient from a successful Connect that has not been cleaned up.
        /// </summary>
        public void SendMessage(string userMessage, string to = null)
        {
            lock (mEventLock)
            {
                if (null != to && !mPeers.Contains(to))
                {
                    SLog.LW(GetLogPrefix() + "send message to unknown user " + to, LOG_TAG);
                }

                // The user type u and the message event make the receiving side's Parse choose the
                // UserMessagePayload branch.
                var msg = new Message<UserMessagePayload>();
                msg.MessageType = "u";
                msg.MetaEvent = WebsocketProtocol.EVENT_MESSAGE;
                msg.MetaFrom = ownPath;
                msg.MetaTo = to;
                msg.Payload = new UserMessagePayload() { msg = userMessage };
                var json = WebsocketProtocol.ToJson(msg, mJsonProc);
                mClient.Send(json);
                SLog.L(GetLogPrefix() + "send " + json, LOG_TAG);
            }
        }

        private void Client_OnOpen(object sender)
        {
            lock(mEventLock)
            {
                this.mDidOpen = true;
            }
        }

        /// <summary>
        /// Shared by the close and error paths. An empty reason is logged as a plain close and
        /// anything else as an error; then the reason is stored and Closed is raised. Handlers stay
        /// registered, because only Cleanup removes them.
        /// </summary>
        void Client_Close(string reason)
        {
            if(string.IsNullOrEmpty(reason))
            {
                SLog.LE(GetLogPrefix() + "Client closed ", LOG_TAG);
            }
            else
            {
                SLog.LE(GetLogPrefix() + "Client with error: " + reason, LOG_TAG);
            }
            this.mDidClose = true;

            this.mCloseReason = reason;
            if(null != Closed)
            {
                Closed(mCloseReason);
            }
        }

        private void Client_OnClose(object sender, int code, string reason)
        {
            Client_Close(reason);
        }

        private void Client_OnError(object sender, string error)
        {
            this.mError = error;
            Client_Close(error);
        }

        /// <summary>
        /// Binary frames are not part of this protocol and are dropped after logging.
        /// </summary>
        private void Client_OnMessage(object sender, byte[] data)
        {
            SLog.LE(GetLogPrefix() + "Invalid message format. Received a binary message.", LOG_TAG);
        }

        private void Client_OnTextMessage(object sender, string data)
        {
            SLog.L(GetLogPrefix() + "Message received: " + data, LOG_TAG);
            // Parse returns null on malformed JSON, so such messages are dropped here without
            // raising any event.
            var rawMsg = WebsocketProtocol.Parse(data, mJsonProc);
            if (null == rawMsg)
            {
                return;
            }
            if (rawMsg.MetaEvent == WebsocketProtocol.EVENT_PEER_CONNECTED)
            {
                // peer_connected falls into Parse's fallback branch, so the payload is a plain
                // string holding the peer name.
                var msg = rawMsg as Message<string>;
                //register our own
                if (null == ownPath)
                {
                    // The payload is the bare name and MetaFrom is the full path; from now on
                    // GetLogPrefix prefixes logs with that path.
                    ownName = msg.Payload;
                    ownPath = msg.MetaFrom;
                    SLog.L(GetLogPrefix() + "Own name and path received. Name: " + ownName, LOG_TAG);
                }
                //users are reported with the own path as well, so we need to ignore those
                else if (ownPath != msg.MetaFrom)
                {
                    lock (mEventLock)
                    {
                        // Adds the payload name rather than the path, so a to passed to
                        // SendMessage is checked against names.
                        mPeers.Add(msg.Payload);
                    }
                    if (null != PeerConnected)
                    {
                        PeerConnected(msg.Payload);
                    }
                }
            }
            else if (rawMsg.MetaEvent == WebsocketProtocol.EVENT_PEER_REMOVED)
            {
                var msg = rawMsg as Message<string>;
                lock (mEventLock)
                {
                    // Removing a name that is not in the set changes nothing, but PeerRemoved is
                    // still raised.
                    mPeers.Remove(msg.Payload);
                }
                if (null != PeerRemoved)
                {
                    PeerRemoved(msg.Payload);
                }
            }
            else if (rawMsg.MetaEvent == WebsocketProtocol.EVENT_PEERS)
            {
                var msg = rawMsg as Message<PeersMessagePayload>;
                // Replaces the whole set with the listed users instead of merging them into it.
                mPeers = new HashSet<string>(msg.Payload.users);

                SLog.L(GetLogPrefix() + "User list received: [" + string.Join(",", msg.Payload.users) + "]", LOG_TAG);
                if (null != Ready)
                {
                    SLog.L(GetLogPrefix() + "Trigger ready event.", LOG_TAG);
                    Ready(this.ownName);
                }
                else
                {
                    SLog.LW(GetLogPrefix() + "Failed to trigger ready event. No handlers registered!", LOG_TAG);
                }
            }
            else if (rawMsg.MetaEvent == WebsocketProtocol.EVENT_MESSAGE)
            {
                var ev = rawMsg as Message<UserMessagePayload>;
                if (null != UserMessage)
                {
                    // To is whatever MetaTo parsed to, which is null when the received message has
                    // no t field.
                    var msgEvent = new UserMessageEventArgs(ev.Payload.msg, rawMsg.MetaFrom, rawMsg.MetaTo);
                    SLog.L(GetLogPrefix() + "Trigger message event: " + msgEvent, LOG_TAG);
                    UserMessage(msgEvent);
                }
            }
            else
            {
                SLog.LW(GetLogPrefix() + "Message unhandled: " + data, LOG_TAG);
            }
        }

        /// <summary>
        /// Handlers are removed before the client is disposed, so no later socket event reaches
        /// this object. mClient is then null.
        /// </summary>
        void Cleanup()
        {
            lock (mEventLock)
            {
                UnregisterHandlers();
            }
            //we can't close the websocket while it is connecting so we can't call close here
            //the connetion is cleaned up once the connect event is reached instead to make 
            //up for this short coming we still discard the object
            if(null != mClient)
            {
                mClient.Dispose();
                mClient = null;
            }
        }

        /// <summary>
        /// Raises Closed with the message, then releases the client. Unlike Client_Close, it does
        /// not set mDidClose.
        /// </summary>
        void TriggerError(string errorMessage)
        {
            if(null != Closed)
            {
                Closed(errorMessage);
            }
            Cleanup();
        }

        /// <summary>
        /// Before the own path is known, this yields a single space, because concatenating null
        /// gives an empty string.
        /// </summary>
        string GetLogPrefix()
        {
            return ownPath + " ";
        }

        #region dispose
        // To detect redundant calls
        bool disposedValue = false;


        /// <summary>
        /// disposedValue makes repeated calls do nothing, and only a disposing call runs Cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Cleanup();
                }
                disposedValue = true;
            }
        }


        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        public class UserMessageEventArgs
        {
            private string mFromPath;
            private string mTo;
            private string mMessage;

            public string FromPath { get { return mFromPath; } }
            /// <summary>
            /// Returns the last path segment, so a/b/c gives c, and a path without a slash is
            /// returned whole.
            /// </summary>
            public string From { get
                {
                    var index = mFromPath.LastIndexOf("/");
                    if(-1 == index)
                    {
                        return mFromPath;
                    }
                    return mFromPath.Substring(index + 1);
                }
            }
            public string To { get { return mTo; } }
            public string Message { get { return mMessage; } }

            public UserMessageEventArgs(string message, string fromPath, string to = null)
            {
                mMessage = message;
                mFromPath = fromPath;
                mTo = to;
            }

            public override string ToString()
            {
                return "(message:"+mMessage+",fromPath:"+mFromPath+",to:"+mTo+")";
            }
        }

    }
}
