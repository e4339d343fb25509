// Stand-in for the native WebRTC library behind WebRtcSwigPINVOKE. It is not WebRTC: peers connect
// inside this process only, with no network, and every answer is computed from the calls made.
// Native objects are managed objects behind GCHandle pointers.
namespace WebRtcCSharp {
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

/// <summary>
/// Base of the stand-in objects: a reference count and one stable pointer for results that the
/// wrappers do not own.
/// </summary>
internal class Native {
  private IntPtr mPtr;
  public int Count;

  public IntPtr Ptr {
    get {
      lock (this) {
        if (mPtr == IntPtr.Zero) mPtr = New(this);
        return mPtr;
      }
    }
  }

  public static IntPtr New(object o) {
    return o == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(o));
  }

  public static T Get<T>(HandleRef h) where T : class {
    return h.Handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(h.Handle).Target as T;
  }

  /// <summary>
  /// Frees a pointer the wrappers own. A Ref releases its object; stable pointers stay.
  /// </summary>
  public static void Delete(HandleRef h) {
    object o = Get<object>(h);
    if (o is Native n && n.mPtr == h.Handle) return;
    (o as Ref)?.Set(null);
    if (h.Handle != IntPtr.Zero) GCHandle.FromIntPtr(h.Handle).Free();
  }

  /// <summary>
  /// Dropping the last reference only returns kDroppedLastRef in this stub and destroys nothing,
  /// unlike WebRTC's reference-counted objects, which delete themselves when the count reaches
  /// zero.
  /// </summary>
  public int Release() {
    return --Count == 0 ? (int)RefCountReleaseStatus.kDroppedLastRef : (int)RefCountReleaseStatus.kOtherRefsRemained;
  }
}

/// <summary>
/// scoped_refptr: holds one reference to its object.
/// </summary>
internal class Ref {
  public Native Target;

  public Ref(Native target) {
    Set(target);
  }

  public void Set(Native target) {
    if (target != null) target.Count++;
    if (Target != null) Target.Count--;
    Target = target;
  }

  public IntPtr Take() {
    IntPtr p = Target == null ? IntPtr.Zero : Target.Ptr;
    Target = null;
    return p;
  }
}

/// <summary>
/// Field storage of plain native structs (options, constraints, configurations, devices).
/// </summary>
internal class Bag : Native {
  private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

  public object this[string key] {
    get { object v; return mValues.TryGetValue(key, out v) ? v : null; }
    set { mValues[key] = value; }
  }

  public T G<T>(string key, T def = default(T)) {
    object v = this[key];
    return v == null ? def : (T)v;
  }

  public Bag Copy() {
    var b = new Bag();
    foreach (var kv in mValues) b[kv.Key] = kv.Value;
    return b;
  }
}

internal class Vec : Native {
  public readonly List<object> Items = new List<object>();
}

internal class Buf : Native {
  public byte[] Bytes = new byte[0];
  public int Size;

  public Buf(byte[] data) {
    Bytes = data;
    Size = data.Length;
  }

  public void Reserve(int capacity) {
    if (capacity > Bytes.Length) Array.Resize(ref Bytes, capacity);
  }

  public void Append(byte[] data, int offset, int length) {
    Reserve(Size + length);
    Array.Copy(data, offset, Bytes, Size, length);
    Size += length;
  }

  public byte[] Data() {
    return Bytes.Take(Size).ToArray();
  }
}

internal class DataBuf {
  public Buf Data;
  public bool Binary;
}

internal class Ev {
  public int Type;
  public AsyncPeerEventContentType Content;
  public string Text = "";
  public Stream Stream;
  public Channel Channel;

  public Ev(AsyncPeerEventType type) {
    Type = (int)type;
  }
}

internal class Frame {
  public long Version;
  public int Width, Height;
  public byte[] Rgba;
}

