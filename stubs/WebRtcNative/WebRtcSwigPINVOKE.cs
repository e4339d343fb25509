// Stand-in for the native WebRTC library's entry points (see NativeEngine.cs). Each entry point
// works on the in-process engine; those whose input only a native pointer could supply throw
// NotSupportedException. The library's own self-tests run on the stand-in (SelfTest.cs).
namespace WebRtcCSharp {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class WebRtcSwigPINVOKE {
  /// <summary>
  /// A native error of the last call on this thread, thrown by the wrapper after the call.
  /// </summary>
  public class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException;

    public static bool Pending {
      get { return pendingException != null; }
    }

    public static void Set(Exception e) {
      // A second Set before Retrieve silently replaces the earlier exception in this stub, unlike
      // SWIG's generated SWIGPendingException, which throws an ApplicationException rather than
      // lose the pending one.
      pendingException = e;
    }

    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  private static T O<T>(HandleRef h) where T : class { return Native.Get<T>(h); }
  // The object behind a plain pointer or behind a Ref pointer.
  private static T X<T>(HandleRef h) where T : class { return Native.Get<T>(h) ?? (Native.Get<Ref>(h)?.Target as T); }
  private static IntPtr New(object o) { return Native.New(o); }
  private static IntPtr NewRef(Native n) { return Native.New(new Ref(n)); }
  private static IntPtr Ptr(Native n) { return n == null ? IntPtr.Zero : n.Ptr; }
  private static void Delete(HandleRef h) { Native.Delete(h); }
  private static Bag B(HandleRef h) { return O<Bag>(h); }
  private static Peer P(HandleRef h) { return X<Peer>(h); }
  private static Channel C(HandleRef h) { return X<Channel>(h); }
  private static Factory F(HandleRef h) { return X<Factory>(h); }
  private static VideoIn V(HandleRef h) { return X<VideoIn>(h); }
  private static Stream S(HandleRef h) { return X<Stream>(h); }
  private static Buf Buf(HandleRef h) { return O<Buf>(h); }
  private static Ev E(HandleRef h) { return O<Ev>(h); }

  /// <summary>
  /// Sets the pending ArgumentNullException where the native side takes a reference.
  /// </summary>
  private static bool Null(object value, string name) {
    if (value == null) SWIGPendingException.Set(new ArgumentNullException(name));
    return value == null;
  }

  private static void Swap(HandleRef self, HandleRef r) {
    Ref a = O<Ref>(self), b = O<Ref>(r);
    if (!Null(b, "r")) { Native t = a.Target; a.Target = b.Target; b.Target = t; }
  }

  private static IntPtr Copy(HandleRef r) {
    return Null(O<Ref>(r), "r") ? IntPtr.Zero : NewRef(O<Ref>(r).Target);
  }

  private static Exception No(string member) { return Engine.Unsupported(member); }
  
