/*
 * Runs one WebRTC peer per signaling connection and reports media connections to the app through
 * its own event queue. Update drains the signaling network. A new signaling connection creates a
 * peer and adds the local stream, and on the side that called Connect it starts the offer. A
 * reliable signaling message is applied as the remote description. Peer events then drive the
 * exchange until ConnectionEstablished enqueues NewConnection. Signaling failures and disconnects
 * close the peer and are translated for the app, and Flush pushes the pending work of the peers
 * and then of signaling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Byn.Dwrtc;
using WebRtcCSharp;

namespace Byn.Awrtc.Native
{
    /// <summary>
    /// IMediaNetwork over a signaling network: every signaling connection gets one peer. The
    /// connecting side offers, the listening side answers, each sends its description once
    /// gathering is complete. The app sees NewConnection once the peer is connected.
    /// </summary>
    public class NativeMediaNetwork : IMediaNetwork
    {
        private class Connection
        {
            public ICsPeer Peer;
            public ICsMediaStream Remote;
            /// <summary>
            /// True on the side that called Connect, which makes the offer; the other side answers.
            /// </summary>
            public bool Outgoing;
            /// <summary>
            /// Set on ConnectionEstablished; it decides whether a later disconnect of an outgoing
            /// connection is reported as Disconnected or as ConnectionFailed.
            /// </summary>
            public bool Established;
        }

        private NativeWebRtcCallFactory mFactory;
        private IBasicNetwork mSignaling;
        private IceServer[] mIceServers;
        private ICsMediaStream mLocalStream;
        private readonly Dictionary<ConnectionId, Connection> mConnections = new Dictionary<ConnectionId, Connection>();
        /// <summary>
        /// Holds ids returned by Connect whose signaling outcome has not arrived yet; NewConnection
        /// or ConnectionFailed removes them.
        /// </summary>
        private readonly HashSet<ConnectionId> mOutgoing = new HashSet<ConnectionId>();
        private readonly Queue<NetworkEvent> mEvents = new Queue<NetworkEvent>();

        public NativeMediaNetwork(NativeWebRtcCallFactory factory, IBasicNetwork signaling, IceServer[] iceServers)
        {
            mFactory = factory;
            mSignaling = signaling;
            mIceServers = iceServers ?? new IceServer[0];
        }

        public void Configure(MediaConfig config)
        {
            // A new Configure replaces the local stream. With neither audio nor video set, no
            // stream is made, and peers created afterwards get no local stream.
            if (mLocalStream != null)
            {
                mLocalStream.Dispose();
                mLocalStream = null;
            }
            if (config.Audio || config.Video)
            {
                var constraints = new MediaConstraints()
                {
                    audio = config.Audio,
                    video = config.Video,
                    minWidth = config.MinWidth,
                    minHeight = config.MinHeight,
                    maxWidth = config.MaxWidth,
                    maxHeight = config.MaxHeight,
                    idealWidth = config.IdealWidth,
                    idealHeight = config.IdealHeight
                };
                var native = config as NativeMediaConfig;
                mLocalStream = native == null ? mFactory.CreateStream(constraints) : mFactory.CreateStream(constraints, native.AudioOptions);
            }
        }

        public void StartServer(string address)
        {
            mSignaling.StartServer(address);
        }

        public void StopServer()
        {
            mSignaling.StopServer();
        }

        public ConnectionId Connect(string address)
        {
            ConnectionId id = mSignaling.Connect(address);
            mOutgoing.Add(id);
            return id;
        }

        public void Disconnect(ConnectionId id)
        {
            mSignaling.Disconnect(id);
        }

        /// <summary>
        /// Media connections carry no application data.
        /// </summary>
        public bool SendData(ConnectionId id, byte[] data, int offset, int length, bool reliable)
        {
            SLog.LW("SendData is not supported on a media network");
            return false;
        }

        public void Update()
        {
            mSignaling.Update();
            NetworkEvent evt;
            while (mSignaling.Dequeue(out evt))
            {
                HandleSignaling(evt);
            }
            // Peers are updated after all signaling events are handled, over a copy of the
            // connection list.
            foreach (var c in mConnections.Values.ToList())
            {
                c.Peer.Update();
            }
        }

        private void HandleSignaling(NetworkEvent evt)
        {
            ConnectionId id = evt.ConnectionId;
            Connection c;
            // c stays null for ids that have no peer, such as failed connects or server events.
            mConnections.TryGetValue(id, out c);
            switch (evt.Type)
            {
                case NetEventType.NewConnection:
                    var config = new PeerConnectionInterface.RTCConfiguration();
                    foreach (var server in mIceServers)
                    {
                        // Null login data becomes an empty string in the native config.
                        config.servers.Add(new PeerConnectionInterface.IceServer() { uri = server.Url, username = server.Username ?? "", password = server.Credential ?? "" });
                    }
                    // Outgoing records whether Connect issued this id, and removing the id also
                    // clears its pending entry.
                    c = new Connection() { Peer = mFactory.CreatePeer(config), Outgoing = mOutgoing.Remove(id) };
                    mConnections[id] = c;
                    // The handler captures this id and entry, so peer events reach OnPeerEvent
                    // together with their connection.
                    c.Peer.EventTriggered += e => OnPeerEvent(id, c, e);
                    if (mLocalStream != null)
                    {
                        c.Peer.AddLocalStream(mLocalStream);
                    }
                    if (c.Outgoing)
                    {
                        c.Peer.CreateOffer();
                    }
                    break;
                case NetEventType.ReliableMessageReceived:
                    if (c != null)
                    {
                        // The only message peers exchange is a full description, so every reliable
                        // message on a known connection is applied as the remote one.
                        c.Peer.SetRemoteDescription(Encoding.UTF8.GetString(evt.MessageData));
                    }
                    break;
                case NetEventType.ConnectionFailed:
                    mOutgoing.Remove(id);
                    mEvents.Enqueue(evt);
                    break;
                case NetEventType.Disconnected:
                    if (c != null)
                    {
                        Close(id, c);
                        // Established links report Disconnected. An outgoing attempt whose peer
                        // never connected reports ConnectionFailed, so the app sees a failed call
                        // rather than an ended one. An incoming link that never connected reports
                        // Disconnected.
                        mEvents.Enqueue(new NetworkEvent(c.Established ? NetEventType.Disconnected : c.Outgoing ? NetEventType.ConnectionFailed : NetEventType.Disconnected, id, null));
                    }
                    break;
                default:
                    // Server events and unreliable messages pass to the app unchanged.
                    mEvents.Enqueue(evt);
                    break;
            }
        }

        /// <summary>
        /// Example for caller A and listener B: A creates an offer, sets it as its local
        /// description and sends that description on GatherComplete. B applies it, answers on
        /// SetRemoteDescriptionSuccess, sets the answer and sends it once gathering is complete. A
        /// applies that answer and, being outgoing, stops there. CandidateReady is not forwarded,
        /// so the description sent at GatherComplete is the only message from each side.
        /// </summary>
        private void OnPeerEvent(ConnectionId id, Connection c, CsPeerEventArgs e)
        {
            switch (e.EventType)
            {
                case CsPeerEventType.CreateOfferSuccess:
                case CsPeerEventType.CreateAnswerSuccess:
                    c.Peer.SetLocalDescription(((CsPeerEventStringArgs)e).Content);
                    break;
                case CsPeerEventType.GatherComplete:
                    byte[] description = Encoding.UTF8.GetBytes(c.Peer.GetLocalDescription());
                    mSignaling.SendData(id, description, 0, description.Length, true);
                    break;
                case CsPeerEventType.SetRemoteDescriptionSuccess:
                    if (!c.Outgoing)
                    {
                        c.Peer.CreateAnswer();
                    }
                    break;
                case CsPeerEventType.RemoteStreamAdded:
                    c.Remote = ((CsPeerEventMediaStreamArgs)e).Stream;
                    break;
                case CsPeerEventType.ConnectionEstablished:
                    c.Established = true;
                    // The app learns of the connection only now, not when signaling connected.
                    mEvents.Enqueue(new NetworkEvent(NetEventType.NewConnection, id, null));
                    break;
                case CsPeerEventType.CreateOfferFailed:
                case CsPeerEventType.CreateAnswerFailed:
                case CsPeerEventType.SetLocalDescriptionFailed:
                case CsPeerEventType.SetRemoteDescriptionFailed:
                    // Failures go only to SLog.LE; the connection stays open until signaling
                    // disconnects.
                    SLog.LE("Connection " + id + ": " + e.EventType + " " + ((CsPeerEventStringArgs)e).Content);
                    break;
            }
        }

        /// <summary>
        /// Does not end the signaling link; it is reached from the signaling Disconnected event or
        /// from Dispose.
        /// </summary>
        private void Close(ConnectionId id, Connection c)
        {
            mConnections.Remove(id);
            c.Peer.Dispose();
            if (c.Remote != null)
            {
                c.Remote.Dispose();
            }
        }

        public bool Dequeue(out NetworkEvent evt)
        {
            evt = mEvents.Count > 0 ? mEvents.Dequeue() : null;
            return evt != null;
        }

        public void Flush()
        {
            foreach (var c in mConnections.Values)
            {
                c.Peer.Flush();
            }
            // Descriptions sent on signaling during Update are pushed out by this last call.
            mSignaling.Flush();
        }

        public IFrame TryGetFrame(ConnectionId id)
        {
            // ConnectionId.INVALID selects the local stream; remote frames exist only after
            // RemoteStreamAdded.
            if (id == ConnectionId.INVALID)
            {
                return mLocalStream == null ? null : mLocalStream.TryGetFrame();
            }
            Connection c;
            return mConnections.TryGetValue(id, out c) && c.Remote != null ? c.Remote.TryGetFrame() : null;
        }

        public AudioFrame TryGetAudioFrame(ConnectionId id)
        {
            Connection c;
            return mConnections.TryGetValue(id, out c) && c.Remote != null ? c.Remote.TryGetAudioFrame() : null;
        }

        /// <summary>
        /// Closes every peer and stream and the signaling network.
        /// </summary>
        public void Dispose()
        {
            // A copy is iterated because Close removes entries.
            foreach (var kv in mConnections.ToList())
            {
                Close(kv.Key, kv.Value);
            }
            if (mLocalStream != null)
            {
                mLocalStream.Dispose();
                mLocalStream = null;
            }
            mSignaling.Dispose();
        }
    }
}