/// <summary>
/// A generated test pattern that changes every 33 ms.
/// </summary>
internal class Video {
  private readonly Stopwatch mClock = Stopwatch.StartNew();
  private readonly int mWidth, mHeight;
  protected Frame mFrame;

  public Video(int width, int height) {
    mWidth = width;
    mHeight = height;
  }

  public virtual Frame Current() {
    long k = mClock.ElapsedMilliseconds / 33;
    if (mFrame == null || mFrame.Version != k) {
      var f = new Frame() { Version = k, Width = mWidth, Height = mHeight, Rgba = new byte[mWidth * mHeight * 4] };
      for (int i = 0, y = 0; y < mHeight; y++) {
        for (int x = 0; x < mWidth; x++, i += 4) {
          f.Rgba[i] = (byte)(x + 4 * k);
          f.Rgba[i + 1] = (byte)(y + 2 * k);
          f.Rgba[i + 2] = (byte)k;
          f.Rgba[i + 3] = 255;
        }
      }
      mFrame = f;
    }
    return mFrame;
  }
}

/// <summary>
/// A VideoInput device: its newest frame comes from UpdateFrame.
/// </summary>
internal class Device : Video {
  public Device() : base(0, 0) {
  }

  public override Frame Current() {
    return mFrame;
  }

  public bool Update(IntPtr data, int length, int w, int h, VideoType type, int rotation, bool bottomUp) {
    int need = (int)Engine.CalcBufferSize(type, w, h);
    if (data == IntPtr.Zero || need == 0 || length < need) return false;
    var src = new byte[need];
    Marshal.Copy(data, src, 0, need);
    bool turn = rotation == 90 || rotation == 270;
    var f = new Frame() { Version = (mFrame == null ? 0 : mFrame.Version) + 1, Width = turn ? h : w, Height = turn ? w : h, Rgba = new byte[w * h * 4] };
    int cw = (w + 1) / 2, ch = (h + 1) / 2;
    for (int y = 0; y < h; y++) {
      int sy = bottomUp ? h - 1 - y : y;
      for (int x = 0; x < w; x++) {
        int i = sy * w + x, r, g, b, a = 255;
        switch (type) {
          case VideoType.kRGB24: b = src[3 * i]; g = src[3 * i + 1]; r = src[3 * i + 2]; break;
          case VideoType.kABGR: r = src[4 * i]; g = src[4 * i + 1]; b = src[4 * i + 2]; a = src[4 * i + 3]; break;
          case VideoType.kARGB: b = src[4 * i]; g = src[4 * i + 1]; r = src[4 * i + 2]; a = src[4 * i + 3]; break;
          case VideoType.kBGRA: a = src[4 * i]; r = src[4 * i + 1]; g = src[4 * i + 2]; b = src[4 * i + 3]; break;
          case VideoType.kI420:
          case VideoType.kIYUV:
            int c = (sy / 2) * cw + x / 2;
            double Y = src[i], U = src[w * h + c] - 128, V = src[w * h + cw * ch + c] - 128;
            r = (int)(Y + 1.402 * V); g = (int)(Y - 0.344 * U - 0.714 * V); b = (int)(Y + 1.772 * U);
            break;
          default: throw new NotSupportedException("VideoInput.UpdateFrame: video type " + type);
        }
        int dx = x, dy = y;
        if (rotation == 90) { dx = h - 1 - y; dy = x; }
        else if (rotation == 180) { dx = w - 1 - x; dy = h - 1 - y; }
        else if (rotation == 270) { dx = y; dy = w - 1 - x; }
        int o = 4 * (dy * f.Width + dx);
        f.Rgba[o] = (byte)Math.Clamp(r, 0, 255);
        f.Rgba[o + 1] = (byte)Math.Clamp(g, 0, 255);
        f.Rgba[o + 2] = (byte)Math.Clamp(b, 0, 255);
        f.Rgba[o + 3] = (byte)a;
      }
    }
    mFrame = f;
    return true;
  }
}

