/*
 * Tests the networking layer through its IBasicNetwork surface. The first test covers the rules of
 * the in-memory TestSignalingSystem: addresses, connection failures, sending, disconnects and
 * reuse of a freed address. The second checks that a media network built on it connects, delivers
 * video frames and reports when the other side goes away. Each step polls with Events and checks
 * the first event or searches the batch. Addresses carry a fresh GUID so no two runs share one.
 */
using System;
using System.Collections.Generic;
using Byn.Awrtc;
using Byn.Awrtc.Base;
using Byn.Awrtc.Unity;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Runs one poll cycle (Update, take every queued event, then Flush) and returns the events
        /// in queue order. Each call starts a new list, so an event read once is not seen again.
        /// </summary>
        static List<NetworkEvent> Events(IBasicNetwork network)
        {
            var events = new List<NetworkEvent>();
            network.Update();
            NetworkEvent evt;
            while (network.Dequeue(out evt))
            {
                events.Add(evt);
            }
            network.Flush();
            return events;
        }

        [Fact]
        public void TestSignalingSystemRules()
        {
            string address = "signaling-" + Guid.NewGuid();
            var server = new TestSignalingSystem();
            var other = new TestSignalingSystem();
            var client = new TestSignalingSystem();
            server.StartServer(address);
            // A second StartServer on an address already in use must fail, and its
            // ServerInitFailed event carries that address in Info.
            other.StartServer(address);
            Assert.Equal(NetEventType.ServerInitialized, Events(server)[0].Type);
            Assert.Equal(address, Events(other).Find(e => e.Type == NetEventType.ServerInitFailed).Info);

            // With no server at the address, Connect still returns an id, and the ConnectionFailed
            // event carries that same id.
            ConnectionId failed = client.Connect("unknown-" + address);
            var failure = Events(client)[0];
            Assert.Equal(NetEventType.ConnectionFailed, failure.Type);
            Assert.Equal(failed, failure.ConnectionId);

            ConnectionId id = client.Connect(address);
            Assert.Equal(NetEventType.NewConnection, Events(client)[0].Type);
            var serverSide = Events(server)[0];
            Assert.Equal(NetEventType.NewConnection, serverSide.Type);
            // Offset 1 and length 2 send only { 1, 2 }; the leading 9 is skipped, as the server's
            // message shows.
            Assert.True(client.SendData(id, new byte[] { 9, 1, 2 }, 1, 2, true));
            Assert.Equal(new byte[] { 1, 2 }, Events(server)[0].MessageData);

            client.Disconnect(id);
            Assert.Equal(NetEventType.Disconnected, Events(client)[0].Type);
            // The server's event after the client disconnects carries the id it got with
            // NewConnection.
            Assert.Equal(serverSide.ConnectionId, Events(server)[0].ConnectionId);
            Assert.False(client.SendData(id, new byte[1], 0, 1, true));

            // Disposing the server frees the address, so the instance that failed before can now
            // start on it.
            server.Dispose();
            other.StartServer(address);
            Assert.Equal(NetEventType.ServerInitialized, Events(other)[0].Type);
            other.Dispose();
        }

        [Fact]
        public void MediaNetworkDisconnectsWhenTheOtherSideGoes()
        {
            string address = "media-" + Guid.NewGuid();
            var factory = UnityCallFactory.Instance.InternalFactory;
            // Only the sender gets an ICE server, a STUN address on loopback; the receiver gets an
            // empty array.
            var sender = factory.CreateMediaNetwork(new SignalingConfig(new TestSignalingSystem()), new[] { new IceServer("stun:127.0.0.1:3478", "", "") });
            var receiver = factory.CreateMediaNetwork(new SignalingConfig(new TestSignalingSystem()), new IceServer[0]);
            sender.Configure(new MediaConfig() { Video = true, IdealWidth = 160, IdealHeight = 120 });
            sender.StartServer(address);
            receiver.Configure(new MediaConfig());
            ConnectionId id = receiver.Connect(address);
            var senderEvents = new List<NetworkEvent>();
            var receiverEvents = new List<NetworkEvent>();
            // Polls both sides for up to 10 rounds and stops as soon as the receiver has any
            // event.
            for (int i = 0; i < 10 && receiverEvents.Count == 0; i++)
            {
                senderEvents.AddRange(Events(sender));
                receiverEvents.AddRange(Events(receiver));
            }
            Assert.Equal(NetEventType.NewConnection, receiverEvents[0].Type);
            Assert.Equal(id, receiverEvents[0].ConnectionId);
            // The receiver's frame for the connection has the sender's configured width of 160.
            // The sender reads its own local frame with ConnectionId.INVALID and gets height 120,
            // while the receiver has no local video and gets null.
            Assert.Equal(160, receiver.TryGetFrame(id).Width);
            Assert.Equal(120, sender.TryGetFrame(ConnectionId.INVALID).Height);
            Assert.Null(receiver.TryGetFrame(ConnectionId.INVALID));

            // Once the sender is disposed, the receiver's next poll reports Disconnected and its
            // frame for that id becomes null.
            sender.Dispose();
            Assert.Equal(NetEventType.Disconnected, Events(receiver)[0].Type);
            Assert.Null(receiver.TryGetFrame(id));
            receiver.Dispose();
        }
    }
}
