using System;

namespace Byn.Awrtc.Base
{
    /// <summary>
    /// Websocket connection used by the signaling clients. Events can arrive on any thread.
    /// </summary>
    public interface IWebsocketClient : IDisposable
    {
        event Action<IWebsocketClient> OnOpen;
        /// <summary>
        /// Close code and reason sent by the server; the reason is empty for a clean close.
        /// </summary>
        event Action<IWebsocketClient, int, string> OnClose;
        event Action<IWebsocketClient, string> OnError;
        event Action<IWebsocketClient, byte[]> OnMessage;
        event Action<IWebsocketClient, string> OnTextMessage;

        /// <summary>
        /// Returns at once; OnOpen or OnError reports the result.
        /// </summary>
        void Connect(string url);
        void Send(string text);
    }

    /// <summary>
    /// Creates the websocket clients for the platform in use.
    /// </summary>
    public abstract class AWebsocketFactory
    {
        public abstract IWebsocketClient Create();
    }
}
