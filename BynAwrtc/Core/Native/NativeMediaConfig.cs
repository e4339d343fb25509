using WebRtcCSharp;

namespace Byn.Awrtc.Native
{
    /// <summary>
    /// MediaConfig with the native audio options, which the local stream is created with.
    /// </summary>
    public class NativeMediaConfig : MediaConfig
    {
        private AudioOptions mAudioOptions = new AudioOptions();

        /// <summary>
        /// Never null, so its fields can be set in an object initializer.
        /// </summary>
        public AudioOptions AudioOptions { get { return mAudioOptions; } }
    }
}
