/*
 * Turns the events of a media network into call events. Configure, Listen and Call pass straight
 * to the network. Update first reports a pending configuration and then drains the network's
 * events into CallEvent. When raw audio access is configured, it also pulls every queued audio
 * frame of each open connection, and it flushes the network last. The list of open connections is
 * built from NewConnection and Disconnected events and is used for that audio polling.
 */
using System.Collections.Generic;

namespace Byn.Awrtc.Native
{
    /// <summary>
    /// ICall over a media network. With NativeMediaConfig.AudioOptions.rawAudioAccess set, each
    /// received audio frame is raised as AudioFramesUpdateEventArgs.
    /// </summary>
    public class NativeCall : ICall
    {
        private IMediaNetwork mNetwork;
        private bool mRawAudio;
        private bool mConfigured;
        private readonly List<ConnectionId> mConnections = new List<ConnectionId>();

        public event CallEventHandler CallEvent;

        public NativeCall(IMediaNetwork network)
        {
            mNetwork = network;
        }

        /// <summary>
        /// ConfigurationComplete follows with the next Update.
        /// </summary>
        public void Configure(MediaConfig config)
        {
            var native = config as NativeMediaConfig;
            // Only a NativeMediaConfig can turn raw audio on; a plain MediaConfig turns it off.
            mRawAudio = native != null && native.AudioOptions.rawAudioAccess;
            mNetwork.Configure(config);
            mConfigured = true;
        }

        public void Listen(string address)
        {
            mNetwork.StartServer(address);
        }

        public void Call(string address)
        {
            mNetwork.Connect(address);
        }

        private void Trigger(CallEventArgs args)
        {
            if (CallEvent != null)
            {
                CallEvent(this, args);
            }
        }

        public void Update()
        {
            if (mConfigured)
            {
                // The flag is cleared before the event is raised, so a Configure made by a handler
                // is reported on the next Update.
                mConfigured = false;
                Trigger(new CallEventArgs(CallEventType.ConfigurationComplete));
            }
            if (mNetwork == null)
            {
                return;
            }
            mNetwork.Update();
            NetworkEvent evt;
            // These null checks and the ones below stop the work if a handler disposed the call.
            while (mNetwork != null && mNetwork.Dequeue(out evt))
            {
                // Other event types, such as received messages, are dropped.
                switch (evt.Type)
                {
                    case NetEventType.ServerInitialized:
                        Trigger(new CallEventArgs(CallEventType.WaitForIncomingCall));
                        break;
                    case NetEventType.ServerInitFailed:
                        Trigger(new CallEventArgs(CallEventType.ListeningFailed));
                        break;
                    case NetEventType.NewConnection:
                        mConnections.Add(evt.ConnectionId);
                        Trigger(new CallEventArgs(CallEventType.CallAccepted));
                        break;
                    case NetEventType.ConnectionFailed:
                        Trigger(new CallEventArgs(CallEventType.ConnectionFailed));
                        break;
                    case NetEventType.Disconnected:
                        mConnections.Remove(evt.ConnectionId);
                        Trigger(new CallEventArgs(CallEventType.CallEnded));
                        break;
                }
            }
            // Iterates a copy of the open connections; without raw audio the loop is empty and no
            // frames are taken.
            foreach (var id in mRawAudio ? mConnections.ToArray() : new ConnectionId[0])
            {
                AudioFrame frame;
                // Takes frames until none is left and raises one event per frame.
                while (mNetwork != null && (frame = mNetwork.TryGetAudioFrame(id)) != null)
                {
                    Trigger(new AudioFramesUpdateEventArgs(frame));
                }
            }
            if (mNetwork != null)
            {
                mNetwork.Flush();
            }
        }

        public void Dispose()
        {
            if (mNetwork != null)
            {
                mNetwork.Dispose();
                mNetwork = null;
            }
        }
    }
}
