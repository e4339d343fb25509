/*
 * Event wrapper for data-channel content: it keeps its own handle to the native object and gives
 * the base class a separately upcast handle. Dispose deletes its own handle if owned, then
 * base.Dispose deletes the upcast one.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncPeerEventDataChannelArgs : AsyncPeerEventArgs {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always told it owns the upcast handle, whatever cMemoryOwn says; cMemoryOwn
  /// governs only swigCMemOwnDerived.
  /// </summary>
  internal AsyncPeerEventDataChannelArgs(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AsyncPeerEventDataChannelArgs_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncPeerEventDataChannelArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncPeerEventDataChannelArgs() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          WebRtcSwigPINVOKE.delete_AsyncPeerEventDataChannelArgs(swigCPtr);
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
  public AsyncPeerEventDataChannelArgs(AsyncPeerEventType type, AsyncDataChannelRef content) : this(WebRtcSwigPINVOKE.new_AsyncPeerEventDataChannelArgs((int)type, AsyncDataChannelRef.getCPtr(content)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public override AsyncDataChannelRef GetDataChannel() {
    // Uses the derived handle rather than the base one; the result is always a non-null owning
    // holder.
    AsyncDataChannelRef ret = new AsyncDataChannelRef(WebRtcSwigPINVOKE.AsyncPeerEventDataChannelArgs_GetDataChannel(swigCPtr), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