/// <summary>
/// A 440 Hz tone as 10 ms frames of 16 bit mono PCM at 48000 Hz.
/// </summary>
internal class Tone {
  public const int SampleRate = 48000, Samples = 480;
  private readonly Stopwatch mClock = Stopwatch.StartNew();

  public long Index {
    get { return mClock.ElapsedMilliseconds / 10; }
  }

  public byte[] Frame(long n) {
    var pcm = new byte[2 * Samples];
    for (int i = 0; i < Samples; i++) {
      short s = (short)(8000 * Math.Sin(2 * Math.PI * 440 * (n * Samples + i) / SampleRate));
      pcm[2 * i] = (byte)s;
      pcm[2 * i + 1] = (byte)(s >> 8);
    }
    return pcm;
  }
}

/// <summary>
/// A local stream owns its sources; a remote stream reads the sources of the other side's local
/// stream. Each stream keeps its own place in them.
/// </summary>
internal class Stream : Native {
  public Video Video;
  public Tone Audio;
  private long mLast = -1, mNextAudio = -1;
  private Frame mPending;

  public Stream(Video video, Tone audio) {
    Video = video;
    Audio = audio;
  }

  public bool HasFrame() {
    Frame f = Video == null ? null : Video.Current();
    if (f == null || f.Version == mLast) return false;
    mPending = f;
    return true;
  }

  public int Width { get { return mPending == null ? 0 : mPending.Width; } }
  public int Height { get { return mPending == null ? 0 : mPending.Height; } }

  public bool GetFrame(IntPtr dst, int length) {
    if (mPending == null || length < mPending.Rgba.Length) return false;
    Marshal.Copy(mPending.Rgba, 0, dst, mPending.Rgba.Length);
    mLast = mPending.Version;
    return true;
  }

  public bool HasAudioFrame() {
    if (Audio == null) return false;
    long now = Audio.Index;
    if (mNextAudio < 0) mNextAudio = now;
    else if (now - mNextAudio > 10) mNextAudio = now - 10;
    return mNextAudio <= now;
  }

  public bool GetAudioFrame(IntPtr dst, int length) {
    if (!HasAudioFrame() || length < 2 * Tone.Samples) return false;
    Marshal.Copy(Audio.Frame(mNextAudio++), 0, dst, 2 * Tone.Samples);
    return true;
  }
}

internal class Channel : Native {
  public Peer Owner;
  public string Label;
  public int Id;
  public DataChannelInterface.DataState State = DataChannelInterface.DataState.kConnecting;
  public Channel Remote;
  public readonly Queue<byte[]> Inbox = new Queue<byte[]>(), Outbox = new Queue<byte[]>();

  public void Send(IntPtr data, uint offset, uint length) {
    var b = new byte[length];
    Marshal.Copy(data + (int)offset, b, 0, (int)length);
    lock (Outbox) Outbox.Enqueue(b);
  }

  public void Deliver() {
    if (State != DataChannelInterface.DataState.kOpen) return;
    lock (Outbox) {
      while (Outbox.Count > 0) {
        byte[] b = Outbox.Dequeue();
        lock (Remote.Inbox) Remote.Inbox.Enqueue(b);
        Owner.Sent += b.Length;
        Remote.Owner.Received += b.Length;
      }
    }
  }

  public byte[] Dequeue() {
    lock (Inbox) return Inbox.Count == 0 ? null : Inbox.Dequeue();
  }
}

internal class Factory : Native {
  public bool Initialized, Mute, MuteSet, MaintainResolution, DebugVideo;
  public readonly VideoIn Input = new VideoIn();
  // Opaque objects behind GetThreads, GetSignalingThread and GetAudioDeviceModule.
  public readonly Native Threads = new Native(), SignalingThread = new Native(), AudioModule = new Native();
  public static bool DummyAudio, AudioLayer;
  public static readonly string AudioIn = "audio-in-0", AudioOut = "audio-out-0";

