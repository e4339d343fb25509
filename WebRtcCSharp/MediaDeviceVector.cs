/*
 * Handle over a native device list. Count asks the native side for its size, and the indexer wraps
 * one element at a time. Dispose deletes the list only if this wrapper owns it.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

public class MediaDeviceVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaDeviceVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaDeviceVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaDeviceVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaDeviceVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int Count {
    get {
      int ret = WebRtcSwigPINVOKE.MediaDeviceVector_size(swigCPtr);
      return ret;
    }
  }

  /// <summary>
  /// Each access makes a new non-owning MediaDevice, so disposing it frees nothing. Any error the
  /// native side reports for the index is rethrown after the wrapper is made.
  /// </summary>
  public MediaDevice this[int index] {
    get {
      MediaDevice ret = new MediaDevice(WebRtcSwigPINVOKE.MediaDeviceVector_getitem(swigCPtr, index), false);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
}
