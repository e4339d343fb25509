/*
 * Wraps an event taken from a peer, carrying an event type, a content type and, depending on the
 * subclass, a stream, a data channel or a string. The getters are virtual so each subclass can
 * route its own getter to its own native entry point. Ownership is tracked in a private flag
 * separate from each subclass's flag, so each layer releases its own handle.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncPeerEventArgs : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Private, so a subclass cannot clear it; every subclass shown passes true for the base and
  /// tracks its own handle separately.
  /// </summary>
  private bool swigCMemOwnBase;

  internal AsyncPeerEventArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncPeerEventArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncPeerEventArgs() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          WebRtcSwigPINVOKE.delete_AsyncPeerEventArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum is passed as its int value, and the new native object is owned by this wrapper.
  /// </summary>
  public AsyncPeerEventArgs(AsyncPeerEventType type) : this(WebRtcSwigPINVOKE.new_AsyncPeerEventArgs((int)type), true) {
  }

  public AsyncPeerEventType GetEventType() {
    AsyncPeerEventType ret = (AsyncPeerEventType)WebRtcSwigPINVOKE.AsyncPeerEventArgs_GetEventType(swigCPtr);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public AsyncPeerEventContentType GetContentType() {
    AsyncPeerEventContentType ret = (AsyncPeerEventContentType)WebRtcSwigPINVOKE.AsyncPeerEventArgs_GetContentType(swigCPtr);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PollingMediaStreamRef GetStream() {
    // Always wraps the native result with ownership, so the caller gets a non-null
    // PollingMediaStreamRef that it is responsible for disposing.
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.AsyncPeerEventArgs_GetStream(swigCPtr), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual AsyncDataChannelRef GetDataChannel() {
    AsyncDataChannelRef ret = new AsyncDataChannelRef(WebRtcSwigPINVOKE.AsyncPeerEventArgs_GetDataChannel(swigCPtr), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overridden by AsyncPeerEventStringArgs; on a base-typed wrapper the base native accessor is
  /// called.
  /// </summary>
  public virtual string GetString() {
    string ret = WebRtcSwigPINVOKE.AsyncPeerEventArgs_GetString(swigCPtr);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
