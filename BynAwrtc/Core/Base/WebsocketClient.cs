/*
 * Wraps ClientWebSocket behind IWebsocketClient. Connect starts Run on the thread pool, and Run
 * connects, raises OnOpen, then receives whole messages in a loop until a close frame or an
 * exception ends it, so every event is raised from that task. Send can be called from other
 * threads and blocks until its frame is sent. Dispose cancels the shared token, which ends the
 * receive loop.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Byn.Awrtc.Base
{
    /// <summary>
    /// Creates WebsocketClient instances over System.Net.WebSockets.
    /// </summary>
    public class WebsocketFactory : AWebsocketFactory
    {
        public override IWebsocketClient Create()
        {
            return new WebsocketClient();
        }
    }

    /// <summary>
    /// IWebsocketClient over ClientWebSocket. All events are raised from its own receive loop.
    /// </summary>
    public class WebsocketClient : IWebsocketClient
    {
        public event Action<IWebsocketClient> OnOpen;
        public event Action<IWebsocketClient, int, string> OnClose;
        public event Action<IWebsocketClient, string> OnError;
        public event Action<IWebsocketClient, byte[]> OnMessage;
        public event Action<IWebsocketClient, string> OnTextMessage;

        private readonly ClientWebSocket mSocket = new ClientWebSocket();
        private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        private readonly object mSendLock = new object();

        public void Connect(string url)
        {
            Task.Run(() => Run(url));
        }

        private async Task Run(string url)
        {
            try
            {
                await mSocket.ConnectAsync(new Uri(url), mCancel.Token);
                OnOpen?.Invoke(this);
                // Messages longer than the buffer arrive in several reads and are joined in the
                // stream until EndOfMessage.
                var buffer = new byte[8192];
                while (true)
                {
                    var message = new MemoryStream();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await mSocket.ReceiveAsync(new ArraySegment<byte>(buffer), mCancel.Token);
                        message.Write(buffer, 0, result.Count);
                    } while (!result.EndOfMessage);

                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        // Without a status the code is WebSocketCloseStatus.Empty, and a missing
                        // reason becomes an empty string.
                        OnClose?.Invoke(this, (int)(result.CloseStatus ?? WebSocketCloseStatus.Empty), result.CloseStatusDescription ?? "");
                        return;
                    }
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        OnTextMessage?.Invoke(this, Encoding.UTF8.GetString(message.ToArray()));
                    }
                    else
                    {
                        OnMessage?.Invoke(this, message.ToArray());
                    }
                }
            }
            catch (Exception e)
            {
                // Cancelling in Dispose makes the pending receive throw, and that exception is not
                // reported as an error.
                if (!mCancel.IsCancellationRequested)
                {
                    OnError?.Invoke(this, e.Message);
                }
            }
        }

        public void Send(string text)
        {
            // ClientWebSocket allows one send at a time, so concurrent callers are serialized and
            // each one waits for its own send to finish.
            lock (mSendLock)
            {
                mSocket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, mCancel.Token).Wait();
            }
        }

        public void Dispose()
        {
            // Cancelling before disposing lets the catch in Run see the request and stay silent
            // about the exception that the disposal causes.
            mCancel.Cancel();
            mSocket.Dispose();
        }
    }
}