  public Stream CreateStream(Bag c) {
    Device device = null;
    string name = c.G<string>("videoDeviceName");
    if (name != null) Input.Devices.TryGetValue(name, out device);
    Video video = !c.G("video", false) ? null : device ?? new Video(Size(c, "Width", 640), Size(c, "Height", 480));
    return new Stream(video, c.G("audio", false) ? new Tone() : null);
  }

  private static int Size(Bag c, string dim, int def) {
    int ideal = c.G("ideal" + dim, -1), min = c.G("min" + dim, -1), max = c.G("max" + dim, -1);
    int v = ideal > 0 ? ideal : def;
    if (max > 0 && v > max) v = max;
    if (min > 0 && v < min) v = min;
    return v;
  }

  public Vec AudioDevices(string id) {
    var v = new Vec();
    v.Items.Add(new Bag() { ["id"] = id });
    return v;
  }

  /// <summary>
  /// Whether the device list holds the id.
  /// </summary>
  public static bool Select(Vec devices, string id) {
    return devices.Items.Any(d => ((Bag)d).G<string>("id") == id);
  }

  public static string DebugInfo() {
    return "in-process stand-in; audio layer initialised: " + AudioLayer + "; dummy audio: " + DummyAudio
      + "; audio input: " + AudioIn + "; audio output: " + AudioOut;
  }
}

internal class VideoIn : Native {
  public readonly Dictionary<string, Device> Devices = new Dictionary<string, Device>();

  public void Add(string name) {
    lock (Devices) if (!Devices.ContainsKey(name)) Devices[name] = new Device();
  }

  public void Remove(string name) {
    lock (Devices) Devices.Remove(name);
  }

  public bool Update(string name, IntPtr data, int length, int w, int h, int type, int rotation, bool bottomUp) {
    Device d;
    lock (Devices) Devices.TryGetValue(name, out d);
    return d != null && d.Update(data, length, w, h, (VideoType)type, rotation, bottomUp);
  }
}

/// <summary>
/// A peer connection. Descriptions are JSON with an SDP that names the peer in its o= line; two
/// peers connect once the offerer has applied the answer of the peer that applied its offer and
/// knows a candidate of it.
/// </summary>
internal class Peer : Native {
  private static int sNextId;
  private static readonly Dictionary<int, Peer> sLive = new Dictionary<int, Peer>();
  public readonly int Id;
  public AsyncPeer.ConnectionState State = AsyncPeer.ConnectionState.Initialized;
  public readonly List<Stream> Local = new List<Stream>();
  public readonly List<Channel> Channels = new List<Channel>();
  public long Sent, Received;
  private readonly Queue<Ev> mEvents = new Queue<Ev>();
  private readonly HashSet<int> mRemoteCandidates = new HashSet<int>();
  private SdpInfo mLocal, mRemote;
  private Peer mOther;
  private long mLastStats = long.MinValue / 2;

  private class SdpInfo {
    public string Type, Sdp;
    public int PeerId;
  }

  public Peer() {
    lock (sLive) {
      Id = ++sNextId;
      sLive[Id] = this;
    }
  }

  private bool Closed {
    get { return State >= AsyncPeer.ConnectionState.Disconnecting; }
  }

  private void Enqueue(AsyncPeerEventType type, string text = null, Stream stream = null, Channel channel = null) {
    var e = new Ev(type) { Text = text ?? "", Stream = stream, Channel = channel };
    e.Content = text != null ? AsyncPeerEventContentType.String : stream != null ? AsyncPeerEventContentType.MediaStream
      : channel != null ? AsyncPeerEventContentType.DataChannel : AsyncPeerEventContentType.None;
    lock (mEvents) mEvents.Enqueue(e);
  }

  public IntPtr DequeueEvent() {
    lock (mEvents) return mEvents.Count == 0 ? IntPtr.Zero : New(mEvents.Dequeue());
  }

