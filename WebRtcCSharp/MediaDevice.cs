/*
 * Read-only handle to a native media device that exposes its id. A device taken from
 * MediaDeviceVector's indexer is not owned, so disposing it leaves the native device alone. Only
 * an owning wrapper deletes it.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

public class MediaDevice : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaDevice(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaDevice obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaDevice() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaDevice(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Reads the id from the native device on each access.
  /// </summary>
  public string id {
    get {
      string ret = WebRtcSwigPINVOKE.MediaDevice_id_get(swigCPtr);
      return ret;
    } 
  }
}
}
