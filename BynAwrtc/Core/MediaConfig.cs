namespace Byn.Awrtc
{
    /// <summary>
    /// Local media to send. Sizes of -1 are left to the device.
    /// </summary>
    public class MediaConfig
    {
        public bool Audio { get; set; }
        public bool Video { get; set; }
        public int MinWidth { get; set; } = -1;
        public int MinHeight { get; set; } = -1;
        public int MaxWidth { get; set; } = -1;
        public int MaxHeight { get; set; } = -1;
        public int IdealWidth { get; set; } = -1;
        public int IdealHeight { get; set; } = -1;
    }

    /// <summary>
    /// A stun or turn server with its login data.
    /// </summary>
    public class IceServer
    {
        private string mUrl;
        private string mUsername;
        private string mCredential;

        public string Url { get { return mUrl; } }
        public string Username { get { return mUsername; } }
        public string Credential { get { return mCredential; } }

        public IceServer(string url, string username, string credential)
        {
            mUrl = url;
            mUsername = username;
            mCredential = credential;
        }
    }
}