  private string Sdp() {
    string sdp = "v=0\r\no=- " + Id + " 2 IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\n";
    if (Local.Any(s => s.Audio != null)) sdp += "m=audio 9 UDP/TLS/RTP/SAVPF 111\r\n";
    if (Local.Any(s => s.Video != null)) sdp += "m=video 9 UDP/TLS/RTP/SAVPF 96\r\n";
    return sdp + "m=application 9 UDP/DTLS/SCTP webrtc-datachannel\r\n";
  }

  private string Candidate {
    get { return "candidate:" + Id + " 1 udp 2122260223 127.0.0.1 " + (10000 + Id % 50000) + " typ host"; }
  }

  private static string Description(string type, string sdp) {
    return new JsonObject() { ["type"] = type, ["sdp"] = sdp }.ToJsonString();
  }

  /// <summary>
  /// Type and peer id of a description, or null if it is not one.
  /// </summary>
  private static SdpInfo Parse(string json) {
    try {
      JsonNode obj = JsonNode.Parse(json);
      string type = (string)obj["type"], sdp = (string)obj["sdp"];
      Match m = Regex.Match(sdp, @"^o=\S+ (\d+) ", RegexOptions.Multiline);
      if ((type == "offer" || type == "answer") && m.Success) return new SdpInfo() { Type = type, Sdp = sdp, PeerId = int.Parse(m.Groups[1].Value) };
    } catch (Exception) {
    }
    return null;
  }

  public static bool IsDescription(string json) {
    return Parse(json) != null;
  }

  public static int CandidatePeer(string json) {
    try {
      Match m = Regex.Match((string)JsonNode.Parse(json)["candidate"], @"^candidate:(\d+) ");
      if (m.Success) return int.Parse(m.Groups[1].Value);
    } catch (Exception) {
    }
    return -1;
  }

  public void CreateOffer() {
    if (Closed) Enqueue(AsyncPeerEventType.CreateOfferFailed, "peer is closed");
    else Enqueue(AsyncPeerEventType.CreateOfferSuccess, Description("offer", Sdp()));
  }

  public void CreateAnswer() {
    if (Closed || mRemote?.Type != "offer") Enqueue(AsyncPeerEventType.CreateAnswerFailed, "no remote offer applied");
    else Enqueue(AsyncPeerEventType.CreateAnswerSuccess, Description("answer", Sdp()));
  }

  public void SetLocalDescription(string json) {
    SdpInfo info = Parse(json);
    if (Closed || info == null || info.PeerId != Id) {
      Enqueue(AsyncPeerEventType.SetLocalDescriptionFailed, "invalid local description");
      return;
    }
    mLocal = info;
    State = AsyncPeer.ConnectionState.Connecting;
    Enqueue(AsyncPeerEventType.SetLocalDescriptionSuccess);
    Enqueue(AsyncPeerEventType.CandidateReady, new JsonObject() { ["candidate"] = Candidate, ["sdpMid"] = "0", ["sdpMLineIndex"] = 0 }.ToJsonString());
    Enqueue(AsyncPeerEventType.GatherComplete);
  }

  public string GetLocalDescription() {
    return mLocal == null ? "" : Description(mLocal.Type, mLocal.Sdp + "a=" + Candidate + "\r\n");
  }

  public void SetRemoteDescription(string json) {
    SdpInfo info = Parse(json);
    if (Closed || info == null) {
      Enqueue(AsyncPeerEventType.SetRemoteDescriptionFailed, "invalid remote description");
      return;
    }
    mRemote = info;
    foreach (Match m in Regex.Matches(info.Sdp, @"a=candidate:(\d+) ")) mRemoteCandidates.Add(int.Parse(m.Groups[1].Value));
    State = AsyncPeer.ConnectionState.Connecting;
    Enqueue(AsyncPeerEventType.SetRemoteDescriptionSuccess);
    TryConnect();
  }

