// Stand-in for the native library's self-tests (WrapTestConnection_*): each runs its scenario on the
// in-process engine of NativeEngine.cs with a factory of its own and returns the number of its checks
// that failed. None leaves a peer, device or stats entry behind.
namespace WebRtcCSharp {
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json.Nodes;

internal static unsafe class SelfTest {
  private static int Failed(params bool[] checks) {
    return checks.Count(c => !c);
  }

  /// <summary>
  /// The next event of the type, dropping those before it; null if none is queued.
  /// </summary>
  private static Ev Next(Peer peer, AsyncPeerEventType type) {
    IntPtr h;
    while ((h = peer.DequeueEvent()) != IntPtr.Zero) {
      GCHandle g = GCHandle.FromIntPtr(h);
      var e = (Ev)g.Target;
      g.Free();
      if (e.Type == (int)type) return e;
    }
    return null;
  }

  /// <summary>
  /// Two peers, the first with the local stream if one is given, negotiated with complete descriptions.
  /// </summary>
  private static Peer[] Connect(Stream local) {
    Peer a = new Peer(), b = new Peer();
    if (local != null) a.AddLocalStream(local);
    a.CreateOffer();
    a.SetLocalDescription(Next(a, AsyncPeerEventType.CreateOfferSuccess)?.Text ?? "");
    b.SetRemoteDescription(a.GetLocalDescription());
    b.CreateAnswer();
    b.SetLocalDescription(Next(b, AsyncPeerEventType.CreateAnswerSuccess)?.Text ?? "");
    a.SetRemoteDescription(b.GetLocalDescription());
    return new[] { a, b };
  }

  public static int PollingDataChannel() {
    Peer[] p = Connect(null);
    Channel sender = p[0].CreateDataChannel("selftest", new Bag());
    Channel receiver = Next(p[1], AsyncPeerEventType.DataChannelCreated)?.Channel;
    var bytes = new byte[] { 1, 2, 3 };
    fixed (byte* data = bytes) sender.Send((IntPtr)data, 0, (uint)bytes.Length);
    p[0].Flush();
    byte[] got = receiver?.Dequeue();
    int failed = Failed(sender.State == DataChannelInterface.DataState.kOpen, receiver?.State == DataChannelInterface.DataState.kOpen,
      got != null && got.SequenceEqual(bytes));
    Array.ForEach(p, peer => peer.Close());
    return failed;
  }

  public static int PollingVideo() {
    Stream local = new Factory().CreateStream(new Bag() { ["video"] = true });
    Peer[] p = Connect(local);
    Stream remote = Next(p[1], AsyncPeerEventType.RemoteStreamAdded)?.Stream;
    bool frames = local.HasFrame() && remote != null && remote.HasFrame();
    Array.ForEach(p, peer => peer.Close());
    return Failed(frames, frames && remote.Width == local.Width && remote.Height == local.Height);
  }

  public static int VideoStats() {
    Peer[] p = Connect(new Factory().CreateStream(new Bag() { ["video"] = true }));
    JsonNode stats = JsonNode.Parse(p[0].StatsJson());
    Array.ForEach(p, peer => peer.Close());
    return Failed((string)stats["id"] == "peer" + p[0].Id, (string)stats["state"] == "Connected", (int)stats["localStreams"] == 1);
  }

  public static int GenericVideoCapturer() {
    var factory = new Factory();
    factory.Input.Add("selftest");
    // kABGR is R, G, B, A in memory, as the stream gives it.
    var abgr = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
    var rgba = new byte[abgr.Length];
    bool updated, copied;
    fixed (byte* src = abgr) updated = factory.Input.Update("selftest", (IntPtr)src, abgr.Length, 2, 2, (int)VideoType.kABGR, 0, false);
    Stream stream = factory.CreateStream(new Bag() { ["video"] = true, ["videoDeviceName"] = "selftest" });
    fixed (byte* dst = rgba) copied = stream.HasFrame() && stream.GetFrame((IntPtr)dst, rgba.Length);
    factory.Input.Remove("selftest");
    return Failed(updated, copied && rgba.SequenceEqual(abgr), !factory.Input.Devices.ContainsKey("selftest"));
  }

  public static int AudioSelection() {
    var factory = new Factory();
    Vec inputs = factory.AudioDevices(Factory.AudioIn), outputs = factory.AudioDevices(Factory.AudioOut);
    return Failed(Factory.Select(inputs, ((Bag)inputs.Items[0]).G<string>("id")), Factory.Select(outputs, ((Bag)outputs.Items[0]).G<string>("id")),
      !Factory.Select(inputs, "unknown"));
  }
}

}
