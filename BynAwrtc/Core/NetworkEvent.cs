namespace Byn.Awrtc
{
    public enum NetEventType
    {
        Invalid,
        UnreliableMessageReceived,
        ReliableMessageReceived,
        ServerInitialized,
        ServerInitFailed,
        ServerClosed,
        NewConnection,
        ConnectionFailed,
        Disconnected
    }

    /// <summary>
    /// One event of a network: the connection it belongs to, the address for server events and the
    /// bytes of a received message.
    /// </summary>
    public class NetworkEvent
    {
        private NetEventType mType;
        private ConnectionId mConnectionId;
        private string mInfo;
        private byte[] mMessageData;

        public NetEventType Type { get { return mType; } }
        public ConnectionId ConnectionId { get { return mConnectionId; } }
        public string Info { get { return mInfo; } }
        public byte[] MessageData { get { return mMessageData; } }

        public NetworkEvent(NetEventType type, ConnectionId id, string info, byte[] messageData = null)
        {
            mType = type;
            mConnectionId = id;
            mInfo = info;
            mMessageData = messageData;
        }
    }
}
