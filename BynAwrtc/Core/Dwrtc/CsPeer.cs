/*
 * Wraps the native asynchronous peer of WebRtcCSharp for managed callers. Calls such as
 * CreateOffer or SetRemoteDescription only start work. Their results queue up natively and surface
 * when Update is called, which turns each native event into a CsPeerEventArgs,
 * CsPeerEventStringArgs or CsPeerEventMediaStreamArgs according to its content type and raises
 * EventTriggered with it. The enum here is cast directly from the native event type, so the two
 * must keep the same order.
 */
using System;
using WebRtcCSharp;

namespace Byn.Dwrtc
{
    /// <summary>
    /// Same names and order as AsyncPeerEventType.
    /// </summary>
    public enum CsPeerEventType
    {
        /// <summary>
        /// Values are cast from the native numbers, so inserting or reordering a member shifts
        /// every later mapping.
        /// </summary>
        CreateOfferSuccess,
        CreateOfferFailed,
        CreateAnswerSuccess,
        CreateAnswerFailed,
        SetLocalDescriptionSuccess,
        SetLocalDescriptionFailed,
        SetRemoteDescriptionSuccess,
        SetRemoteDescriptionFailed,
        CandidateReady,
        GatherComplete,
        ConnectionEstablished,
        RemoteStreamAdded,
        DataChannelCreated,
        ReceivedFirstIncomingAudioPacket
    }

    public class CsPeerEventArgs : EventArgs
    {
        private CsPeerEventType mEventType;

        public CsPeerEventType EventType { get { return mEventType; } }

        public CsPeerEventArgs(CsPeerEventType type)
        {
            mEventType = type;
        }
    }

    /// <summary>
    /// Events with text: descriptions, candidates and error messages.
    /// </summary>
    public class CsPeerEventStringArgs : CsPeerEventArgs
    {
        private string mContent;

        public string Content { get { return mContent; } }

        public CsPeerEventStringArgs(CsPeerEventType type, string content) : base(type)
        {
            mContent = content;
        }
    }

    public class CsPeerEventMediaStreamArgs : CsPeerEventArgs
    {
        private ICsMediaStream mStream;

        /// <summary>
        /// The remote stream; the receiver of the event owns and disposes it.
        /// </summary>
        public ICsMediaStream Stream { get { return mStream; } }

        public CsPeerEventMediaStreamArgs(CsPeerEventType type, ICsMediaStream stream) : base(type)
        {
            mStream = stream;
        }
    }

    /// <summary>
    /// A peer connection. Update raises all pending native events through EventTriggered.
    /// </summary>
    public interface ICsPeer : IDisposable
    {
        event Action<CsPeerEventArgs> EventTriggered;
        void AddLocalStream(ICsMediaStream stream);
        void CreateOffer();
        void CreateAnswer();
        void SetLocalDescription(string sdp);
        string GetLocalDescription();
        void SetRemoteDescription(string sdp);
        void AddIceCandidate(string candidate);
        void Update();
        void Flush();
        void Close();
    }

    /// <summary>
    /// ICsPeer over the native AsyncPeerRef.
    /// </summary>
    public class CsPeer : ICsPeer
    {
        private AsyncPeerRef mPeer;

        /// <summary>
        /// Raised only from within Update, on the thread that calls it.
        /// </summary>
        public event Action<CsPeerEventArgs> EventTriggered;

        public CsPeer(AsyncPeerRef peer)
        {
            mPeer = peer;
        }

        public void AddLocalStream(ICsMediaStream stream)
        {
            // Only a CsMediaStream can be added; any other ICsMediaStream throws
            // InvalidCastException here.
            mPeer.AddLocalStream(((CsMediaStream)stream).Native);
        }

        public void CreateOffer()
        {
            mPeer.CreateOffer();
        }

        public void CreateAnswer()
        {
            mPeer.CreateAnswer();
        }

        public void SetLocalDescription(string sdp)
        {
            mPeer.SetLocalDescription(sdp);
        }

        public string GetLocalDescription()
        {
            return mPeer.GetLocalDescription();
        }

        public void SetRemoteDescription(string sdp)
        {
            mPeer.SetRemoteDescription(sdp);
        }

        public void AddIceCandidate(string candidate)
        {
            mPeer.AddIceCandidate(candidate);
        }

        public void Update()
        {
            mPeer.Update();
            AsyncPeerEventArgs e;
            // Drains every queued event; the null check ends the loop if a handler disposed this
            // peer during EventTriggered.
            while (mPeer != null && (e = mPeer.DequeueEvent()) != null)
            {
                var type = (CsPeerEventType)e.GetEventType();
                CsPeerEventArgs args;
                // Content is copied out by type: either a string, or a native stream wrapped in a
                // new CsMediaStream that the receiver of the event then owns.
                switch (e.GetContentType())
                {
                    case AsyncPeerEventContentType.String:
                        args = new CsPeerEventStringArgs(type, e.GetString());
                        break;
                    case AsyncPeerEventContentType.MediaStream:
                        args = new CsPeerEventMediaStreamArgs(type, new CsMediaStream(e.GetStream()));
                        break;
                    default:
                        args = new CsPeerEventArgs(type);
                        break;
                }
                // The native event is disposed before the handler runs, so only the extracted
                // content is passed on.
                e.Dispose();
                if (EventTriggered != null)
                {
                    EventTriggered(args);
                }
            }
        }

        public void Flush()
        {
            mPeer.Flush();
        }

        public void Close()
        {
            mPeer.Close();
        }

        public void Dispose()
        {
            if (mPeer != null)
            {
                // Closes the peer before releasing the native object; mPeer is cleared, so a
                // second Dispose does nothing.
                mPeer.Close();
                mPeer.Dispose();
                mPeer = null;
            }
        }
    }
}
