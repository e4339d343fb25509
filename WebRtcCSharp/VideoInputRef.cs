/*
 * Holds a native reference to a video input and exposes the same device and frame calls, plus
 * calls to read, release or swap the held object and to adjust its reference count. Each public
 * constructor creates a new native reference and marks it owned, so Dispose or the finalizer
 * deletes it once. get, __deref__ and release wrap the returned native pointer in a VideoInput
 * that does not own it, or return null for a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoInputRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoInputRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable while a native call is using the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(VideoInputRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoInputRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before deleting so repeated Dispose calls or the finalizer delete the native
          // reference at most once.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoInputRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public VideoInputRef() : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_0(), true) {
  }

  public VideoInputRef(VideoInput p) : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_1(VideoInput.getCPtr(p)), true) {
  }

  public VideoInputRef(VideoInputRef r) : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_2(VideoInputRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public VideoInput get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef_get(swigCPtr);
    // Passing false means disposing the returned VideoInput leaves the native object untouched.
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  public VideoInput __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef___deref__(swigCPtr);
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  public VideoInput release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef_release(swigCPtr);
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_VideoInput pp) {
    WebRtcSwigPINVOKE.VideoInputRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_VideoInput.getCPtr(pp));
  }

  public void swap(VideoInputRef r) {
    WebRtcSwigPINVOKE.VideoInputRef_swap__SWIG_1(swigCPtr, VideoInputRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddDevice(string name, int width, int height, int fps) {
    WebRtcSwigPINVOKE.VideoInputRef_AddDevice(swigCPtr, name, width, height, fps);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe bool UpdateFrame(string name, byte[] dataPtr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    // The pin ends with this block, so native code gets a valid address only for the duration of
    // the call.
    fixed (byte * p_dataPtr = dataPtr)   {
      bool ret = WebRtcSwigPINVOKE.VideoInputRef_UpdateFrame(swigCPtr, name, (IntPtr)p_dataPtr, length, width, height, (int)type, rotation, firstRowIsBottom);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The caller owns the memory behind ptr and must keep it valid for the call; nothing here pins
  /// or checks it.
  /// </summary>
  public bool UpdateFrame2(string name, IntPtr ptr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    bool ret = WebRtcSwigPINVOKE.VideoInputRef_UpdateFrame2(swigCPtr, name, ptr, length, width, height, (int)type, rotation, firstRowIsBottom);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void RemoveDevice(string name) {
    WebRtcSwigPINVOKE.VideoInputRef_RemoveDevice(swigCPtr, name);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRef() {
    WebRtcSwigPINVOKE.VideoInputRef_AddRef(swigCPtr);
  }

  public RefCountReleaseStatus Release() {
    // The native integer result is cast straight to RefCountReleaseStatus with no range check.
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.VideoInputRef_Release(swigCPtr);
    return ret;
  }

}

}
