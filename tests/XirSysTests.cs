/*
 * Tests the XirSys protocol, REST and signaling code against a local server that starts once for
 * the whole test collection. The protocol tests only check parsing and JSON round trips. The REST
 * tests call the channel, token and host endpoints, whose callbacks have already run by the time
 * each call returns. The signaling tests get a token over REST, connect real websocket clients and
 * check a shared event log. A scripted websocket feeds raw frames to test peer-list bookkeeping
 * without any server. Every test class in the "xirsys" collection shares one fixture, so each test
 * uses its own channel name.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Byn.Awrtc.Base;
using Byn.XirSys;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One replacement server on free 127.0.0.1 ports for all XirSys tests.
    /// </summary>
    public class XirSysServerFixture : IDisposable
    {
        public const string User = "YOUR_XIRSYS_IDENT";
        public readonly XirSysServer.Server Server = new XirSysServer.Server(User, "YOUR_XIRSYS_SECRET");

        public XirSysServerFixture()
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => true;
            // Port 0 for both arguments lets the system pick free ports; the tests then connect
            // through RestHost and SignalingHost instead of fixed addresses.
            Server.Start(0, 0);
        }

        public void Dispose()
        {
            // Runs once, after the last test in the collection, so the server stays up for every
            // test class that shares it.
            Server.Stop();
        }
    }

    /// <summary>
    /// Links the name used by the [Collection] attributes below to one shared fixture instance;
    /// xUnit runs the tests in this collection one after another, not in parallel.
    /// </summary>
    [CollectionDefinition("xirsys")]
    public class XirSysCollection : ICollectionFixture<XirSysServerFixture>
    {
    }

    public class WebsocketProtocolTests
    {
        readonly JsonProcessor mJson = new JsonProcessor();

        [Fact]
        public void ParseByEventAndSerialize()
        {
            // A meta event "peers" selects the typed payload, so the cast and the users array both
            // succeed.
            var peers = WebsocketProtocol.Parse("{\"t\":\"o\",\"p\":{\"users\":[\"a\",\"b\"]},\"m\":{\"f\":\"/c/a\",\"o\":\"peers\"}}", mJson);
            Assert.Equal(new[] { "a", "b" }, ((Message<PeersMessagePayload>)peers).Payload.users);

            var msg = new Message<UserMessagePayload>() { MetaEvent = "message", MetaFrom = "/c/a", Payload = new UserMessagePayload() { msg = "hi" } };
            string json = WebsocketProtocol.ToJson(msg, mJson);
            // ToJson leaves out null fields, yet after parsing the message back its MessageType is
            // "u", though the message was built without one.
            Assert.DoesNotContain("\"t\":null", json);
            var back = (Message<UserMessagePayload>)WebsocketProtocol.Parse(json, mJson);
            Assert.Equal("hi", back.Payload.msg);
            Assert.Equal("/c/a", back.MetaFrom);
            Assert.Equal("u", back.MessageType);
            Assert.Null(back.MetaTo);
        }

        [Fact]
        public void ParseRules()
        {
            // Malformed JSON returns null instead of throwing.
            Assert.Null(WebsocketProtocol.Parse("{not json", mJson));
            // A message with a type but no "m" meta block also parses to null.
            Assert.Null(WebsocketProtocol.Parse("{\"t\":\"u\"}", mJson));
            // An unknown meta event still parses, but as Message<string>, with the payload kept as
            // the raw string.
            var other = WebsocketProtocol.Parse("{\"t\":\"o\",\"p\":\"x\",\"m\":{\"f\":\"/c/a\",\"o\":\"something\"}}", mJson);
            Assert.Equal("x", Assert.IsType<Message<string>>(other).Payload);
        }
    }

    [Collection("xirsys")]
    public class XirSysRestTests
    {
        readonly XirSysServerFixture mFixture;
        readonly JsonProcessor mJson = new JsonProcessor();

        public XirSysRestTests(XirSysServerFixture fixture)
        {
            mFixture = fixture;
        }

        [Fact]
        public void ChannelTokenAndHost()
        {
            var rest = new XirSysTestRest(mJson, mFixture.Server.RestHost);
            var results = new List<XirSysCallbackArgs>();
            // Each callback runs before its call returns, so results fills in call order: index 1
            // holds the token and index 3 holds the host.
            rest.CreateChannel("restchannel", (s, a) => results.Add(a));
            rest.GetToken("restchannel", "alice", (s, a) => results.Add(a));
            rest.DeleteChannel("restchannel", (s, a) => results.Add(a));
            rest.GetSignalingHost((s, a) => results.Add(a));
            // Passing a.Value as the assertion message shows the server's text when a step fails.
            Assert.All(results, a => Assert.True(a.Success, a.Value));
            // A token is exactly 32 uppercase hexadecimal characters.
            Assert.Matches("^[0-9A-F]{32}$", results[1].Value);
            Assert.StartsWith("wss://", results[3].Value);
        }

        [Fact]
        public void ErrorRules()
        {
            var rest = new XirSysTestRest(mJson, mFixture.Server.RestHost);
            XirSysCallbackArgs token = null, delete = null, create = null;
            rest.GetToken("nochannel", "alice", (s, a) => token = a);
            Assert.False(token.Success);
            // On an error response the body reaches the callback verbatim, after the "server
            // response: " prefix.
            Assert.Equal("server response: {\"s\":\"error\",\"v\":\"channel_not_found\"}", token.Value);

            rest.DeleteChannel("nochannel", (s, a) => delete = a);
            Assert.False(delete.Success);

            // Request calls back and then rethrows when the server refuses the credentials.
            var refused = new XirSysServer.Server("other", "secret");
            refused.Start(0, 0);
            try
            {
                var wrongAuth = new XirSysTestRest(mJson, refused.RestHost);
                // The callback has already set create when the exception leaves CreateChannel, so
                // the asserts below can read it.
                Assert.Throws<WebException>(() => wrongAuth.CreateChannel("c", (s, a) => create = a));
                Assert.False(create.Success);
                Assert.Contains("unauthorized", create.Value);
            }
            finally
            {
                refused.Stop();
            }

            // No HTTP response at all: the callback gets the exception's own text.
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var unreachable = new XirSysTestRest(mJson, "127.0.0.1:" + closedPort);
            var thrown = Assert.Throws<WebException>(() => unreachable.CreateChannel("c", (s, a) => create = a));
            Assert.False(create.Success);
            Assert.Equal("server response: " + thrown.Message, create.Value);
        }
    }

    [Collection("xirsys")]
    public class XirSysSignalingTests
    {
        readonly XirSysServerFixture mFixture;
        readonly JsonProcessor mJson = new JsonProcessor();

        public XirSysSignalingTests(XirSysServerFixture fixture)
        {
            mFixture = fixture;
        }

        XirSysSignaling Join(XirSysTestRest rest, string channel, string user, List<string> log)
        {
            string token = null;
            // GetToken calls back synchronously, so token is set before Connect uses it.
            rest.GetToken(channel, user, (s, a) => token = a.Value);
            var sig = new XirSysSignaling(mJson, new WebsocketFactory());
            var ready = new ManualResetEventSlim();
            // All handlers are attached before Connect so an early Ready is not lost; the log is
            // locked because events arrive on websocket threads. The Ready line records the peer
            // list as it stands at that moment.
            sig.Ready += name => { lock (log) log.Add(user + " ready " + name + " " + string.Join(",", sig.Peers)); ready.Set(); };
            sig.PeerConnected += name => { lock (log) log.Add(user + " joined " + name); };
            sig.PeerRemoved += name => { lock (log) log.Add(user + " left " + name); };
            sig.UserMessage += m => { lock (log) log.Add(user + " got " + m.Message + " from " + m.From + " to " + m.To); };
            sig.Connect(mFixture.Server.SignalingHost, token);
            // Waits at most five seconds for Ready, so a failed join fails the test instead of
            // hanging it.
            Assert.True(ready.Wait(5000));
            return sig;
        }

        static void WaitFor(List<string> log, string line)
        {
            // Polls under the same lock the handlers use and, on a timeout, prints the whole log
            // to show what did arrive.
            Assert.True(SpinWait.SpinUntil(() => { lock (log) return log.Contains(line); }, 5000), line + " missing in " + string.Join("|", log));
        }

        [Fact]
        public void JoinMessageLeave()
        {
            var rest = new XirSysTestRest(mJson, mFixture.Server.RestHost);
            rest.CreateChannel("sigchannel", (s, a) => { });
            var log = new List<string>();
            var alice = Join(rest, "sigchannel", "alice", log);
            var bob = Join(rest, "sigchannel", "bob", log);
            Assert.Equal("alice", alice.OwnName);
            Assert.EndsWith("/bob", bob.OwnPath);
            // Alice's peer list on Ready holds only her own name, and Bob's holds "alice,bob", so
            // the list a joiner receives includes the joiner.
            WaitFor(log, "alice ready alice alice");
            WaitFor(log, "bob ready bob alice,bob");
            WaitFor(log, "alice joined bob");

            alice.SendMessage("direct", "bob");
            bob.SendMessage("broadcast");
            // From is the bare user name, not the "/…/alice" path, and To logs as empty for a
            // direct message as well as for a broadcast.
            WaitFor(log, "bob got direct from alice to ");
            WaitFor(log, "alice got broadcast from bob to ");

            // Disposing Bob makes the server report him as removed, and Alice drops him from
            // Peers.
            bob.Dispose();
            WaitFor(log, "alice left bob");
            Assert.DoesNotContain("bob", alice.Peers);
            alice.Dispose();
            rest.DeleteChannel("sigchannel", (s, a) => { });
        }

        [Fact]
        public void RefusedTokenRaisesClosed()
        {
            var sig = new XirSysSignaling(mJson, new WebsocketFactory());
            var closed = new ManualResetEventSlim();
            sig.Closed += reason => closed.Set();
            // The server refuses a token it never issued and closes the socket, which raises
            // Closed and leaves DidClose true and IsOpen false.
            sig.Connect(mFixture.Server.SignalingHost, "unknown");
            Assert.True(closed.Wait(5000));
            Assert.True(sig.DidClose);
            Assert.False(sig.IsOpen);
        }
    
#pragma warning disable CS0067 // events a scripted client never raises
        /// <summary>
        /// Create returns the same instance, so the test keeps a handle on the exact client the
        /// signaling uses. Connect raises OnOpen at once, Send discards its text, and Receive
        /// injects a frame as if the server had sent it.
        /// </summary>
        class ScriptedClient : AWebsocketFactory, IWebsocketClient
        {
            public event Action<IWebsocketClient> OnOpen;
            public event Action<IWebsocketClient, int, string> OnClose;
            public event Action<IWebsocketClient, string> OnError;
            public event Action<IWebsocketClient, byte[]> OnMessage;
            public event Action<IWebsocketClient, string> OnTextMessage;
            public override IWebsocketClient Create() { return this; }
            public void Connect(string url) { OnOpen(this); }
            public void Send(string text) { }
            public void Dispose() { }
            public void Receive(string text) { OnTextMessage(this, text); }
        }

        [Fact]
        public void PeerListRules()
        {
            var client = new ScriptedClient();
            var sig = new XirSysSignaling(mJson, client);
            sig.Connect("ws://unused", "token");
            // The first peer_connected sets OwnName to "me" but does not add it to Peers.
            client.Receive("{\"p\":\"me\",\"m\":{\"f\":\"/c/me\",\"o\":\"peer_connected\"}}");
            Assert.Equal("me", sig.OwnName);
            Assert.Empty(sig.Peers);
            // A repeated peer_connected for the own name still leaves Peers empty.
            client.Receive("{\"p\":\"me\",\"m\":{\"f\":\"/c/me\",\"o\":\"peer_connected\"}}");
            Assert.Empty(sig.Peers);
            client.Receive("{\"p\":\"other\",\"m\":{\"f\":\"/c/other\",\"o\":\"peer_connected\"}}");
            Assert.Equal(new[] { "other" }, sig.Peers);
            // peer_removed takes the name out of Peers again.
            client.Receive("{\"p\":\"other\",\"m\":{\"f\":\"/c/other\",\"o\":\"peer_removed\"}}");
            Assert.Empty(sig.Peers);

            // A From value with no slash in it comes back unchanged.
            Assert.Equal("plain", new XirSysSignaling.UserMessageEventArgs("m", "plain").From);
        }
    }
}
