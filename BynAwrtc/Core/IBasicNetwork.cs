using System;

namespace Byn.Awrtc
{
    /// <summary>
    /// A network of connections to addresses. Results arrive as events: call Update, then Dequeue
    /// until it returns false, then Flush to send what is pending.
    /// </summary>
    public interface IBasicNetwork : IDisposable
    {
        void StartServer(string address);
        void StopServer();
        ConnectionId Connect(string address);
        void Disconnect(ConnectionId id);
        bool SendData(ConnectionId id, byte[] data, int offset, int length, bool reliable);
        void Update();
        bool Dequeue(out NetworkEvent evt);
        void Flush();
    }

    /// <summary>
    /// A network whose connections carry audio and video.
    /// </summary>
    public interface IMediaNetwork : IBasicNetwork
    {
        /// <summary>
        /// Sets the local media used for all later connections.
        /// </summary>
        void Configure(MediaConfig config);

        /// <summary>
        /// The newest video frame of a connection, of the local media for ConnectionId.INVALID, or
        /// null if there is none.
        /// </summary>
        IFrame TryGetFrame(ConnectionId id);

        /// <summary>
        /// The next received audio frame of a connection, or null.
        /// </summary>
        AudioFrame TryGetAudioFrame(ConnectionId id);
    }
}
