using Byn.Awrtc.Base;
using Byn.Dwrtc;
using WebRtcCSharp;

namespace Byn.Awrtc.Native
{
    /// <summary>
    /// Owns the one native peer connection factory and creates peers, streams, media networks and
    /// calls from it.
    /// </summary>
    public class NativeWebRtcCallFactory
    {
        private RTCPeerConnectionFactoryRef mFactory;

        public NativeWebRtcCallFactory()
        {
            mFactory = RTCPeerConnectionFactory.Create();
            if (!mFactory.Initialize())
            {
                SLog.LE("Failed to initialize the native factory");
            }
        }

        public ICsPeer CreatePeer(PeerConnectionInterface.RTCConfiguration config)
        {
            return new CsPeer(mFactory.CreateAsyncPeer(config));
        }

        public ICsMediaStream CreateStream(MediaConstraints constraints)
        {
            return new CsMediaStream(mFactory.CreatePollingMediaStream(constraints));
        }

        public ICsMediaStream CreateStream(MediaConstraints constraints, AudioOptions options)
        {
            return new CsMediaStream(mFactory.CreatePollingMediaStream(constraints, options));
        }

        /// <summary>
        /// A media network whose peers exchange their descriptions over the given signaling.
        /// </summary>
        public IMediaNetwork CreateMediaNetwork(SignalingConfig signaling, IceServer[] iceServers)
        {
            return new NativeMediaNetwork(this, signaling.Network, iceServers);
        }

        public ICall CreateCall(SignalingConfig signaling, IceServer[] iceServers)
        {
            return new NativeCall(CreateMediaNetwork(signaling, iceServers));
        }

        public void SetGlobalSpeakerMute(bool mute)
        {
            mFactory.SetGlobalSpeakerMute(mute);
        }
    }
}
