using System;

namespace Byn.Awrtc
{
    public enum CallEventType
    {
        ConfigurationComplete,
        WaitForIncomingCall,
        ListeningFailed,
        CallAccepted,
        ConnectionFailed,
        CallEnded,
        AudioFramesUpdate
    }

    public class CallEventArgs : EventArgs
    {
        private CallEventType mType;

        public CallEventType Type { get { return mType; } }

        public CallEventArgs(CallEventType type)
        {
            mType = type;
        }
    }

    /// <summary>
    /// 10 ms of received audio as 16 bit PCM.
    /// </summary>
    public class AudioFrame : IDisposable
    {
        private byte[] mBuffer;
        private int mSampleRate;

        public byte[] Buffer { get { return mBuffer; } }
        public int SampleRate { get { return mSampleRate; } }

        public AudioFrame(byte[] buffer, int sampleRate)
        {
            mBuffer = buffer;
            mSampleRate = sampleRate;
        }

        /// <summary>
        /// Releases the buffer; the frame is not used afterwards.
        /// </summary>
        public void Dispose()
        {
            mBuffer = null;
        }
    }

    /// <summary>
    /// One received audio frame of a connection, raised only if raw audio access is configured.
    /// </summary>
    public class AudioFramesUpdateEventArgs : CallEventArgs
    {
        private AudioFrame mFrame;

        public AudioFrame Frame { get { return mFrame; } }

        public AudioFramesUpdateEventArgs(AudioFrame frame) : base(CallEventType.AudioFramesUpdate)
        {
            mFrame = frame;
        }
    }

    public delegate void CallEventHandler(object sender, CallEventArgs args);

    /// <summary>
    /// A call: Configure, then Listen on an address or Call it. Update raises the events.
    /// </summary>
    public interface ICall : IDisposable
    {
        event CallEventHandler CallEvent;
        void Configure(MediaConfig config);
        void Listen(string address);
        void Call(string address);
        void Update();
    }
}
