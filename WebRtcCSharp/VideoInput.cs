/*
 * Wraps a native video input so managed code can register named devices, push frames to them and
 * remove them; each device and frame method passes the stored native pointer to a native call and
 * then rethrows any exception the native side left pending. The constructor hands the base class
 * an upcast pointer, and Dispose releases this class's own pointer before calling the base
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoInput : RefCountInterface {
  private HandleRef swigCPtr;

  internal VideoInput(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.VideoInput_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoInput obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoInput() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Ownership is cleared before the delete so a later Dispose or the finalizer cannot delete
      // the same object twice.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoInput(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void AddDevice(string name, int width, int height, int fps) {
    WebRtcSwigPINVOKE.VideoInput_AddDevice(swigCPtr, name, width, height, fps);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe bool UpdateFrame(string name, byte[] dataPtr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    // The array is pinned only for this block, so its address is valid just during the native
    // call; length is passed as given and not compared with dataPtr.Length.
    fixed (byte * p_dataPtr = dataPtr)   {
      bool ret = WebRtcSwigPINVOKE.VideoInput_UpdateFrame(swigCPtr, name, (IntPtr)p_dataPtr, length, width, height, (int)type, rotation, firstRowIsBottom);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public bool UpdateFrame2(string name, IntPtr ptr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    bool ret = WebRtcSwigPINVOKE.VideoInput_UpdateFrame2(swigCPtr, name, ptr, length, width, height, (int)type, rotation, firstRowIsBottom);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void RemoveDevice(string name) {
    WebRtcSwigPINVOKE.VideoInput_RemoveDevice(swigCPtr, name);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
