/*
 * Drives the WebRtcCSharp wrappers as a caller would: the factory, async peers that report through
 * queued events, polling media streams, data channels, buffers, video input and helper math. xunit
 * builds a new instance per test, so each test gets its own mFactory, initialized in the
 * constructor. Peers report results only through DequeueEvent, so each step is followed by Drain.
 * Negotiate chains offer, answer and complete descriptions in the order the peers need. Assertions
 * pin exact event sequences, sizes and states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WebRtcCSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The WebRtcCSharp wrappers as a caller uses them, on the native library stand-in.
    /// </summary>
    public class WebRtcTests
    {
        readonly RTCPeerConnectionFactoryRef mFactory = RTCPeerConnectionFactory.Create();

        public WebRtcTests()
        {
            mFactory.Initialize();
        }

        /// <summary>
        /// Each peer gets one STUN server on loopback; the candidates that later appear in its
        /// local description come from gathering.
        /// </summary>
        AsyncPeerRef NewPeer()
        {
            var config = new PeerConnectionInterface.RTCConfiguration();
            config.servers.Add(new PeerConnectionInterface.IceServer() { uri = "stun:127.0.0.1:3478" });
            return mFactory.CreateAsyncPeer(config);
        }

        /// <summary>
        /// Takes events until DequeueEvent returns null; events read here are gone from the peer's
        /// queue.
        /// </summary>
        static List<AsyncPeerEventArgs> Drain(AsyncPeerRef peer)
        {
            var events = new List<AsyncPeerEventArgs>();
            AsyncPeerEventArgs e;
            while ((e = peer.DequeueEvent()) != null)
            {
                events.Add(e);
            }
            return events;
        }

        /// <summary>
        /// First throws if no event has the type, which fails the calling test.
        /// </summary>
        static AsyncPeerEventArgs Find(List<AsyncPeerEventArgs> events, AsyncPeerEventType type)
        {
            return events.First(e => e.GetEventType() == type);
        }

        /// <summary>
        /// Offer, answer and their complete descriptions passed between the two peers.
        /// </summary>
        static (List<AsyncPeerEventArgs>, List<AsyncPeerEventArgs>) Negotiate(AsyncPeerRef offerer, AsyncPeerRef answerer)
        {
            offerer.CreateOffer();
            offerer.SetLocalDescription(Find(Drain(offerer), AsyncPeerEventType.CreateOfferSuccess).GetString());
            // The offerer must report GatherComplete before its local description is read. The
            // answerer then gets that complete description, not the bare CreateOffer string.
            Assert.Contains(AsyncPeerEventType.GatherComplete, Drain(offerer).Select(e => e.GetEventType()));
            answerer.SetRemoteDescription(offerer.GetLocalDescription());
            answerer.CreateAnswer();
            var answerEvents = Drain(answerer);
            // SetRemoteDescriptionSuccess comes before CreateAnswerSuccess in the answerer's
            // queue.
            Assert.Equal(AsyncPeerEventType.SetRemoteDescriptionSuccess, answerEvents[0].GetEventType());
            answerer.SetLocalDescription(Find(answerEvents, AsyncPeerEventType.CreateAnswerSuccess).GetString());
            // The events from the answerer's SetLocalDescription are dropped, so the returned
            // lists hold only what follows the offerer applying the answer.
            Drain(answerer);
            offerer.SetRemoteDescription(answerer.GetLocalDescription());
            return (Drain(offerer), Drain(answerer));
        }

        static AsyncPeerEventType[] Types(List<AsyncPeerEventArgs> events)
        {
            return events.Select(e => e.GetEventType()).ToArray();
        }

        [Fact]
        public void FactoryFlags()
        {
            // A separate factory is used, because mFactory is already initialized by the
            // constructor.
            var factory = RTCPeerConnectionFactory.Create();
            Assert.False(factory.IsInitialized());
            Assert.True(factory.Initialize());
            Assert.True(factory.get().IsInitialized());
            Assert.False(factory.HasGlobalSpeakerMute());
            factory.SetGlobalSpeakerMute(true);
            Assert.True(factory.HasGlobalSpeakerMute());
            Assert.True(factory.GetGlobalSpeakerMute());
            factory.EXPERIMENT_MAINTAIN_RESOLUTION = true;
            Assert.True(factory.EXPERIMENT_MAINTAIN_RESOLUTION);
            // Create leaves one reference; after AddRef, the first Release reports that others
            // remain and the second drops the last one.
            factory.AddRef();
            Assert.Equal(RefCountReleaseStatus.kOtherRefsRemained, factory.Release());
            Assert.Equal(RefCountReleaseStatus.kDroppedLastRef, factory.Release());
        }

        [Fact]
        public void PeersNegotiateAndClose()
        {
            var a = NewPeer();
            var b = NewPeer();
            Assert.Equal(AsyncPeer.ConnectionState.Initialized, a.GetConnectionState());
            var (aEvents, bEvents) = Negotiate(a, b);
            // The offerer sees the answer applied, then the connection. The answerer shows only
            // ConnectionEstablished, because its earlier events were drained inside Negotiate.
            Assert.Equal(new[] { AsyncPeerEventType.SetRemoteDescriptionSuccess, AsyncPeerEventType.ConnectionEstablished }, Types(aEvents));
            Assert.Equal(new[] { AsyncPeerEventType.ConnectionEstablished }, Types(bEvents));
            Assert.Equal(AsyncPeer.ConnectionState.Connected, b.get().GetConnectionState());
            Assert.True(WebRtcWrap.IsSessionDescriptionJson(a.GetLocalDescription()));
            Assert.Contains("a=candidate:", a.GetLocalDescription());

            // Closing one side disconnects both. A CreateOffer after the close reports failure
            // through an event, not an exception.
            a.Close();
            Assert.Equal(AsyncPeer.ConnectionState.Disconnected, a.GetConnectionState());
            Assert.Equal(AsyncPeer.ConnectionState.Disconnected, b.GetConnectionState());
            a.CreateOffer();
            Assert.Equal(AsyncPeerEventType.CreateOfferFailed, Drain(a)[0].GetEventType());
        }

        [Fact]
        public void TrickledCandidateConnects()
        {
            var a = NewPeer();
            var b = NewPeer();
            // No Negotiate here: the offer is sent straight from CreateOffer's first event, and
            // candidates travel separately through AddIceCandidate.
            a.CreateOffer();
            string offer = Drain(a)[0].GetString();
            a.SetLocalDescription(offer);
            string candidate = Find(Drain(a), AsyncPeerEventType.CandidateReady).GetString();
            Assert.True(WebRtcWrap.IsIceCandidateJson(candidate));
            b.SetRemoteDescription(offer);
            b.AddIceCandidate(candidate);
            b.CreateAnswer();
            string answer = Find(Drain(b), AsyncPeerEventType.CreateAnswerSuccess).GetString();
            b.SetLocalDescription(answer);
            string answerCandidate = Find(Drain(b), AsyncPeerEventType.CandidateReady).GetString();

            // An answer without a candidate of the other side does not connect.
            a.SetRemoteDescription(answer);
            Assert.Equal(new[] { AsyncPeerEventType.SetRemoteDescriptionSuccess }, Types(Drain(a)));
            Assert.Equal(AsyncPeer.ConnectionState.Connecting, a.GetConnectionState());
            a.AddIceCandidate(answerCandidate);
            Assert.Equal(new[] { AsyncPeerEventType.ConnectionEstablished }, Types(Drain(a)));
        }

        [Fact]
        public void MediaStreamsReachTheOtherSide()
        {
            // Ideal 320 by 240 with maxWidth 300 gives a 300 by 240 frame; the width is capped and
            // the height is kept.
            var constraints = new MediaConstraints() { audio = true, video = true, idealWidth = 320, idealHeight = 240, maxWidth = 300 };
            var options = new AudioOptions() { echo_cancellation = true, rawAudioAccess = true };
            var local = mFactory.CreatePollingMediaStream(constraints, options);
            Assert.True(local.HasFrame());
            Assert.Equal(300, local.GetFrameWidth());
            Assert.Equal(240, local.GetFrameHeight());
            // 300 * 240 * 4 = 288000 bytes. A stated length of 10 is too small, so GetFrame
            // returns false.
            var pixels = new byte[300 * 240 * 4];
            Assert.False(local.GetFrame(pixels, 10));
            Assert.True(local.GetFrame(pixels, pixels.Length));

            var a = NewPeer();
            var b = NewPeer();
            a.AddLocalStream(local);
            var (aEvents, bEvents) = Negotiate(a, b);
            // B gets exactly these three events in this order, and bEvents[1] is the one that
            // carries the stream.
            Assert.Equal(new[] { AsyncPeerEventType.ConnectionEstablished, AsyncPeerEventType.RemoteStreamAdded, AsyncPeerEventType.ReceivedFirstIncomingAudioPacket }, Types(bEvents));
            Assert.DoesNotContain(AsyncPeerEventType.RemoteStreamAdded, Types(aEvents));
            Assert.Equal(AsyncPeerEventContentType.MediaStream, bEvents[1].GetContentType());
            var remote = bEvents[1].GetStream();
            Assert.True(remote.HasFrame());
            Assert.Equal(300, remote.GetFrameWidth());
            Assert.True(remote.HasAudioFrame());
            Assert.Equal(48000, remote.GetAudioSampleRate());
            var pcm = new byte[remote.GetAudioFrameLength()];
            Assert.Equal(960, pcm.Length);
            Assert.True(remote.GetAudioFrame(pcm, pcm.Length));

            // After the stream is removed, a fresh offer has no video media line.
            a.RemoveLocalStream(local);
            a.CreateOffer();
            Assert.DoesNotContain("m=video", Drain(a)[0].GetString());
            remote.Dispose();
            local.Dispose();
        }

        [Fact]
        public void DataChannelsAndBuffers()
        {
            var a = NewPeer();
            var b = NewPeer();
            var channel = a.CreateDataChannel("chat", new DataChannelInit() { ordered = true });
            // The channel reports connecting until negotiation completes and open afterwards.
            Assert.Equal(DataChannelInterface.DataState.kConnecting, channel.GetState());
            var (aEvents, bEvents) = Negotiate(a, b);
            Assert.Equal(DataChannelInterface.DataState.kOpen, channel.GetState());
            var remote = Find(bEvents, AsyncPeerEventType.DataChannelCreated).GetDataChannel();
            Assert.Equal("chat", remote.GetLabel());
            Assert.Equal(channel.GetId(), remote.GetId());

            var bytes = new byte[] { 0, 1, 2, 3, 4, 5 };
            // Offset 1 and length 4 send { 1, 2, 3, 4 }. Nothing reaches the remote side until
            // a.Flush.
            channel.Send(bytes, 1, 4);
            Assert.False(remote.HasMessage());
            a.Flush();
            Assert.True(remote.HasMessage());
            // A DataBuffer built from a string starts as text. Dequeuing the binary message turns
            // it into 4 binary bytes, and the queue is empty after that.
            var buffer = new DataBuffer("x");
            Assert.False(buffer.binary);
            Assert.True(remote.DequeueMessage(buffer));
            Assert.Equal(4u, buffer.size());
            Assert.True(buffer.binary);
            Assert.False(remote.DequeueMessage(buffer));
            Assert.Equal("open", DataChannelInterface.DataStateString(remote.GetState()));

            // "hello" plus " world" is 11 bytes; Slice(6, 5) covers "world". Clear sets the size
            // to 0 but keeps the capacity.
            var cow = new CopyOnWriteBuffer("hello");
            cow.AppendData(new CopyOnWriteBuffer(" world"));
            Assert.Equal(11u, cow.size());
            Assert.Equal(5u, cow.Slice(6, 5).size());
            cow.Clear();
            Assert.Equal(0u, cow.size());
            Assert.True(cow.capacity() >= 11);
            Assert.Equal(3u, new DataBuffer(new CopyOnWriteBuffer(3), true).data.size());
        }

        [Fact]
        public void VideoInputFeedsStreamAndDevicesAreListed()
        {
            var input = mFactory.GetVideoInput();
            // The device is 2 by 2, so one kARGB frame is 16 bytes. A stated length of 15 and an
            // unknown device name are both refused.
            input.AddDevice("cam", 2, 2, 30);
            Assert.Equal("cam", mFactory.GetVideoDevices()[0]);
            // kARGB is B, G, R, A in memory; the stream gives R, G, B, A.
            var argb = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            Assert.True(input.UpdateFrame("cam", argb, argb.Length, 2, 2, VideoType.kARGB, 0, false));
            Assert.False(input.UpdateFrame("cam", argb, 15, 2, 2, VideoType.kARGB, 0, false));
            Assert.False(input.UpdateFrame("other", argb, argb.Length, 2, 2, VideoType.kARGB, 0, false));

            var stream = mFactory.CreatePollingMediaStream(new MediaConstraints() { video = true, videoDeviceName = "cam" });
            Assert.True(stream.HasFrame());
            var rgba = new byte[16];
            Assert.True(stream.GetFrame(rgba, rgba.Length));
            Assert.Equal(new byte[] { 3, 2, 1, 4 }, rgba.Take(4));
            // Reading a frame consumes it; HasFrame stays false until the next UpdateFrame.
            Assert.False(stream.HasFrame());
            Assert.True(input.UpdateFrame("cam", argb, argb.Length, 2, 2, VideoType.kARGB, 0, true));
            Assert.True(stream.HasFrame());
            stream.GetFrame(rgba, rgba.Length);
            // With the last argument true, the first output pixel comes from bytes 9 to 12, the
            // first pixel of the second row, which matches the rows being flipped.
            Assert.Equal(new byte[] { 11, 10, 9, 12 }, rgba.Take(4));

            input.RemoveDevice("cam");
            Assert.Equal(0, mFactory.GetVideoDevices().Count);

            // Audio devices are selected by the id from the listing, and an unknown id returns
            // false.
            string inId = mFactory.GetAudioInputDevices()[0].id;
            Assert.True(mFactory.SelectAudioInputDevice(inId));
            Assert.True(mFactory.SelectAudioOutputDevice(mFactory.GetAudioOutputDevices()[0].id));
            Assert.False(mFactory.SelectAudioInputDevice("missing"));
        }

        [Fact]
        public void VideoMath()
        {
            Assert.Equal(6, WebRtcSwig.GreatestCommonDivisor(12, 18));
            Assert.Equal(12, WebRtcSwig.LeastCommonMultiple(4, 6));
            // For I420 at 4 by 2: 8 Y bytes plus 2 U and 2 V gives 12. BGRA at 4 bytes per pixel
            // gives 4 * 2 * 4 = 32.
            Assert.Equal(12u, WebRtcSwig.CalcBufferSize(VideoType.kI420, 4, 2));
            Assert.Equal(32u, WebRtcSwig.CalcBufferSize(VideoType.kBGRA, 4, 2));
            // The I420 code maps to itself and the IYUV alias maps onto it; GetFourccName confirms
            // the name.
            Assert.Equal(0x30323449u, WebRtcSwig.CanonicalFourCC(0x30323449));
            Assert.Equal(0x30323449u, WebRtcSwig.CanonicalFourCC(0x56555949)); // IYUV
            Assert.Equal("I420", WebRtcSwig.GetFourccName(0x30323449));
            Assert.Equal(0x30323449, WebRtcSwig.ConvertVideoType(VideoType.kI420));
            Assert.Equal("closed", DataChannelInterface.DataStateString(DataChannelInterface.DataState.kClosed));
        }

        [Fact]
        public void SelfTestsPassAndFactoryAccessorsAnswer()
        {
            // Each built-in self-test returns 0 when it passes.
            Assert.Equal(0, WebRtcSwig.WrapTestConnection_PollingDataChannelTest());
            Assert.Equal(0, WebRtcSwig.WrapTestConnection_PollingVideoTest());
            Assert.Equal(0, WebRtcSwig.WrapTestConnection_VideoStatsTest());
            Assert.Equal(0, WebRtcSwig.WrapTestConnection_GenericVideoCapturerTest());
            Assert.Equal(0, WebRtcSwig.WrapTestConnection_AudioSelectionTest());
            Assert.NotNull(mFactory.GetThreads());
            Assert.NotNull(mFactory.GetSignalingThread());
            Assert.NotNull(mFactory.get().GetAudioDeviceModule());
        }

        [Fact]
        public void ErrorPaths()
        {
            var a = NewPeer();
            // CreateAnswer without a remote offer fails through an event.
            a.CreateAnswer();
            Assert.Equal(AsyncPeerEventType.CreateAnswerFailed, Drain(a)[0].GetEventType());
            a.SetRemoteDescription("{\"type\":\"offer\",\"sdp\":\"no origin line\"}");
            a.SetLocalDescription("not json");
            // Both failures queue in call order, remote first.
            Assert.Equal(new[] { AsyncPeerEventType.SetRemoteDescriptionFailed, AsyncPeerEventType.SetLocalDescriptionFailed }, Types(Drain(a)));
            Assert.False(WebRtcWrap.IsSessionDescriptionJson("{\"candidate\":\"candidate:1 1 udp\"}"));

            // Null arguments throw at once rather than queuing a failure event.
            Assert.Throws<ArgumentNullException>(() => a.SetRemoteDescription(null));
            Assert.Throws<ArgumentNullException>(() => new CopyOnWriteBuffer((string)null));

            // A second Dispose must not throw.
            a.Dispose();
            a.Dispose();
        }
    }
}
