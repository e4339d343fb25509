using Byn.Awrtc;
using Byn.Awrtc.Unity;
using Byn.Dwrtc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Byn.Awrtc.Native;

/// <summary>
/// Minmal example showing 
/// - WebRtcWrap.WebRtcApp (Call class)
/// - Direct signaling handling
/// - native webrtc peer connection
/// - native webrtc stream 
/// </summary>
public class MinRtc : MonoBehaviour
{
    public RawImage _LocalVideo;
    public RawImage _RemoteVideo;
    private Texture2D mLocalVideoTex;
    private Texture2D mRemoteVideoTex;
    public InputField _Input;
    /// <summary>
    /// Collects every outgoing signaling message, each followed by a blank line. The text can be
    /// pasted into the other peer's ReceiveSignaling as is.
    /// </summary>
    public InputField _Output;

    /// <summary>
    /// This peer instance will create an offer and act as sender/caller
    /// </summary>
    public bool _IsSender = true;

    /// <summary>
    /// How ICE is handled. ICE is used to calculate all 
    /// possible connection combinations (all ip v4s and v6es with and without stun/turn).
    /// </summary>
    public enum IceMode
    {
        /// <summary>
        /// Send all candidates immediatly. Allows for an early connection but might send
        /// several message where some are unneeded.
        /// The plugin doesn't implement this workflow at the moment.
        /// </summary>
        TrickeIce,
        /// <summary>
        /// Wait till all candidates are complete, adds them to the sdp and only then sends the completed sdp.
        /// </summary>
        SendOnGatherComplete,
        /// <summary>
        /// Wait for 5 seconds and then add and send all candidates that where gathered until then.
        /// Needed for some browsers and providers
        /// </summary>
        SendOnTimeout
    };
    /// <summary>
    /// With SendOnGatherComplete the sent SDP already holds all candidates, so each side sends
    /// exactly one message.
    /// </summary>
    public IceMode _IceMode = IceMode.SendOnGatherComplete;
    /// <summary>
    /// Seconds, measured in real time by SendSDPTimeout.
    /// </summary>
    private float mIceModeSendOnTimeout = 5;


    private ICsPeer mPeer;
    private ICsMediaStream mStreamLocal;
    private ICsMediaStream mStreamRemote;

    // Use this for initialization
    void Start()
    {
        Debug.Log("First access to the plugin -> init native code");

        Byn.Awrtc.Native.NativeWebRtcCallFactory factory = UnityCallFactory.Instance.InternalFactory as Byn.Awrtc.Native.NativeWebRtcCallFactory;

        WebRtcCSharp.PeerConnectionInterface.RTCConfiguration conf = new WebRtcCSharp.PeerConnectionInterface.RTCConfiguration();
        WebRtcCSharp.PeerConnectionInterface.IceServer ice = new WebRtcCSharp.PeerConnectionInterface.IceServer();
        ice.uri = "stun:stun.because-why-not.com:443";
        conf.servers.Add(ice);

        mPeer = factory.CreatePeer(conf);
        // The handler is attached before CreateOffer, so it is in place for the offer events.
        mPeer.EventTriggered += Peer_EventTriggered;



        // Only the sender adds a local stream and creates the offer. The receiver waits for
        // ReceiveSignaling to apply the offer and then answers in SetRemoteDescriptionSuccess.
        if (_IsSender)
        {
            //We use native webrtc media stream here.
            WebRtcCSharp.MediaConstraints constraints = new WebRtcCSharp.MediaConstraints();
            constraints.audio = true;
            constraints.video = true;
            mStreamLocal = factory.CreateStream(constraints);
            mPeer.AddLocalStream(mStreamLocal);
            mPeer.CreateOffer();
        }

    }

