/*
 * Event wrapper for string content: it keeps its own handle to the native object and gives the
 * base class a separately upcast handle. Dispose deletes its own handle if owned, then
 * base.Dispose deletes the upcast one.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncPeerEventStringArgs : AsyncPeerEventArgs {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast handle; cMemoryOwn governs only swigCMemOwnDerived.
  /// </summary>
  internal AsyncPeerEventStringArgs(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AsyncPeerEventStringArgs_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncPeerEventStringArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncPeerEventStringArgs() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          WebRtcSwigPINVOKE.delete_AsyncPeerEventStringArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public AsyncPeerEventStringArgs(AsyncPeerEventType type, string content) : this(WebRtcSwigPINVOKE.new_AsyncPeerEventStringArgs((int)type, content), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string GetString() {
    // Uses the derived handle rather than the base one.
    string ret = WebRtcSwigPINVOKE.AsyncPeerEventStringArgs_GetString(swigCPtr);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null bs is sent as a zero handle. A zero result gives null; otherwise the new wrapper owns
  /// its handle and its base owns a further upcast one, so disposing it deletes both without
  /// touching bs.
  /// </summary>
  public static AsyncPeerEventStringArgs Cast(AsyncPeerEventArgs bs) {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeerEventStringArgs_Cast(AsyncPeerEventArgs.getCPtr(bs));
    AsyncPeerEventStringArgs ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeerEventStringArgs(cPtr, true);
    return ret;
  }

}

}
