/*
 * Wraps a native peer connection that managed code drives by polling: Update and Flush are
 * forwarded as is, and results come back through DequeueEvent rather than callbacks. Offer and
 * answer creation, description and ICE candidate strings, streams and data channels all go to
 * native entry points through the stored handle. Every method that takes a parameter checks for a
 * pending native exception and rethrows it; the parameterless ones do not.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncPeer : WebRtcCSharp.RefCountInterface {
  /// <summary>
  /// Numbered from Invalid = 0 upward, so Connected is 3 and Destroyed is 7; GetConnectionState
  /// casts the native int unchecked, so an unknown number shows up as an unnamed enum value.
  /// </summary>
  public enum ConnectionState {
    Invalid = 0,
    Initialized,
    Connecting,
    Connected,
    Disconnecting,
    Disconnected,
    Destroying,
    Destroyed
  }

  private HandleRef swigCPtr;

  internal AsyncPeer(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AsyncPeer_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncPeer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncPeer() {
    Dispose();
  }

  /// <summary>
  /// As in the other wrappers, clearing the inherited swigCMemOwn before base.Dispose stops
  /// RefCountInterface from throwing.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AsyncPeer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void Update() {
    WebRtcSwigPINVOKE.AsyncPeer_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.AsyncPeer_Flush(swigCPtr);
  }

  public AsyncPeer.ConnectionState GetConnectionState() {
    AsyncPeer.ConnectionState ret = (AsyncPeer.ConnectionState)WebRtcSwigPINVOKE.AsyncPeer_GetConnectionState(swigCPtr);
    return ret;
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.AsyncPeer_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.AsyncPeer_CreateAnswer(swigCPtr);
  }

  public void SetLocalDescription(string msg) {
    WebRtcSwigPINVOKE.AsyncPeer_SetLocalDescription(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRemoteDescription(string msg) {
    WebRtcSwigPINVOKE.AsyncPeer_SetRemoteDescription(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetLocalDescription() {
    string ret = WebRtcSwigPINVOKE.AsyncPeer_GetLocalDescription(swigCPtr);
    return ret;
  }

  public void AddIceCandidate(string msg) {
    WebRtcSwigPINVOKE.AsyncPeer_AddIceCandidate(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public AsyncPeerEventArgs DequeueEvent() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeer_DequeueEvent(swigCPtr);
    // A zero pointer gives null. Otherwise the wrapper is always the base AsyncPeerEventArgs type
    // and owns the native event; AsyncPeerEventStringArgs.Cast can turn it into the string form.
    AsyncPeerEventArgs ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeerEventArgs(cPtr, true);
    return ret;
  }

  public void Close() {
    WebRtcSwigPINVOKE.AsyncPeer_Close(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.AsyncPeer_Cleanup(swigCPtr);
  }

  public AsyncDataChannelRef CreateDataChannel(string label, DataChannelInit config) {
    // The returned holder owns its native object and is never null on the managed side; it is
    // constructed before the pending-exception check runs.
    AsyncDataChannelRef ret = new AsyncDataChannelRef(WebRtcSwigPINVOKE.AsyncPeer_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddLocalStream(PollingMediaStreamRef stream) {
    // A null stream holder is sent as a zero handle via getCPtr.
    WebRtcSwigPINVOKE.AsyncPeer_AddLocalStream__SWIG_0(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddLocalStream(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t stream) {
    WebRtcSwigPINVOKE.AsyncPeer_AddLocalStream__SWIG_1(swigCPtr, SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.AsyncPeer_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
