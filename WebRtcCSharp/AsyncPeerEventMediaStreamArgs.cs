/*
 * Event wrapper for media-stream content: it keeps its own handle to the native object and gives
 * the base class a separately upcast handle. Dispose deletes its own handle if owned, then
 * base.Dispose deletes the upcast one.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncPeerEventMediaStreamArgs : AsyncPeerEventArgs {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always told it owns the upcast handle, whatever cMemoryOwn says; cMemoryOwn
  /// governs only swigCMemOwnDerived.
  /// </summary>
  internal AsyncPeerEventMediaStreamArgs(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AsyncPeerEventMediaStreamArgs_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncPeerEventMediaStreamArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncPeerEventMediaStreamArgs() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          WebRtcSwigPINVOKE.delete_AsyncPeerEventMediaStreamArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// A null content holder is sent as a zero handle; the new event is owned by this wrapper.
  /// </summary>
  public AsyncPeerEventMediaStreamArgs(AsyncPeerEventType type, PollingMediaStreamRef content) : this(WebRtcSwigPINVOKE.new_AsyncPeerEventMediaStreamArgs((int)type, PollingMediaStreamRef.getCPtr(content)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public override PollingMediaStreamRef GetStream() {
    // Uses the derived handle rather than the base one; the result is always a non-null owning
    // holder.
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.AsyncPeerEventMediaStreamArgs_GetStream(swigCPtr), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
