using Byn.Awrtc.Native;

namespace Byn.Awrtc.Unity
{
    /// <summary>
    /// Entry point of the scripts to the library: one native factory for the whole process, made
    /// on first access.
    /// </summary>
    public class UnityCallFactory
    {
        /// <summary>
        /// Same order as SLog.Level.
        /// </summary>
        public enum LogLevel
        {
            None,
            Error,
            Warning,
            Info
        }

        private static UnityCallFactory sInstance;
        private NativeWebRtcCallFactory mFactory = new NativeWebRtcCallFactory();

        public static UnityCallFactory Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new UnityCallFactory();
                }
                return sInstance;
            }
        }

        public NativeWebRtcCallFactory InternalFactory
        {
            get { return mFactory; }
        }

        public void RequestLogLevel(LogLevel level)
        {
            SLog.SetLogLevel((SLog.Level)level);
        }
    }
}
