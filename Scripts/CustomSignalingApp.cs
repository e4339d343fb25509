using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Byn.Awrtc;
using Byn.Awrtc.Base;
using Byn.Awrtc.Unity;
using Byn.Awrtc.Native;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

//Source that connects itself to be used for CustomSignalingAppTest.unity
public partial class CustomSignalingApp : MonoBehaviour
{
    /// <summary>
    /// The media network is null before Start finds a native factory and again after OnDestroy.
    /// Update and HandleMediaEvents do nothing while it is null.
    /// </summary>
    IMediaNetwork mMediaNetwork;

    //Stun server to used for connecting. null / empty = no stun server
    private string uStunServer = "stun:because-why-not.com:12779";
    /// <summary>
    /// Sender and receiver must use the same address. The sender listens on it via StartServer and
    /// the receiver connects to it.
    /// </summary>
    private string mAddress = "CustomSignalingAppTest_ADDRESS";
    private MediaConfig mMediaConfig = new MediaConfig();

    //Number of instances started (objects where Start got called)
    static int sInstances = 0;
    //Index of the current instance
    int mIndex;

    //Defines if this app is used as sender or receiver. Note that if the sender doesn't call StartServer it won't work.
    public bool uSender;

    public RawImage uVideoOutput; //image to show our videostream
    Texture2D mVideoTexture;

    /// <summary>
    /// List of connections. Contains all remote connection ids.
    /// </summary>
    List<ConnectionId> mConnectionIds = new List<ConnectionId>();

    // Use this for initialization
    IEnumerator Start()
    {
        //Debug outputs a lot but WARNING is enough to get some information when stuff goes wrong
        UnityCallFactory.Instance.RequestLogLevel(UnityCallFactory.LogLevel.Warning);
        SLog.SetLogger(OnLog);

        //Native webrtc wrapper has an implementation to redirect log information into the native one
        NativeWebRtcCallFactory factory = UnityCallFactory.Instance.InternalFactory as NativeWebRtcCallFactory;
        if (factory != null)
        {
            //IceServer list at lest needs a stun server. Otherwise it'll fail on some networks. 
            IceServer[] servers = new IceServer[] {
                new IceServer(uStunServer, "", "")//use stun server only, no login data
            };

            // Signaling goes through TestSignalingSystem instead of a signaling server connection.
            SignalingConfig sigConfig = new SignalingConfig(new TestSignalingSystem());


            //Create a media network 
            mMediaNetwork = factory.CreateMediaNetwork(sigConfig, servers);

            //Just assigning an approx. unique number to ease up debugging
            mIndex = sInstances;
            // sInstances is static, so every instance gets the next index in start order. mIndex
            // only labels log lines.
            ++sInstances;

            Debug.Log("Instance " + mIndex + " created.");

            // Only the sender captures audio and video and listens. The receiver captures nothing
            // and can only show the remote stream.
            if (uSender)
            {
                mMediaConfig.Audio = true;
                mMediaConfig.Video = true;
                mMediaNetwork.Configure(mMediaConfig);
                //init the sender with the given mAddress. This starts a signaling server and executes the on connfiguration given by the Start().
                mMediaNetwork.StartServer(mAddress);
            }
            else {
               

                mMediaConfig.Audio = false;
                mMediaConfig.Video = false;
                mMediaNetwork.Configure(mMediaConfig);
            }
            // Both sides wait 5 seconds. The receiver connects only after the wait, which gives
            // the sender's StartServer time to run, so the two must start within that window.
            yield return new WaitForSeconds(5);
            if (!uSender)
            {
                mMediaNetwork.Connect(mAddress);
            }
        }
        else {
            Debug.LogError("No native factory available. Platform not supported?");
        }
    }

    void OnDestroy()
    {
        // The null check and the reset below make a second call harmless, and Update stops
        // touching the disposed network.
        if (mMediaNetwork != null)
        {
            //free pointers leaks
            mMediaNetwork.Dispose();

            mMediaNetwork = null;
            Debug.Log("Instance " + mIndex + " destroyed.");
        }
    }