  public void AddIceCandidate(string json) {
    int id = CandidatePeer(json);
    if (id < 0 || Closed) return;
    mRemoteCandidates.Add(id);
    TryConnect();
  }

  private void TryConnect() {
    lock (sLive) {
      Peer other;
      if (mRemote == null || !sLive.TryGetValue(mRemote.PeerId, out other)) return;
      Peer offerer = mRemote.Type == "answer" ? this : other, answerer = offerer == this ? other : this;
      if (offerer.mOther != null || offerer.mLocal?.Type != "offer" || offerer.mRemote?.Type != "answer" || offerer.mRemote.PeerId != answerer.Id
        || answerer.mRemote?.Type != "offer" || answerer.mRemote.PeerId != offerer.Id
        || !offerer.mRemoteCandidates.Contains(answerer.Id)) return;
      offerer.mOther = answerer;
      answerer.mOther = offerer;
      foreach (var p in new[] { offerer, answerer }) {
        Peer o = p.mOther;
        p.State = AsyncPeer.ConnectionState.Connected;
        p.Enqueue(AsyncPeerEventType.ConnectionEstablished);
        foreach (Stream s in o.Local) p.Enqueue(AsyncPeerEventType.RemoteStreamAdded, null, new Stream(s.Video, s.Audio));
      }
      foreach (Channel c in offerer.Channels.Concat(answerer.Channels).ToList()) Announce(c);
      foreach (var p in new[] { offerer, answerer }) {
        if (p.mOther.Local.Any(s => s.Audio != null)) p.Enqueue(AsyncPeerEventType.ReceivedFirstIncomingAudioPacket);
      }
    }
  }

  /// <summary>
  /// Links a channel of a connected peer to a new channel on the other side.
  /// </summary>
  private static void Announce(Channel c) {
    Peer other = c.Owner.mOther;
    if (other == null || c.Remote != null) return;
    var r = new Channel() { Owner = other, Label = c.Label, Id = c.Id, Remote = c, State = DataChannelInterface.DataState.kOpen };
    c.Remote = r;
    c.State = DataChannelInterface.DataState.kOpen;
    other.Channels.Add(r);
    other.Enqueue(AsyncPeerEventType.DataChannelCreated, null, null, r);
  }

  public Channel CreateDataChannel(string label, Bag init) {
    int id = init.G("negotiated", false) ? init.G("id", -1) : Channels.Count;
    var c = new Channel() { Owner = this, Label = label, Id = id };
    lock (sLive) {
      Channels.Add(c);
      if (Closed) c.State = DataChannelInterface.DataState.kClosed;
      else Announce(c);
    }
    return c;
  }

  public void AddLocalStream(Stream s) {
    Local.Add(s);
  }

  public void RemoveLocalStream(Stream s) {
    Local.Remove(s);
  }

  /// <summary>
  /// Delivers what the channels sent and, while stats are active, adds this peer's stats once a
  /// second.
  /// </summary>
  public void Update() {
    Flush();
    long now = Environment.TickCount64;
    if (Stats.Active && State == AsyncPeer.ConnectionState.Connected && now - mLastStats >= 1000) {
      mLastStats = now;
      Stats.Add(StatsJson());
    }
  }

  public string StatsJson() {
    return new JsonObject() { ["id"] = "peer" + Id, ["state"] = State.ToString(), ["dataChannels"] = Channels.Count,
      ["bytesSent"] = Sent, ["bytesReceived"] = Received, ["localStreams"] = Local.Count }.ToJsonString();
  }

  public void Flush() {
    foreach (Channel c in Channels.ToList()) c.Deliver();
  }

  /// <summary>
  /// Ends this peer and the one it is connected to.
  /// </summary>
  public void Close() {
    Peer other;
    lock (sLive) {
      if (Closed) return;
      State = AsyncPeer.ConnectionState.Disconnected;
      sLive.Remove(Id);
      foreach (Channel c in Channels) c.State = DataChannelInterface.DataState.kClosed;
      other = mOther;
    }
    if (other != null) other.Close();
  }