  public static void delete_AsyncPeerRef(HandleRef h) { Delete(h); }
  public static IntPtr new_AsyncPeerRef__SWIG_0() { return NewRef(null); }
  public static IntPtr new_AsyncPeerRef__SWIG_1(HandleRef p) { return NewRef(O<Native>(p)); }
  public static IntPtr new_AsyncPeerRef__SWIG_2(HandleRef r) { return Copy(r); }
  public static IntPtr AsyncPeerRef_get(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr AsyncPeerRef___deref__(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr AsyncPeerRef_release(HandleRef self) { return O<Ref>(self).Take(); }
  public static void AsyncPeerRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw No("AsyncPeerRef.swap(pointer)"); }
  public static void AsyncPeerRef_swap__SWIG_1(HandleRef self, HandleRef r) { Swap(self, r); }
  public static void AsyncPeerRef_AddRef(HandleRef self) { X<Native>(self).Count++; }
  public static int AsyncPeerRef_Release(HandleRef self) { return X<Native>(self).Release(); }
  
  public static void delete_AsyncDataChannelRef(HandleRef h) { Delete(h); }
  public static IntPtr new_AsyncDataChannelRef__SWIG_0() { return NewRef(null); }
  public static IntPtr new_AsyncDataChannelRef__SWIG_1(HandleRef p) { return NewRef(O<Native>(p)); }
  public static IntPtr new_AsyncDataChannelRef__SWIG_2(HandleRef r) { return Copy(r); }
  public static IntPtr AsyncDataChannelRef_get(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr AsyncDataChannelRef___deref__(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr AsyncDataChannelRef_release(HandleRef self) { return O<Ref>(self).Take(); }
  public static void AsyncDataChannelRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw No("AsyncDataChannelRef.swap(pointer)"); }
  public static void AsyncDataChannelRef_swap__SWIG_1(HandleRef self, HandleRef r) { Swap(self, r); }
  public static void AsyncDataChannelRef_AddRef(HandleRef self) { X<Native>(self).Count++; }
  public static int AsyncDataChannelRef_Release(HandleRef self) { return X<Native>(self).Release(); }
  
  public static void delete_RTCPeerConnectionFactoryRef(HandleRef h) { Delete(h); }
  public static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_0() { return NewRef(null); }
  public static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_1(HandleRef p) { return NewRef(O<Native>(p)); }
  public static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_2(HandleRef r) { return Copy(r); }
  public static IntPtr RTCPeerConnectionFactoryRef_get(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr RTCPeerConnectionFactoryRef___deref__(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr RTCPeerConnectionFactoryRef_release(HandleRef self) { return O<Ref>(self).Take(); }
  public static void RTCPeerConnectionFactoryRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw No("RTCPeerConnectionFactoryRef.swap(pointer)"); }
  public static void RTCPeerConnectionFactoryRef_swap__SWIG_1(HandleRef self, HandleRef r) { Swap(self, r); }
  public static void RTCPeerConnectionFactoryRef_AddRef(HandleRef self) { X<Native>(self).Count++; }
  public static int RTCPeerConnectionFactoryRef_Release(HandleRef self) { return X<Native>(self).Release(); }
  
  public static void delete_VideoInputRef(HandleRef h) { Delete(h); }
  public static IntPtr new_VideoInputRef__SWIG_0() { return NewRef(null); }
  public static IntPtr new_VideoInputRef__SWIG_1(HandleRef p) { return NewRef(O<Native>(p)); }
  public static IntPtr new_VideoInputRef__SWIG_2(HandleRef r) { return Copy(r); }
  public static IntPtr VideoInputRef_get(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr VideoInputRef___deref__(HandleRef self) { return Ptr(X<Native>(self)); }
  public static IntPtr VideoInputRef_release(HandleRef self) { return O<Ref>(self).Take(); }
  public static void VideoInputRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw No("VideoInputRef.swap(pointer)"); }
  public static void VideoInputRef_swap__SWIG_1(HandleRef self, HandleRef r) { Swap(self, r); }
  public static void VideoInputRef_AddRef(HandleRef self) { X<Native>(self).Count++; }
  public static int VideoInputRef_Release(HandleRef self) { return X<Native>(self).Release(); }
  
  public static void RefCountInterface_AddRef(HandleRef self) { O<Native>(self).Count++; }
  public static int RefCountInterface_Release(HandleRef self) { return O<Native>(self).Release(); }
  public static IntPtr AsyncPeer_SWIGUpcast(IntPtr cPtr) { return cPtr; }
  public static IntPtr AsyncDataChannel_SWIGUpcast(IntPtr cPtr) { return cPtr; }
  public static IntPtr RTCPeerConnectionFactory_SWIGUpcast(IntPtr cPtr) { return cPtr; }
  public static IntPtr VideoInput_SWIGUpcast(IntPtr cPtr) { return cPtr; }
  public static IntPtr DataChannelInterface_SWIGUpcast(IntPtr cPtr) { return cPtr; }
  public static void delete_AsyncPeer(HandleRef h) { Delete(h); }
  public static void delete_AsyncDataChannel(HandleRef h) { Delete(h); }
  public static void delete_RTCPeerConnectionFactory(HandleRef h) { Delete(h); }
  public static void delete_VideoInput(HandleRef h) { Delete(h); }
  public static void delete_AsyncPeerEventArgs(HandleRef h) { Delete(h); }
  public static void delete_AsyncPeerEventStringArgs(HandleRef h) { Delete(h); }
  public static void delete_AsyncPeerEventMediaStreamArgs(HandleRef h) { Delete(h); }
  public static void delete_AsyncPeerEventDataChannelArgs(HandleRef h) { Delete(h); }
  public static void delete_AudioOptions(HandleRef h) { Delete(h); }
  public static void delete_CopyOnWriteBuffer(HandleRef h) { Delete(h); }
  public static void delete_DataBuffer(HandleRef h) { Delete(h); }
  public static void delete_DataChannelInit(HandleRef h) { Delete(h); }
  public static void delete_Message(HandleRef h) { Delete(h); }
  public static void delete_MediaConstraints(HandleRef h) { Delete(h); }
  public static void delete_PollingMediaStreamRef(HandleRef h) { Delete(h); }
  public static void delete_PollingPeerRef(HandleRef h) { Delete(h); }
  public static void delete_StringVector(HandleRef h) { Delete(h); }
  public static void delete_MediaDeviceVector(HandleRef h) { Delete(h); }
  public static void delete_MediaDevice(HandleRef h) { Delete(h); }
  public static void delete_IceServers(HandleRef h) { Delete(h); }
  public static void delete_PeerConnectionInterface_RTCConfiguration(HandleRef h) { Delete(h); }
  public static void delete_PeerConnectionInterface_IceServer(HandleRef h) { Delete(h); }
  
  public static void AsyncPeerRef_Update(HandleRef self) { P(self).Update(); }
  public static void AsyncPeerRef_Flush(HandleRef self) { P(self).Flush(); }
  public static int AsyncPeerRef_GetConnectionState(HandleRef self) { return (int)P(self).State; }
  public static void AsyncPeerRef_CreateOffer(HandleRef self) { P(self).CreateOffer(); }
  public static void AsyncPeerRef_CreateAnswer(HandleRef self) { P(self).CreateAnswer(); }
  public static void AsyncPeerRef_SetLocalDescription(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).SetLocalDescription(msg); }
  public static void AsyncPeerRef_SetRemoteDescription(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).SetRemoteDescription(msg); }
  public static string AsyncPeerRef_GetLocalDescription(HandleRef self) { return P(self).GetLocalDescription(); }
  public static void AsyncPeerRef_AddIceCandidate(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).AddIceCandidate(msg); }
  public static IntPtr AsyncPeerRef_DequeueEvent(HandleRef self) { return P(self).DequeueEvent(); }
  public static void AsyncPeerRef_Close(HandleRef self) { P(self).Close(); }
  public static void AsyncPeerRef_Cleanup(HandleRef self) { P(self).Cleanup(); }
  public static IntPtr AsyncPeerRef_CreateDataChannel(HandleRef self, string label, HandleRef config) { return Null(label, "label") || Null(B(config), "config") ? IntPtr.Zero : NewRef(P(self).CreateDataChannel(label, B(config))); }
  public static void AsyncPeerRef_AddLocalStream__SWIG_0(HandleRef self, HandleRef stream) { if (!Null(S(stream), "stream")) P(self).AddLocalStream(S(stream)); }
  public static void AsyncPeerRef_AddLocalStream__SWIG_1(HandleRef self, HandleRef stream) { throw No("AsyncPeerRef.AddLocalStream(MediaStreamInterface)"); }
  public static void AsyncPeerRef_RemoveLocalStream(HandleRef self, HandleRef stream) { if (!Null(S(stream), "stream")) P(self).RemoveLocalStream(S(stream)); }
  public static void AsyncPeer_Update(HandleRef self) { P(self).Update(); }
  public static void AsyncPeer_Flush(HandleRef self) { P(self).Flush(); }
  public static int AsyncPeer_GetConnectionState(HandleRef self) { return (int)P(self).State; }
  public static void AsyncPeer_CreateOffer(HandleRef self) { P(self).CreateOffer(); }
  public static void AsyncPeer_CreateAnswer(HandleRef self) { P(self).CreateAnswer(); }
  public static void AsyncPeer_SetLocalDescription(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).SetLocalDescription(msg); }
  public static void AsyncPeer_SetRemoteDescription(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).SetRemoteDescription(msg); }
  public static string AsyncPeer_GetLocalDescription(HandleRef self) { return P(self).GetLocalDescription(); }
  public static void AsyncPeer_AddIceCandidate(HandleRef self, string msg) { if (!Null(msg, "msg")) P(self).AddIceCandidate(msg); }
  public static IntPtr AsyncPeer_DequeueEvent(HandleRef self) { return P(self).DequeueEvent(); }
  public static void AsyncPeer_Close(HandleRef self) { P(self).Close(); }
  public static void AsyncPeer_Cleanup(HandleRef self) { P(self).Cleanup(); }
  public static IntPtr AsyncPeer_CreateDataChannel(HandleRef self, string label, HandleRef config) { return Null(label, "label") || Null(B(config), "config") ? IntPtr.Zero : NewRef(P(self).CreateDataChannel(label, B(config))); }
  public static void AsyncPeer_AddLocalStream__SWIG_0(HandleRef self, HandleRef stream) { if (!Null(S(stream), "stream")) P(self).AddLocalStream(S(stream)); }
  public static void AsyncPeer_AddLocalStream__SWIG_1(HandleRef self, HandleRef stream) { throw No("AsyncPeer.AddLocalStream(MediaStreamInterface)"); }
  public static void AsyncPeer_RemoveLocalStream(HandleRef self, HandleRef stream) { if (!Null(S(stream), "stream")) P(self).RemoveLocalStream(S(stream)); }
  
  public static IntPtr new_AsyncPeerEventArgs(int type) { return New(new Ev((AsyncPeerEventType)type)); }
  public static IntPtr new_AsyncPeerEventStringArgs(int type, string content) { return Null(content, "content") ? IntPtr.Zero : New(new Ev((AsyncPeerEventType)type) { Text = content, Content = AsyncPeerEventContentType.String }); }
  public static IntPtr new_AsyncPeerEventMediaStreamArgs(int type, HandleRef content) { return Null(O<Ref>(content), "content") ? IntPtr.Zero : New(new Ev((AsyncPeerEventType)type) { Stream = S(content), Content = AsyncPeerEventContentType.MediaStream }); }
  public static IntPtr new_AsyncPeerEventDataChannelArgs(int type, HandleRef content) { return Null(O<Ref>(content), "content") ? IntPtr.Zero : New(new Ev((AsyncPeerEventType)type) { Channel = C(content), Content = AsyncPeerEventContentType.DataChannel }); }
  public static int AsyncPeerEventArgs_GetEventType(HandleRef self) { return E(self).Type; }
  public static int AsyncPeerEventArgs_GetContentType(HandleRef self) { return (int)E(self).Content; }
  public static IntPtr AsyncPeerEventArgs_GetStream(HandleRef self) { return NewRef(E(self).Stream); }
  public static IntPtr AsyncPeerEventArgs_GetDataChannel(HandleRef self) { return NewRef(E(self).Channel); }
  public static string AsyncPeerEventArgs_GetString(HandleRef self) { return E(self).Text; }
  public static string AsyncPeerEventStringArgs_GetString(HandleRef self) { return E(self).Text; }
  public static IntPtr AsyncPeerEventMediaStreamArgs_GetStream(HandleRef self) { return NewRef(E(self).Stream); }
  public static IntPtr AsyncPeerEventDataChannelArgs_GetDataChannel(HandleRef self) { return NewRef(E(self).Channel); }
  public static IntPtr AsyncPeerEventStringArgs_SWIGSmartPtrUpcast(IntPtr cPtr) { return New(GCHandle.FromIntPtr(cPtr).Target); }
  public static IntPtr AsyncPeerEventMediaStreamArgs_SWIGSmartPtrUpcast(IntPtr cPtr) { return New(GCHandle.FromIntPtr(cPtr).Target); }
  public static IntPtr AsyncPeerEventDataChannelArgs_SWIGSmartPtrUpcast(IntPtr cPtr) { return New(GCHandle.FromIntPtr(cPtr).Target); }
  public static IntPtr AsyncPeerEventStringArgs_Cast(HandleRef bs) { return E(bs)?.Content == AsyncPeerEventContentType.String ? New(E(bs)) : IntPtr.Zero; }
  
  public static void AsyncDataChannelRef_Init(HandleRef self, HandleRef channel) { throw No("AsyncDataChannelRef.Init(DataChannelInterface)"); }
  public static int AsyncDataChannelRef_GetId(HandleRef self) { return C(self).Id; }
  public static string AsyncDataChannelRef_GetLabel(HandleRef self) { return C(self).Label; }
  public static bool AsyncDataChannelRef_IsInitialized(HandleRef self) { return C(self) != null; }
  public static int AsyncDataChannelRef_GetState(HandleRef self) { return (int)C(self).State; }
  public static bool AsyncDataChannelRef_HasMessage(HandleRef self) { lock (C(self).Inbox) return C(self).Inbox.Count > 0; }
  public static bool AsyncDataChannelRef_DequeueMessage__SWIG_0(HandleRef self, HandleRef buffer) { return !Null(O<DataBuf>(buffer), "buffer") && Dequeue(C(self), O<DataBuf>(buffer)); }
  public static void AsyncDataChannelRef_Send(HandleRef self, IntPtr data, uint byteOffset, uint dataByteLen) { C(self).Send(data, byteOffset, dataByteLen); }
  public static void AsyncDataChannel_Init(HandleRef self, HandleRef channel) { throw No("AsyncDataChannel.Init(DataChannelInterface)"); }
  public static int AsyncDataChannel_GetId(HandleRef self) { return C(self).Id; }
  public static string AsyncDataChannel_GetLabel(HandleRef self) { return C(self).Label; }
  public static bool AsyncDataChannel_IsInitialized(HandleRef self) { return C(self) != null; }
  public static int AsyncDataChannel_GetState(HandleRef self) { return (int)C(self).State; }
  public static bool AsyncDataChannel_HasMessage(HandleRef self) { lock (C(self).Inbox) return C(self).Inbox.Count > 0; }
  public static bool AsyncDataChannel_DequeueMessage__SWIG_0(HandleRef self, HandleRef buffer) { return !Null(O<DataBuf>(buffer), "buffer") && Dequeue(C(self), O<DataBuf>(buffer)); }
  public static void AsyncDataChannel_Send(HandleRef self, IntPtr data, uint byteOffset, uint dataByteLen) { C(self).Send(data, byteOffset, dataByteLen); }
  public static IntPtr AsyncDataChannelRef_DequeueMessage__SWIG_1(HandleRef self) { byte[] m = C(self).Dequeue(); return m == null ? IntPtr.Zero : New(new Buf(m)); }
  public static IntPtr AsyncDataChannel_DequeueMessage__SWIG_1(HandleRef self) { byte[] m = C(self).Dequeue(); return m == null ? IntPtr.Zero : New(new Buf(m)); }

  private static bool Dequeue(Channel c, DataBuf buffer) {
    byte[] m = c.Dequeue();
    if (m != null) { buffer.Data = new Buf(m); buffer.Binary = true; }
    return m != null;
  }

  public static IntPtr new_Message() { return New(new Buf(new byte[0])); }
  public static uint Message_GetSize(HandleRef self) { return (uint)Buf(self).Size; }
  public static bool Message_GetData(HandleRef self, HandleRef ptr, uint length) { throw No("Message.GetData(unsigned char*)"); }
  /// <summary>
  /// A state outside 0 to 3 gives an empty string in this stub, unlike WebRTC's DataStateString,
  /// which fails a fatal check on an unknown state.
  /// </summary>
  public static string DataChannelInterface_DataStateString(int state) { return state >= 0 && state <= 3 ? new[] { "connecting", "open", "closing", "closed" }[state] : ""; }
  public static void DataChannelInterface_RegisterObserver(HandleRef self, HandleRef observer) { throw No("DataChannelInterface.RegisterObserver"); }
  public static void DataChannelInterface_UnregisterObserver(HandleRef self) { throw No("DataChannelInterface.UnregisterObserver"); }
  public static string DataChannelInterface_label(HandleRef self) { throw No("DataChannelInterface.label"); }
  public static bool DataChannelInterface_reliable(HandleRef self) { throw No("DataChannelInterface.reliable"); }
  public static bool DataChannelInterface_ordered(HandleRef self) { throw No("DataChannelInterface.ordered"); }
  public static ushort DataChannelInterface_maxRetransmitTime(HandleRef self) { throw No("DataChannelInterface.maxRetransmitTime"); }
  public static ushort DataChannelInterface_maxRetransmits(HandleRef self) { throw No("DataChannelInterface.maxRetransmits"); }
  public static IntPtr DataChannelInterface_maxRetransmitsOpt(HandleRef self) { throw No("DataChannelInterface.maxRetransmitsOpt"); }
  public static IntPtr DataChannelInterface_maxPacketLifeTime(HandleRef self) { throw No("DataChannelInterface.maxPacketLifeTime"); }
  public static string DataChannelInterface_protocol(HandleRef self) { throw No("DataChannelInterface.protocol"); }
  public static bool DataChannelInterface_negotiated(HandleRef self) { throw No("DataChannelInterface.negotiated"); }
  public static int DataChannelInterface_id(HandleRef self) { throw No("DataChannelInterface.id"); }
  public static IntPtr DataChannelInterface_priority(HandleRef self) { throw No("DataChannelInterface.priority"); }
  public static int DataChannelInterface_state(HandleRef self) { throw No("DataChannelInterface.state"); }
  public static IntPtr DataChannelInterface_error(HandleRef self) { throw No("DataChannelInterface.error"); }
  public static uint DataChannelInterface_messages_sent(HandleRef self) { throw No("DataChannelInterface.messages_sent"); }
  public static ulong DataChannelInterface_bytes_sent(HandleRef self) { throw No("DataChannelInterface.bytes_sent"); }
  public static uint DataChannelInterface_messages_received(HandleRef self) { throw No("DataChannelInterface.messages_received"); }
  public static ulong DataChannelInterface_bytes_received(HandleRef self) { throw No("DataChannelInterface.bytes_received"); }
  public static ulong DataChannelInterface_buffered_amount(HandleRef self) { throw No("DataChannelInterface.buffered_amount"); }
  public static void DataChannelInterface_Close(HandleRef self) { throw No("DataChannelInterface.Close"); }
  public static bool DataChannelInterface_Send(HandleRef self, HandleRef buffer) { throw No("DataChannelInterface.Send"); }
  public static void DataChannelObserver_OnStateChange(HandleRef self) { throw No("DataChannelObserver.OnStateChange"); }
  public static void DataChannelObserver_OnMessage(HandleRef self, HandleRef buffer) { throw No("DataChannelObserver.OnMessage"); }
  public static void DataChannelObserver_OnBufferedAmountChange(HandleRef self, ulong sent_data_size) { throw No("DataChannelObserver.OnBufferedAmountChange"); }
  
  public static IntPtr new_CopyOnWriteBuffer__SWIG_0() { return New(new Buf(new byte[0])); }
  public static IntPtr new_CopyOnWriteBuffer__SWIG_1(HandleRef buf) { return Null(Buf(buf), "buf") ? IntPtr.Zero : New(new Buf(Buf(buf).Data())); }
  public static IntPtr new_CopyOnWriteBuffer__SWIG_3(string s) { return Null(s, "s") ? IntPtr.Zero : New(new Buf(System.Text.Encoding.UTF8.GetBytes(s))); }
  public static IntPtr new_CopyOnWriteBuffer__SWIG_4(uint size) { return New(new Buf(new byte[size])); }
  public static IntPtr new_CopyOnWriteBuffer__SWIG_5(uint size, uint capacity) { var b = new Buf(new byte[size]); b.Reserve((int)capacity); return New(b); }
  public static uint CopyOnWriteBuffer_size(HandleRef self) { return (uint)Buf(self).Size; }
  public static uint CopyOnWriteBuffer_capacity(HandleRef self) { return (uint)Buf(self).Bytes.Length; }
  public static void CopyOnWriteBuffer_SetData(HandleRef self, HandleRef buf) { if (!Null(Buf(buf), "buf")) { byte[] d = Buf(buf).Data(); Buf(self).Size = 0; Buf(self).Append(d, 0, d.Length); } }
  public static void CopyOnWriteBuffer_AppendData(HandleRef self, HandleRef buf) { if (!Null(Buf(buf), "buf")) Buf(self).Append(Buf(buf).Data(), 0, Buf(buf).Size); }
  public static void CopyOnWriteBuffer_SetSize(HandleRef self, uint size) { Buf(self).Reserve((int)size); Buf(self).Size = (int)size; }
  public static void CopyOnWriteBuffer_EnsureCapacity(HandleRef self, uint capacity) { Buf(self).Reserve((int)capacity); }
  public static void CopyOnWriteBuffer_Clear(HandleRef self) { Buf(self).Size = 0; }
  public static IntPtr CopyOnWriteBuffer_Slice(HandleRef self, uint offset, uint length) { return New(new Buf(Buf(self).Data().AsSpan((int)offset, (int)length).ToArray())); }
  public static IntPtr new_DataBuffer__SWIG_0(HandleRef data, bool binary) { return Null(Buf(data), "data") ? IntPtr.Zero : New(new DataBuf() { Data = new Buf(Buf(data).Data()), Binary = binary }); }
  public static IntPtr new_DataBuffer__SWIG_1(string text) { return Null(text, "text") ? IntPtr.Zero : New(new DataBuf() { Data = new Buf(System.Text.Encoding.UTF8.GetBytes(text)) }); }
  public static uint DataBuffer_size(HandleRef self) { return (uint)O<DataBuf>(self).Data.Size; }
  public static void DataBuffer_data_set(HandleRef self, HandleRef value) { O<DataBuf>(self).Data = new Buf(Buf(value).Data()); }
  public static IntPtr DataBuffer_data_get(HandleRef self) { return Ptr(O<DataBuf>(self).Data); }
  public static void DataBuffer_binary_set(HandleRef self, bool value) { O<DataBuf>(self).Binary = value; }
  public static bool DataBuffer_binary_get(HandleRef self) { return O<DataBuf>(self).Binary; }
  
  public static IntPtr new_AudioOptions() { return New(new Bag()); }
  public static void AudioOptions_echo_cancellation_set_set(HandleRef self, bool value) { B(self)["echo_cancellation_set"] = value; }
  public static bool AudioOptions_echo_cancellation_set_get(HandleRef self) { return B(self).G("echo_cancellation_set", false); }
  public static void AudioOptions_echo_cancellation_set(HandleRef self, bool value) { B(self)["echo_cancellation"] = value; }
  public static bool AudioOptions_echo_cancellation_get(HandleRef self) { return B(self).G("echo_cancellation", false); }
  public static void AudioOptions_noise_suppression_set_set(HandleRef self, bool value) { B(self)["noise_suppression_set"] = value; }
  public static bool AudioOptions_noise_suppression_set_get(HandleRef self) { return B(self).G("noise_suppression_set", false); }
  public static void AudioOptions_noise_suppression_set(HandleRef self, bool value) { B(self)["noise_suppression"] = value; }
  public static bool AudioOptions_noise_suppression_get(HandleRef self) { return B(self).G("noise_suppression", false); }
  public static void AudioOptions_auto_gain_control_set_set(HandleRef self, bool value) { B(self)["auto_gain_control_set"] = value; }
  public static bool AudioOptions_auto_gain_control_set_get(HandleRef self) { return B(self).G("auto_gain_control_set", false); }
  public static void AudioOptions_auto_gain_control_set(HandleRef self, bool value) { B(self)["auto_gain_control"] = value; }
  public static bool AudioOptions_auto_gain_control_get(HandleRef self) { return B(self).G("auto_gain_control", false); }
  public static void AudioOptions_extended_filter_aec_set(HandleRef self, bool value) { B(self)["extended_filter_aec"] = value; }
  public static bool AudioOptions_extended_filter_aec_get(HandleRef self) { return B(self).G("extended_filter_aec", false); }
  public static void AudioOptions_delay_agnostic_aec_set(HandleRef self, bool value) { B(self)["delay_agnostic_aec"] = value; }
  public static bool AudioOptions_delay_agnostic_aec_get(HandleRef self) { return B(self).G("delay_agnostic_aec", false); }
  public static void AudioOptions_rawAudioAccess_set(HandleRef self, bool value) { B(self)["rawAudioAccess"] = value; }
  public static bool AudioOptions_rawAudioAccess_get(HandleRef self) { return B(self).G("rawAudioAccess", false); }
  public static IntPtr new_DataChannelInit() { return New(new Bag()); }
  public static void DataChannelInit_reliable_set(HandleRef self, bool value) { B(self)["reliable"] = value; }
  public static bool DataChannelInit_reliable_get(HandleRef self) { return B(self).G("reliable", false); }
  public static void DataChannelInit_ordered_set(HandleRef self, bool value) { B(self)["ordered"] = value; }
  public static bool DataChannelInit_ordered_get(HandleRef self) { return B(self).G("ordered", true); }
  public static void DataChannelInit_negotiated_set(HandleRef self, bool value) { B(self)["negotiated"] = value; }
  public static bool DataChannelInit_negotiated_get(HandleRef self) { return B(self).G("negotiated", false); }
  public static void DataChannelInit_id_set(HandleRef self, int value) { B(self)["id"] = value; }
  public static int DataChannelInit_id_get(HandleRef self) { return B(self).G("id", -1); }
  public static void DataChannelInit_protocol_set(HandleRef self, string value) { if (!Null(value, "value")) B(self)["protocol"] = value; }
  public static string DataChannelInit_protocol_get(HandleRef self) { return B(self).G("protocol", ""); }
  public static void DataChannelInit_maxRetransmitTime_set(HandleRef self, HandleRef value) { if (!Null(O<StrongBox<object>>(value), "value")) B(self)["maxRetransmitTime"] = O<StrongBox<object>>(value).Value; }
  public static IntPtr DataChannelInit_maxRetransmitTime_get(HandleRef self) { return New(new StrongBox<object>(B(self)["maxRetransmitTime"])); }
  public static void DataChannelInit_maxRetransmits_set(HandleRef self, HandleRef value) { if (!Null(O<StrongBox<object>>(value), "value")) B(self)["maxRetransmits"] = O<StrongBox<object>>(value).Value; }
  public static IntPtr DataChannelInit_maxRetransmits_get(HandleRef self) { return New(new StrongBox<object>(B(self)["maxRetransmits"])); }
  public static void DataChannelInit_priority_set(HandleRef self, HandleRef value) { if (!Null(O<StrongBox<object>>(value), "value")) B(self)["priority"] = O<StrongBox<object>>(value).Value; }
  public static IntPtr DataChannelInit_priority_get(HandleRef self) { return New(new StrongBox<object>(B(self)["priority"])); }
  public static IntPtr new_MediaConstraints() { return New(new Bag()); }
  public static void MediaConstraints_audio_set(HandleRef self, bool value) { B(self)["audio"] = value; }
  public static bool MediaConstraints_audio_get(HandleRef self) { return B(self).G("audio", false); }
  public static void MediaConstraints_video_set(HandleRef self, bool value) { B(self)["video"] = value; }
  public static bool MediaConstraints_video_get(HandleRef self) { return B(self).G("video", false); }
  public static void MediaConstraints_videoDeviceName_set(HandleRef self, string value) { if (!Null(value, "value")) B(self)["videoDeviceName"] = value; }
  public static string MediaConstraints_videoDeviceName_get(HandleRef self) { return B(self).G("videoDeviceName", ""); }
  public static void MediaConstraints_minWidth_set(HandleRef self, int value) { B(self)["minWidth"] = value; }
  public static int MediaConstraints_minWidth_get(HandleRef self) { return B(self).G("minWidth", -1); }
  public static void MediaConstraints_maxWidth_set(HandleRef self, int value) { B(self)["maxWidth"] = value; }
  public static int MediaConstraints_maxWidth_get(HandleRef self) { return B(self).G("maxWidth", -1); }
  public static void MediaConstraints_idealWidth_set(HandleRef self, int value) { B(self)["idealWidth"] = value; }
  public static int MediaConstraints_idealWidth_get(HandleRef self) { return B(self).G("idealWidth", -1); }
  public static void MediaConstraints_minHeight_set(HandleRef self, int value) { B(self)["minHeight"] = value; }
  public static int MediaConstraints_minHeight_get(HandleRef self) { return B(self).G("minHeight", -1); }
  public static void MediaConstraints_maxHeight_set(HandleRef self, int value) { B(self)["maxHeight"] = value; }
  public static int MediaConstraints_maxHeight_get(HandleRef self) { return B(self).G("maxHeight", -1); }
  public static void MediaConstraints_idealHeight_set(HandleRef self, int value) { B(self)["idealHeight"] = value; }
  public static int MediaConstraints_idealHeight_get(HandleRef self) { return B(self).G("idealHeight", -1); }
  public static IntPtr new_PeerConnectionInterface_IceServer() { return New(new Bag()); }
  public static void PeerConnectionInterface_IceServer_uri_set(HandleRef self, string value) { if (!Null(value, "value")) B(self)["uri"] = value; }
  public static string PeerConnectionInterface_IceServer_uri_get(HandleRef self) { return B(self).G("uri", ""); }
  public static void PeerConnectionInterface_IceServer_username_set(HandleRef self, string value) { if (!Null(value, "value")) B(self)["username"] = value; }
  public static string PeerConnectionInterface_IceServer_username_get(HandleRef self) { return B(self).G("username", ""); }
  public static void PeerConnectionInterface_IceServer_password_set(HandleRef self, string value) { if (!Null(value, "value")) B(self)["password"] = value; }
  public static string PeerConnectionInterface_IceServer_password_get(HandleRef self) { return B(self).G("password", ""); }
  public static IntPtr new_PeerConnectionInterface_RTCConfiguration() { return New(new Bag() { ["servers"] = new Vec() }); }
  public static IntPtr PeerConnectionInterface_RTCConfiguration_servers_get(HandleRef self) { return Ptr(B(self).G<Vec>("servers")); }
  public static void IceServers_Add(HandleRef self, HandleRef x) { if (!Null(B(x), "x")) O<Vec>(self).Items.Add(B(x).Copy()); }
  public static int StringVector_size(HandleRef self) { return O<Vec>(self).Items.Count; }
  public static string StringVector_getitem(HandleRef self, int index) { return (string)Item(self, index); }
  public static int MediaDeviceVector_size(HandleRef self) { return O<Vec>(self).Items.Count; }
  public static IntPtr MediaDeviceVector_getitem(HandleRef self, int index) { return Ptr((Native)Item(self, index)); }
  public static string MediaDevice_id_get(HandleRef self) { return B(self).G<string>("id"); }

  private static object Item(HandleRef self, int index) {
    Vec v = O<Vec>(self);
    if (index >= 0 && index < v.Items.Count) return v.Items[index];
    SWIGPendingException.Set(new ArgumentOutOfRangeException("index"));
    return null;
  }

  
  public static bool PollingMediaStreamRef_HasFrame(HandleRef self) { return S(self).HasFrame(); }
  public static int PollingMediaStreamRef_GetFrameWidth(HandleRef self) { return S(self).Width; }
  public static int PollingMediaStreamRef_GetFrameHeight(HandleRef self) { return S(self).Height; }
  public static bool PollingMediaStreamRef_GetFrame(HandleRef self, IntPtr data, int length) { return !Null(data == IntPtr.Zero ? null : "", "dataPtr") && S(self).GetFrame(data, length); }
  public static bool PollingMediaStreamRef_HasAudioFrame(HandleRef self) { return S(self).HasAudioFrame(); }
  public static int PollingMediaStreamRef_GetAudioSampleRate(HandleRef self) { return Tone.SampleRate; }
  public static int PollingMediaStreamRef_GetAudioFrameLength(HandleRef self) { return 2 * Tone.Samples; }
  public static bool PollingMediaStreamRef_GetAudioFrame(HandleRef self, IntPtr data, int length) { return !Null(data == IntPtr.Zero ? null : "", "dataPtr") && S(self).GetAudioFrame(data, length); }
  
  public static IntPtr RTCPeerConnectionFactory_Create() { return NewRef(new Factory()); }
  public static IntPtr RTCPeerConnectionFactoryRef_Create(HandleRef self) { return NewRef(new Factory()); }
  public static void RTCPeerConnectionFactory_ForceDummyAudio(bool doDummyAudio) { Factory.DummyAudio = doDummyAudio; }
  public static void RTCPeerConnectionFactoryRef_ForceDummyAudio(HandleRef self, bool doDummyAudio) { Factory.DummyAudio = doDummyAudio; }
  public static string RTCPeerConnectionFactory_GetDebugDeviceInfo() { return Factory.DebugInfo(); }
  public static string RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(HandleRef self) { return Factory.DebugInfo(); }
  public static bool RTCPeerConnectionFactory_InitAndroidContext(IntPtr context) { return false; }
  public static bool RTCPeerConnectionFactoryRef_InitAndroidContext(HandleRef self, IntPtr context) { return false; }
  public static void RTCPeerConnectionFactoryRef_AddVideoCaptureFactory(HandleRef self, HandleRef factory) { throw No("RTCPeerConnectionFactory.AddVideoCaptureFactory"); }
  public static bool RTCPeerConnectionFactoryRef_IsInitialized(HandleRef self) { return F(self).Initialized; }
  public static bool RTCPeerConnectionFactoryRef_Initialize(HandleRef self) { return F(self).Initialized = true; }
  public static void RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(HandleRef self, bool value) { F(self).Mute = value; F(self).MuteSet = true; }
  public static bool RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(HandleRef self) { return F(self).Mute; }
  public static bool RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(HandleRef self) { return F(self).MuteSet; }
  public static IntPtr RTCPeerConnectionFactoryRef_CreatePollingPeer(HandleRef self, HandleRef configuration) { return Null(B(configuration), "configuration") ? IntPtr.Zero : NewRef(new Peer()); }
  public static IntPtr RTCPeerConnectionFactoryRef_CreateAsyncPeer(HandleRef self, HandleRef configuration) { return Null(B(configuration), "configuration") ? IntPtr.Zero : NewRef(new Peer()); }
  public static IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(HandleRef self, HandleRef constraints) { return Null(B(constraints), "constraints") ? IntPtr.Zero : NewRef(F(self).CreateStream(B(constraints))); }
  public static IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) { return Null(B(constraints), "constraints") || Null(B(options), "options") ? IntPtr.Zero : NewRef(F(self).CreateStream(B(constraints))); }
  public static void RTCPeerConnectionFactoryRef_EnableDebugVideo(HandleRef self, bool state) { F(self).DebugVideo = state; }
  public static IntPtr RTCPeerConnectionFactoryRef_GetVideoDevices(HandleRef self) { var v = new Vec(); lock (F(self).Input.Devices) v.Items.AddRange(F(self).Input.Devices.Keys); return New(v); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetVideoInput(HandleRef self) { return NewRef(F(self).Input); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetThreads(HandleRef self) { return Ptr(F(self).Threads); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetSignalingThread(HandleRef self) { return Ptr(F(self).SignalingThread); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetAudioDeviceModule(HandleRef self) { return Ptr(F(self).AudioModule); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetAudioInputDevices(HandleRef self) { return New(F(self).AudioDevices(Factory.AudioIn)); }
  public static IntPtr RTCPeerConnectionFactoryRef_GetAudioOutputDevices(HandleRef self) { return New(F(self).AudioDevices(Factory.AudioOut)); }
  public static bool RTCPeerConnectionFactoryRef_SelectAudioInputDevice(HandleRef self, string id) { return !Null(id, "id") && Factory.Select(F(self).AudioDevices(Factory.AudioIn), id); }
  public static bool RTCPeerConnectionFactoryRef_SelectAudioOutputDevice(HandleRef self, string id) { return !Null(id, "id") && Factory.Select(F(self).AudioDevices(Factory.AudioOut), id); }
  public static void RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_set(HandleRef self, bool value) { F(self).MaintainResolution = value; }
  public static bool RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_get(HandleRef self) { return F(self).MaintainResolution; }
  public static void RTCPeerConnectionFactory_AddVideoCaptureFactory(HandleRef self, HandleRef factory) { throw No("RTCPeerConnectionFactory.AddVideoCaptureFactory"); }
  public static bool RTCPeerConnectionFactory_IsInitialized(HandleRef self) { return F(self).Initialized; }
  public static bool RTCPeerConnectionFactory_Initialize(HandleRef self) { return F(self).Initialized = true; }
  public static void RTCPeerConnectionFactory_SetGlobalSpeakerMute(HandleRef self, bool value) { F(self).Mute = value; F(self).MuteSet = true; }
  public static bool RTCPeerConnectionFactory_GetGlobalSpeakerMute(HandleRef self) { return F(self).Mute; }
  public static bool RTCPeerConnectionFactory_HasGlobalSpeakerMute(HandleRef self) { return F(self).MuteSet; }
  public static IntPtr RTCPeerConnectionFactory_CreatePollingPeer(HandleRef self, HandleRef configuration) { return Null(B(configuration), "configuration") ? IntPtr.Zero : NewRef(new Peer()); }
  public static IntPtr RTCPeerConnectionFactory_CreateAsyncPeer(HandleRef self, HandleRef configuration) { return Null(B(configuration), "configuration") ? IntPtr.Zero : NewRef(new Peer()); }
  public static IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(HandleRef self, HandleRef constraints) { return Null(B(constraints), "constraints") ? IntPtr.Zero : NewRef(F(self).CreateStream(B(constraints))); }
  public static IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) { return Null(B(constraints), "constraints") || Null(B(options), "options") ? IntPtr.Zero : NewRef(F(self).CreateStream(B(constraints))); }
  public static void RTCPeerConnectionFactory_EnableDebugVideo(HandleRef self, bool state) { F(self).DebugVideo = state; }
  public static IntPtr RTCPeerConnectionFactory_GetVideoDevices(HandleRef self) { var v = new Vec(); lock (F(self).Input.Devices) v.Items.AddRange(F(self).Input.Devices.Keys); return New(v); }
  public static IntPtr RTCPeerConnectionFactory_GetVideoInput(HandleRef self) { return NewRef(F(self).Input); }
  public static IntPtr RTCPeerConnectionFactory_GetThreads(HandleRef self) { return Ptr(F(self).Threads); }
  public static IntPtr RTCPeerConnectionFactory_GetSignalingThread(HandleRef self) { return Ptr(F(self).SignalingThread); }
  public static IntPtr RTCPeerConnectionFactory_GetAudioDeviceModule(HandleRef self) { return Ptr(F(self).AudioModule); }
  public static IntPtr RTCPeerConnectionFactory_GetAudioInputDevices(HandleRef self) { return New(F(self).AudioDevices(Factory.AudioIn)); }
  public static IntPtr RTCPeerConnectionFactory_GetAudioOutputDevices(HandleRef self) { return New(F(self).AudioDevices(Factory.AudioOut)); }
  public static bool RTCPeerConnectionFactory_SelectAudioInputDevice(HandleRef self, string id) { return !Null(id, "id") && Factory.Select(F(self).AudioDevices(Factory.AudioIn), id); }
  public static bool RTCPeerConnectionFactory_SelectAudioOutputDevice(HandleRef self, string id) { return !Null(id, "id") && Factory.Select(F(self).AudioDevices(Factory.AudioOut), id); }
  public static void RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_set(HandleRef self, bool value) { F(self).MaintainResolution = value; }
  public static bool RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_get(HandleRef self) { return F(self).MaintainResolution; }
  
  public static void VideoInputRef_AddDevice(HandleRef self, string name, int width, int height, int fps) { if (!Null(name, "name")) V(self).Add(name); }
  public static bool VideoInputRef_UpdateFrame(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) { return !Null(name, "name") && V(self).Update(name, data, length, width, height, type, rotation, firstRowIsBottom); }
  public static bool VideoInputRef_UpdateFrame2(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) { return !Null(name, "name") && V(self).Update(name, data, length, width, height, type, rotation, firstRowIsBottom); }
  public static void VideoInputRef_RemoveDevice(HandleRef self, string name) { if (!Null(name, "name")) V(self).Remove(name); }
  public static void VideoInput_AddDevice(HandleRef self, string name, int width, int height, int fps) { if (!Null(name, "name")) V(self).Add(name); }
  public static bool VideoInput_UpdateFrame(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) { return !Null(name, "name") && V(self).Update(name, data, length, width, height, type, rotation, firstRowIsBottom); }
  public static bool VideoInput_UpdateFrame2(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) { return !Null(name, "name") && V(self).Update(name, data, length, width, height, type, rotation, firstRowIsBottom); }
  public static void VideoInput_RemoveDevice(HandleRef self, string name) { if (!Null(name, "name")) V(self).Remove(name); }
  
  public static bool WebRtcWrap_IsSessionDescriptionJson(string json) { return !Null(json, "json") && Peer.IsDescription(json); }
  public static bool WebRtcWrap_IsIceCandidateJson(string json) { return !Null(json, "json") && Peer.CandidatePeer(json) >= 0; }
  public static void GlobalStats_SetActive(bool active) { Stats.SetActive(active); }
  public static bool GlobalStats_HasStats() { return Stats.Has(); }
  public static string GlobalStats_Dequeue() { return Stats.Dequeue(); }
  public static void IosHelper_InitAudioLayer() { Factory.AudioLayer = true; }
  public static double sin(double x) { return Math.Sin(x); }
  public static double kPerfectPSNR_get() { return 48.0; }
  public static uint CalcBufferSize(int type, int width, int height) { return Engine.CalcBufferSize((VideoType)type, width, height); }
  public static int VIDEO_INPUT_API_get() { return 1; }
  public static int ConvertVideoType(int video_type) { return Engine.ConvertVideoType((VideoType)video_type); }
  public static uint FOURCC_ANY_get() { return 0xFFFFFFFF; }
  public static uint CanonicalFourCC(uint fourcc) { return Engine.Canonical(fourcc); }
  public static string GetFourccName(uint fourcc) { return Engine.FourCCName(fourcc); }
  public static int GreatestCommonDivisor(int a, int b) { return Engine.Gcd(a, b); }
  /// <summary>
  /// With a and b both zero, Gcd returns 0 and this divides by zero in this stub, which checks
  /// neither argument; WebRTC's LeastCommonMultiple requires both to be above zero and checks this
  /// in debug builds.
  /// </summary>
  public static int LeastCommonMultiple(int a, int b) { return a / Engine.Gcd(a, b) * b; }
  public static int ExtractBuffer__SWIG_0(HandleRef input_frame, uint size, HandleRef buffer) { throw No("ExtractBuffer"); }
  public static int ExtractBuffer__SWIG_1(HandleRef input_frame, uint size, HandleRef buffer) { throw No("ExtractBuffer"); }
  public static int ConvertFromI420(HandleRef src_frame, int dst_video_type, int dst_sample_size, HandleRef dst_frame) { throw No("ConvertFromI420"); }
  public static IntPtr ScaleVideoFrameBuffer(HandleRef source, int dst_width, int dst_height) { throw No("ScaleVideoFrameBuffer"); }
  public static double I420SSE(HandleRef ref_buffer, HandleRef test_buffer) { throw No("I420SSE"); }
  public static double I420PSNR__SWIG_0(HandleRef ref_frame, HandleRef test_frame) { throw No("I420PSNR"); }
  public static double I420PSNR__SWIG_1(HandleRef ref_buffer, HandleRef test_buffer) { throw No("I420PSNR"); }
  public static double I420SSIM__SWIG_0(HandleRef ref_frame, HandleRef test_frame) { throw No("I420SSIM"); }
  public static double I420SSIM__SWIG_1(HandleRef ref_buffer, HandleRef test_buffer) { throw No("I420SSIM"); }
  public static void NV12Scale(HandleRef tmp_buffer, HandleRef src_y, int src_stride_y, HandleRef src_uv, int src_stride_uv, int src_width, int src_height, HandleRef dst_y, int dst_stride_y, HandleRef dst_uv, int dst_stride_uv, int dst_width, int dst_height) { throw No("NV12Scale"); }
  public static int WrapTestConnection_PollingDataChannelTest() { return SelfTest.PollingDataChannel(); }
  public static int WrapTestConnection_PollingVideoTest() { return SelfTest.PollingVideo(); }
  public static int WrapTestConnection_VideoStatsTest() { return SelfTest.VideoStats(); }
  public static int WrapTestConnection_GenericVideoCapturerTest() { return SelfTest.GenericVideoCapturer(); }
  public static int WrapTestConnection_AudioSelectionTest() { return SelfTest.AudioSelection(); }
}

}
