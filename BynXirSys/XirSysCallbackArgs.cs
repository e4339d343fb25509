namespace Byn.XirSys
{
    /// <summary>
    /// Result of a rest call: the success flag plus the value on success or the error text on
    /// failure.
    /// </summary>
    public class XirSysCallbackArgs
    {
        private bool mSuccess;
        private string mValue;

        public bool Success { get { return mSuccess; } }
        /// <summary>
        /// The returned value (e.g. a token or host) or, if Success is false, the error text.
        /// </summary>
        public string Value { get { return mValue; } }

        public XirSysCallbackArgs(bool success, string value)
        {
            mSuccess = success;
            mValue = value;
        }
    }
}