  public void Cleanup() {
    Close();
    State = AsyncPeer.ConnectionState.Destroyed;
  }
}

internal static class Stats {
  public static bool Active;
  private static readonly Queue<string> sQueue = new Queue<string>();

  public static void SetActive(bool active) {
    lock (sQueue) {
      Active = active;
      if (!active) sQueue.Clear();
    }
  }

  public static void Add(string json) {
    lock (sQueue) if (Active) sQueue.Enqueue(json);
  }

  public static bool Has() {
    lock (sQueue) return sQueue.Count > 0;
  }

  public static string Dequeue() {
    lock (sQueue) return sQueue.Count == 0 ? null : sQueue.Dequeue();
  }
}

/// <summary>
/// The library's video type and FourCC arithmetic.
/// </summary>
internal static class Engine {
  public static uint CalcBufferSize(VideoType type, int w, int h) {
    switch (type) {
      case VideoType.kI420: case VideoType.kIYUV: case VideoType.kYV12: case VideoType.kNV12: case VideoType.kNV21:
        return (uint)(w * h + 2 * ((w + 1) / 2) * ((h + 1) / 2));
      case VideoType.kRGB24:
        return (uint)(w * h * 3);
      case VideoType.kARGB4444: case VideoType.kRGB565: case VideoType.kARGB1555: case VideoType.kYUY2: case VideoType.kUYVY:
        return (uint)(w * h * 2);
      case VideoType.kABGR: case VideoType.kARGB: case VideoType.kBGRA:
        return (uint)(w * h * 4);
      default:
        return 0;
    }
  }

  public static uint FourCC(string name) {
    return (uint)(name[0] | name[1] << 8 | name[2] << 16 | name[3] << 24);
  }

  public static string FourCCName(uint fourcc) {
    return new string(new[] { (char)(fourcc & 0xFF), (char)(fourcc >> 8 & 0xFF), (char)(fourcc >> 16 & 0xFF), (char)(fourcc >> 24) });
  }

  private static readonly Dictionary<string, string> sAliases = new Dictionary<string, string>() {
    { "IYUV", "I420" }, { "YU12", "I420" }, { "YU16", "I422" }, { "YU24", "I444" }, { "YUYV", "YUY2" }, { "YUVS", "YUY2" },
    { "HDYC", "UYVY" }, { "2VUY", "UYVY" }, { "JPEG", "MJPG" }, { "DMB1", "MJPG" }, { "RGB3", "RAW " }, { "BGR3", "24BG" }
  };

  public static uint Canonical(uint fourcc) {
    string canonical;
    return sAliases.TryGetValue(FourCCName(fourcc), out canonical) ? FourCC(canonical) : fourcc;
  }

  private static readonly string[] sVideoTypeFourCC = {
    null, "I420", "YV12", "24BG", "ABGR", "ARGB", "R444", "RGBP", "RGBO", "YUY2", "YV12", "UYVY", "MJPG", "NV21", "NV12", "BGRA"
  };

  public static int ConvertVideoType(VideoType type) {
    // A type number outside this 16-entry table throws IndexOutOfRangeException in this stub,
    // where WebRTC's ConvertVideoType falls back to FOURCC_ANY for types it does not map.
    string name = sVideoTypeFourCC[(int)type];
    return name == null ? -1 : (int)FourCC(name);
  }

  /// <summary>
  /// A b of zero gives a, and negative inputs give results that may be negative, in this stub,
  /// which checks neither; WebRTC's GreatestCommonDivisor requires a of at least zero and b above
  /// zero and checks this in debug builds.
  /// </summary>
  public static int Gcd(int a, int b) {
    return b == 0 ? a : Gcd(b, a % b);
  }

  public static Exception Unsupported(string member) {
    return new NotSupportedException(member + " needs the native WebRTC engine, which this stand-in does not have.");
  }
}

}