    /// <summary>
    /// This app simply sends all the peer events to respective methods.
    /// </summary>
    /// <param name="obj"></param>
    private void Peer_EventTriggered(CsPeerEventArgs obj)
    {
        string selfTag = gameObject.name + ": ";

        Debug.Log(selfTag + "peer event triggered: " + obj.EventType);

        if (obj.EventType == CsPeerEventType.RemoteStreamAdded)
        {
            Debug.LogWarning(selfTag + "Remote stream created");
            CsPeerEventMediaStreamArgs args = obj as CsPeerEventMediaStreamArgs;
            mStreamRemote = args.Stream;
        }
        else if (obj.EventType == CsPeerEventType.DataChannelCreated)
        {
            Debug.LogWarning(selfTag + "Data channel created. Not yet implemented");
        }
        //if you are then sender this is called once the offer is created.
        //You need to call SetLocalDescription and send it to the peer
        //waiting for a response
        else if (obj.EventType == CsPeerEventType.CreateOfferSuccess)
        {
            Debug.Log(selfTag + "CreateOfferSuccess");
            CsPeerEventStringArgs arg = obj as CsPeerEventStringArgs;

            //set descriptiong
            string offerSdp = arg.Content;
            // Setting the local description starts ICE gathering. Except in trickle mode, nothing
            // is sent here and the SDP is read later with candidates included.
            mPeer.SetLocalDescription(offerSdp);
            if (_IceMode == IceMode.TrickeIce)
            {
                //You would send the Sdp here if you want to support trickle ice
                //Note that the plugin doesn't do this at the moment
                SendSignaling(offerSdp);
            }


        }
        //This event is send once all ice candidates have been gathered.
        //GatherComplete is mandatory for some browsers, so we started to gather here.
        //You can either wait for it or start a 5 seconds timeout in SetLocalDescriptionSuccess if an old browser doesn't implement this
        else if (obj.EventType == CsPeerEventType.GatherComplete)
        {
            if (_IceMode == IceMode.SendOnGatherComplete)
            {
                // At this point the local description contains every gathered candidate.
                string sdp = mPeer.GetLocalDescription();
                SendSignaling(sdp);
            }
        }
        else if (obj.EventType == CsPeerEventType.ConnectionEstablished || obj.EventType == CsPeerEventType.ReceivedFirstIncomingAudioPacket)
        {
            Debug.Log(selfTag + "Connection established");
        }
        else if (obj.EventType == CsPeerEventType.CreateOfferFailed)
        {
            CsPeerEventStringArgs args = obj as CsPeerEventStringArgs;
            string error = args.Content;
            Debug.LogError(selfTag + "CreateOfferFailed: " + error);
        }
        else if (obj.EventType == CsPeerEventType.SetLocalDescriptionSuccess)
        {
            Debug.Log(selfTag + "SetLocalDescriptionSuccess");
            if (_IceMode == IceMode.SendOnTimeout)
            {
                // The timer starts when the local description is set. Whatever candidates were
                // gathered within mIceModeSendOnTimeout seconds are in the SDP sent.
                StartCoroutine(SendSDPTimeout());
            }
        }
        else if (obj.EventType == CsPeerEventType.SetRemoteDescriptionSuccess)
        {
            Debug.Log(selfTag + "SetRemoteDescriptionSuccess");
            //If you are are the receiver you would go and create an answer here
            if (!_IsSender)
            {
                // The answer can only be created after the remote offer is applied.
                // CreateAnswerSuccess then sets it as the local description.
                mPeer.CreateAnswer();
            }
        }
        else if (obj.EventType == CsPeerEventType.CandidateReady)
        {
            //Send it to the remote peers without any other ice candidates to keep the connection as showrt as possible.
            //This event is fired as soon as a candidate is gathered.
            //This allowed for establishing the connection directly but generated a lot of signaling traffic.
            if (_IceMode == IceMode.TrickeIce)
            {
                // In trickle mode every candidate is its own message. The other side passes it to
                // AddIceCandidate.
                string candidate = ((CsPeerEventStringArgs)obj).Content;
                SendSignaling(candidate);
            }
        }
        //Send answer if this peer is the receiver
        else if (obj.EventType == CsPeerEventType.CreateAnswerSuccess)
        {
            Debug.Log(selfTag + "CreateAnswerSuccess");
            CsPeerEventStringArgs arg = obj as CsPeerEventStringArgs;

            //set description
            string answerSdp = arg.Content;
            mPeer.SetLocalDescription(answerSdp);

            if (_IceMode == IceMode.TrickeIce)
            {
                SendSignaling(answerSdp);
            }
        }

    }

