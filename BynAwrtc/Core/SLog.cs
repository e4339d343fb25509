using System;

namespace Byn.Awrtc
{
    /// <summary>
    /// Static log of the library. Each line goes to the logger set with SetLogger together with its
    /// tags: the given tag and, for warnings, errors and exceptions, the matching level tag.
    /// </summary>
    public static class SLog
    {
        public static readonly string TAG_WARNING = "WARNING";
        public static readonly string TAG_ERROR = "ERROR";
        public static readonly string TAG_EXCEPTION = "EXCEPTION";

        /// <summary>
        /// Order of verbosity: a line is passed on only if its level is at or below the requested
        /// one.
        /// </summary>
        public enum Level
        {
            None,
            Errors,
            Warnings,
            Info
        }

        private static Action<object, string[]> sLogger = DefaultLogger;
        private static Level sLevel = Level.Info;

        public static void SetLogger(Action<object, string[]> logger)
        {
            sLogger = logger;
        }

        public static void SetLogLevel(Level level)
        {
            sLevel = level;
        }

        public static void L(object msg, string tag = null)
        {
            Log(Level.Info, msg, tag, null);
        }

        public static void LW(object msg, string tag = null)
        {
            Log(Level.Warnings, msg, tag, TAG_WARNING);
        }

        public static void LE(object msg, string tag = null)
        {
            Log(Level.Errors, msg, tag, TAG_ERROR);
        }

        public static void LogException(Exception e, string tag = null)
        {
            Log(Level.Errors, e, tag, TAG_EXCEPTION);
        }

        private static void Log(Level level, object msg, string tag, string levelTag)
        {
            var logger = sLogger;
            if (level > sLevel || logger == null)
            {
                return;
            }
            if (tag == null)
            {
                logger(msg, levelTag == null ? new string[0] : new string[] { levelTag });
            }
            else
            {
                logger(msg, levelTag == null ? new string[] { tag } : new string[] { levelTag, tag });
            }
        }

        private static void DefaultLogger(object msg, string[] tags)
        {
            Console.WriteLine("[" + string.Join(",", tags) + "] " + msg);
        }
    }
}
