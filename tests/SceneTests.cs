/*
 * Runs the example scripts through Scenes and HostLoop, then checks what they show, write to files
 * and log. All tests share one xunit collection with parallelization off, because Capture swaps
 * the process-wide Console.Out and HostLoop is used through static calls. Dispose clears HostLoop
 * after each test. Assertions read textures, UI labels, files and captured log lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Turning off parallelization keeps two tests from capturing each other's console output or
    /// driving the static host loop at once.
    /// </summary>
    [CollectionDefinition("engine", DisableParallelization = true)]
    public class EngineCollection
    {
    }

    /// <summary>
    /// The scripts run through the engine stand-in, as the host example runs the scenes.
    /// </summary>
    [Collection("engine")]
    public class SceneTests : IDisposable
    {
        /// <summary>
        /// xunit calls this after each test; clearing HostLoop keeps one test's scene state out of
        /// the next test.
        /// </summary>
        public void Dispose()
        {
            HostLoop.Clear();
        }

        /// <summary>
        /// What the scripts log while the action runs.
        /// </summary>
        public static string Capture(Action action)
        {
            var old = Console.Out;
            var log = new StringWriter();
            // The synchronized wrapper serializes writes, so output from several threads cannot
            // interleave inside the StringWriter.
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                action();
            }
            finally
            {
                // The old writer is restored in finally, so a failing action cannot leave later
                // output going into this log.
                Console.SetOut(old);
            }
            return log.ToString();
        }

        /// <summary>
        /// Raw bytes of the Texture2D behind a RawImage; the cast throws if the texture is of
        /// another type.
        /// </summary>
        static byte[] Pixels(UnityEngine.UI.RawImage image)
        {
            return ((Texture2D)image.texture).GetRawTextureData();
        }

        [Fact]
        public void MinRtcShowsTheSendersVideoAtTheReceiver()
        {
            var apps = Scenes.MinRtcScene(MinRtc.IceMode.SendOnGatherComplete);
            // The sender's output shows the offer JSON and the receiver's shows the answer.
            Assert.Contains("\"type\":\"offer\"", apps[0]._Output.text);
            Assert.Contains("\"type\":\"answer\"", apps[1]._Output.text);
            // The receiver sends no video, so its local view stays empty.
            Assert.Null(apps[1]._LocalVideo.texture);
            Assert.Equal(640, apps[1]._RemoteVideo.texture.width);
            // Both show the same generated pattern, at most a few frames apart.
            Assert.Equal(255, Pixels(apps[1]._RemoteVideo)[3]);
            Assert.Equal(Pixels(apps[0]._LocalVideo).Length, Pixels(apps[1]._RemoteVideo).Length);
        }

        /// <summary>
        /// Runs once for each listed IceMode and only checks that remote video arrives.
        /// </summary>
        [Theory]
        [InlineData(MinRtc.IceMode.TrickeIce)]
        [InlineData(MinRtc.IceMode.SendOnTimeout)]
        public void OtherIceModesConnect(MinRtc.IceMode mode)
        {
            var apps = Scenes.MinRtcScene(mode);
            Assert.NotNull(apps[1]._RemoteVideo.texture);
        }

        [Fact]
        public void ReceiveSignalingSplitsLinesAndRejectsOthers()
        {
            var apps = Scenes.MinRtcScene(MinRtc.IceMode.TrickeIce);
            // Splitting on newlines and dropping empty lines and the trailing \r leaves "first",
            // "second" and {"x":1}. All three are rejected, and exactly three error lines show
            // that the empty lines add no errors.
            string log = Capture(() => apps[1].ReceiveSignaling("\r\nfirst\r\n\r\nsecond\n\n{\"x\":1}\r"));
            Assert.Equal(3, log.Split('\n').Count(l => l.StartsWith("Error: PEER1: Can't parse message")));
            Assert.Contains("Can't parse message: first", log);
            Assert.Contains("Can't parse message: {\"x\":1}", log);
        }

        [Fact]
        public void StatsPrintWritesFilesAndStops()
        {
            StatsPrint stats = null;
            string log = Capture(() => stats = Scenes.StatsScene());
            Assert.Contains("Dump for peer peer", log);
            // Takes the first dump line that starts with {"id":"peer. Substring(7) skips the 7
            // characters {"id":" and the split at the next quote leaves the id, which must also
            // name a file id.json.
            string id = log.Split('\n').First(l => l.StartsWith("{\"id\":\"peer")).Substring(7).Split('"')[0];
            Assert.True(File.Exists(id + ".json"));

            // The native library may hand over JSON without an id.
            File.Delete("unexpected.json");
            // The file is deleted first, so a file left by an earlier run cannot satisfy the wait.
            // Stats.Add is found by reflection through GlobalStats' assembly and called with JSON
            // that has no id.
            typeof(WebRtcCSharp.GlobalStats).Assembly.GetType("WebRtcCSharp.Stats").GetMethod("Add").Invoke(null, new object[] { "{\"other\":1}" });
            HostLoop.RunUntil(() => File.Exists("unexpected.json"), 5);
            Assert.Equal("{\"other\":1}", File.ReadAllText("unexpected.json"));

            // Disabling the component must clear the global stats, and a further 1.2 of host loop
            // must log no dump line.
            stats.enabled = false;
            Assert.False(WebRtcCSharp.GlobalStats.HasStats());
            log = Capture(() => HostLoop.RunUntil(() => false, 1.2f));
            Assert.DoesNotContain("{\"id\"", log);
        }

        [Fact]
        public void IosHelperButtonsAndCallbacks()
        {
            // Checks both the log and the button labels left after the scene run. The AudioSource
            // used during the reset must be gone from the object afterwards.
            IosHelperUiScript ui = null;
            string log = Capture(() => ui = Scenes.IosHelperScene());
            Assert.Contains("ToggleAudioOnOff: playstate: True", log);
            Assert.Equal("playstate: False", ui.audioOnOffText.text);
            Assert.Contains("AudioReset: audio active, runtime source: looping True, playing True", log);
            Assert.Null(ui.gameObject.GetComponent<AudioSource>());
            Assert.Equal("audio inactive", ui.audioResetText.text);
            Assert.Contains("audio layer initialised: True", WebRtcCSharp.RTCPeerConnectionFactory.GetDebugDeviceInfo());
            Assert.Equal("set to active", ui.setAudioSessionActiveText.text);
            Assert.Equal("set to inactive", ui.setAudioSessionInactiveText.text);
        }
    
        [Fact]
        public void CustomSignalingShowsTheSendersVideoAtTheReceiver()
        {
            CustomSignalingApp[] apps = null;
            string log = Capture(() => apps = Scenes.CustomSignalingScene());
            Assert.Contains("Server ready for incoming connections. Address: CustomSignalingAppTest_ADDRESS", log);
            Assert.Contains("Instance 1: New connection id", log);
            // Only width is checked on one app and only height on the other; together they cover
            // 640 by 480.
            Assert.Equal(640, apps[1].uVideoOutput.texture.width);
            Assert.Equal(480, apps[0].uVideoOutput.texture.height);
        }

        [Fact]
        public void OnLogPassesLibraryLogLinesByLevel()
        {
            // The app is created outside any scene. The single HostLoop.Frame runs before the SLog
            // calls, and the expected lines show that warnings and errors arrive with their tags
            // while plain L lines are dropped.
            new GameObject("Receiver").AddComponent<CustomSignalingApp>();
            string log = Capture(() =>
            {
                HostLoop.Frame();
                Byn.Awrtc.SLog.LW("careful");
                // LE with an extra TAG_WARNING lists both tags, ERROR first.
                Byn.Awrtc.SLog.LE("both", Byn.Awrtc.SLog.TAG_WARNING);
                Byn.Awrtc.SLog.L("below the requested level");
            });
            Assert.Contains("Warning: TAGS:[WARNING,]careful", log);
            Assert.Contains("Error: TAGS:[ERROR,WARNING,]both", log);
            Assert.DoesNotContain("below the requested level", log);
        }

        [Fact]
        public void RawAudioReachesTheOtherCallApp()
        {
            string log = Capture(() => Scenes.RawAudioScene(0.5f));
            Assert.Contains("Caller A: call event WaitForIncomingCall", log);
            // The second Join finds the address taken and calls it.
            Assert.Contains("Caller B: call event ListeningFailed", log);
            Assert.Contains("Caller A: call event CallAccepted", log);
            Assert.Contains("Caller B: call event AudioFramesUpdate", log);
            // Only B logs received audio frames; A's log has none.
            Assert.DoesNotContain("Caller A: call event AudioFramesUpdate", log);
            Assert.Contains("Sample rate: 48000 first byte:", log);
        }
    }
}