    /// <summary>
    /// Simulate sending a message
    /// </summary>
    /// <param name="msg">The message.</param>
    private void SendSignaling(string msg)
    {
        Debug.Log(gameObject.name + "OUT: " + msg);
        _Output.text += msg + "\n\n";
    }

    /// <summary>
    /// Simulate receiving a message
    /// </summary>
    /// <param name="msg">The message.</param>
    public void ReceiveSignaling(string msg)
    {
        Debug.Log(gameObject.name + " IN: " + msg);

        // Each message must fit on one line. "\r\n" is tried before "\r" so a Windows line break
        // counts as one separator. Blank lines are dropped, so "offer\n\ncand\n\n" yields two
        // entries.
        string[] msgs = msg.Split(new string[] { "\r\n", "\r", "\n" },
    StringSplitOptions.RemoveEmptyEntries);

        foreach (var json in msgs)
        {
            // Each line is either a session description or an ICE candidate. Anything else is
            // logged and skipped.
            if (WebRtcCSharp.WebRtcWrap.IsSessionDescriptionJson(json))
            {
                mPeer.SetRemoteDescription(json);

            }
            else if (WebRtcCSharp.WebRtcWrap.IsIceCandidateJson(json))
            {
                mPeer.AddIceCandidate(json);
            }
            else
            {
                Debug.LogError("PEER1: Can't parse message: " + json);
            }
        }


    }

    private void Update()
    {
        //Process all events till no more are available
        if (mPeer != null)
        {
            mPeer.Update();
        }
        if (mStreamLocal != null)
        {
            IFrame frame = mStreamLocal.TryGetFrame();
            if (frame != null)
            {
                // The texture is passed by ref and may be replaced, so the RawImage is assigned
                // again.
                UnityMediaHelper.UpdateTexture(frame, ref mLocalVideoTex);
                _LocalVideo.texture = mLocalVideoTex;
            }
        }
        if (mStreamRemote != null)
        {
            IFrame frame = mStreamRemote.TryGetFrame();
            if (frame != null)
            {
                UnityMediaHelper.UpdateTexture(frame, ref mRemoteVideoTex);
                _RemoteVideo.texture = mRemoteVideoTex;
            }
        }
        if (mPeer != null)
        {
            mPeer.Flush();
        }
    }

    /// <summary>
    /// For ICE default handling only: The locally created SDP gets send after at least 5 seconds independent of the state of ICE gathering.
    /// This method is needed for push services that don't support sending in multiple steps.
    /// This solution is fast but can lead to sending unneeded candidates that will get checked later.
    /// If several providers are available the connection setup can happen multiple times. 
    /// Note that this is just a temporary workaround to be compatible with push which doesn't
    /// support trickle ice yet.
    /// </summary>
    /// <returns></returns>
    IEnumerator SendSDPTimeout()
    {
        // Realtime wait, so Time.timeScale does not stretch or pause the timeout.
        yield return new WaitForSecondsRealtime(mIceModeSendOnTimeout);
        string localDescription = mPeer.GetLocalDescription();
        SendSignaling(localDescription);
    }

    private void OnDestroy()
    {
        if (mPeer != null)
            mPeer.Close();
        if (mStreamLocal != null)
            mStreamLocal.Dispose();
        if (mStreamRemote != null)
            mStreamRemote.Dispose();
        Debug.LogWarning("Proper cleanup not yet implemented. Might leak memory or cause crashes / stalling.");
    }
}