    //This is how we get console output from the native webrtc library
    private static void OnLog(object msg, string[] tags)
    {
        // Produces e.g. "TAGS:[tagA,tagB,]message". If both an error and a warning tag are
        // present, the error level wins.
        StringBuilder sb = new StringBuilder();
        bool warning = false;
        bool error = false;
        sb.Append("TAGS:[");
        foreach (string tag in tags)
        {
            sb.Append(tag);
            sb.Append(",");
            if (tag == SLog.TAG_ERROR || tag == SLog.TAG_EXCEPTION)
                error = true;
            else if (tag == SLog.TAG_WARNING)
                warning = true;
        }
        sb.Append("]");
        sb.Append(msg);
        if (error)
        {
            Debug.LogError(sb.ToString());
        }
        else if (warning)
        {
            Debug.LogWarning(sb.ToString());
        }
        else
        {
            Debug.Log(sb.ToString());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mMediaNetwork == null)
        {
            //not yet initialized or stopped
            return;
        }
        //Update media stream
        mMediaNetwork.Update();

        //Process all available events: Get the events from the mMediaNetwork Queue
        NetworkEvent evt;
        // Drains the whole queue every frame. The null check ends the loop if a handler clears
        // mMediaNetwork.
        while (mMediaNetwork != null && mMediaNetwork.Dequeue(out evt))
        {
            HandleNetworkEvent(evt);
        }
        //Process all available events: Check for event on Media network
        HandleMediaEvents();

        //sending all pending messages
        if (mMediaNetwork != null)
            mMediaNetwork.Flush();
    }

    //This method handles all incoming and outgoing audio and video frames
    protected virtual void HandleMediaEvents()
    {
        //set these according to your needs
        bool handle_frames_on_loopback_connection = true;
        bool handle_frames_on_connections = true;
        // Local frames (ConnectionId.INVALID) and remote frames all go through UpdateTexture into
        // the same texture. The last frame handled in a frame is the one shown.
        if (mMediaNetwork != null && handle_frames_on_loopback_connection)
        {
            //Process all the available media events on ConnectionId.INVALID (loopback connection to the local, outgoing stream)
            IFrame frame = mMediaNetwork.TryGetFrame(ConnectionId.INVALID);
            if (frame != null)
            {
                UpdateTexture(frame);
            }
        }
        if (mMediaNetwork != null && handle_frames_on_connections)
        {
            //Process all remote streams via all available connections
            foreach (ConnectionId id in mConnectionIds)
            {
                if (mMediaNetwork != null)
                {
                    //try to ge tthe video stream for the current id
                    IFrame frame = mMediaNetwork.TryGetFrame(id);
                    if (frame != null)
                    {
                        UpdateTexture(frame);
                    }
                }
            }
        }
    }
    private void Log(string txt)
    {
        Debug.Log("Instance " + mIndex + ": " + txt);

    }

    //Handles the network events that we get from the network. System/general events like incoming connections or lostconnections.
    protected virtual void HandleNetworkEvent(NetworkEvent evt)
    {
        // Event types not listed here are ignored.
        switch (evt.Type)
        {
            case NetEventType.NewConnection:
                //this instance just got a new connection. connection id (evt.ConnectionId) should be used to send data to this user
                mConnectionIds.Add(evt.ConnectionId);
                Log("New connection id " + evt.ConnectionId);
                break;
            case NetEventType.ConnectionFailed:
                //outgoing connection failed
                Log("Outgoing connection failed");

           
                break;
            case NetEventType.Disconnected:
                //existing connection is gone.
                if (mConnectionIds.Contains(evt.ConnectionId))
                {
                    //order of events can differ depending on how the connection is terminated so check if the id exists
                    mConnectionIds.Remove(evt.ConnectionId);
                    Log("Connection disconnected");
                }
                break;
            case NetEventType.ServerInitialized:
                //local server ready to accept connections. Can be used to show some "ready, but no one there" information
                //evt.Info tells about the address it is listening to
                Log("Server ready for incoming connections. Address: " + evt.Info);
                break;
            case NetEventType.ServerInitFailed:
                Log("Server init failed");
                //check what you put into StartServer
                break;
            case NetEventType.ServerClosed:
                Log("Server stooped");
                //various reasons to end up here
                break;
        }
    }

    //This method is public in demo for stream example
    public virtual void UpdateTexture(IFrame frame)
    {
        if (uVideoOutput != null && frame != null)
        {
            // mVideoTexture is passed by ref and may be replaced, so it is assigned to the
            // RawImage again after every call.
            UpdateTexture(ref mVideoTexture, frame);
            uVideoOutput.texture = mVideoTexture;
        }
    }

}
