namespace Byn.Awrtc.Base
{
    /// <summary>
    /// The network that carries the signaling messages of a media network.
    /// </summary>
    public class SignalingConfig
    {
        private IBasicNetwork mNetwork;

        public IBasicNetwork Network { get { return mNetwork; } }

        public SignalingConfig(IBasicNetwork network)
        {
            mNetwork = network;
        }
    }
}
