using System;
using Byn.Awrtc;
using WebRtcCSharp;

namespace Byn.Dwrtc
{
    /// <summary>
    /// A local or remote media stream that is polled for frames.
    /// </summary>
    public interface ICsMediaStream : IDisposable
    {
        /// <summary>
        /// The newest video frame, or null if there is none since the last call.
        /// </summary>
        IFrame TryGetFrame();

        /// <summary>
        /// The next audio frame, or null if none is waiting.
        /// </summary>
        AudioFrame TryGetAudioFrame();
    }

    /// <summary>
    /// ICsMediaStream over the native PollingMediaStreamRef.
    /// </summary>
    public class CsMediaStream : ICsMediaStream
    {
        private PollingMediaStreamRef mStream;

        internal PollingMediaStreamRef Native { get { return mStream; } }

        public CsMediaStream(PollingMediaStreamRef stream)
        {
            mStream = stream;
        }

        public IFrame TryGetFrame()
        {
            if (mStream == null || !mStream.HasFrame())
            {
                return null;
            }
            int width = mStream.GetFrameWidth();
            int height = mStream.GetFrameHeight();
            var buffer = new byte[width * height * 4];
            return mStream.GetFrame(buffer, buffer.Length) ? new BufferedFrame(buffer, width, height) : null;
        }

        public AudioFrame TryGetAudioFrame()
        {
            if (mStream == null || !mStream.HasAudioFrame())
            {
                return null;
            }
            var buffer = new byte[mStream.GetAudioFrameLength()];
            return mStream.GetAudioFrame(buffer, buffer.Length) ? new AudioFrame(buffer, mStream.GetAudioSampleRate()) : null;
        }

        public void Dispose()
        {
            if (mStream != null)
            {
                mStream.Dispose();
                mStream = null;
            }
        }
    }
}
