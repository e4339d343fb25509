/*
 * Managed handle over a native constraints object. Each property reads or writes the native field
 * directly, and no value is cached on the managed side. The public constructor creates and owns a
 * new native object, which Dispose, or the finalizer if Dispose was skipped, deletes once. Only
 * the videoDeviceName accessors rethrow pending native exceptions.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

/// <summary>
/// What CreatePollingMediaStream captures. Sizes below 0 are unset; a null or empty videoDeviceName
/// selects no VideoInput device.
/// </summary>
public class MediaConstraints : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; HandleRef keeps this wrapper
  /// reachable during native calls that use the pointer.
  /// </summary>
  internal MediaConstraints(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than the
  /// caller hitting a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(MediaConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaConstraints() {
    Dispose();
  }

  /// <summary>
  /// Clearing the flag before the delete and zeroing the handle afterwards makes any later call a
  /// no-op. SuppressFinalize keeps the finalizer from repeating the work.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaConstraints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool audio {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_audio_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.MediaConstraints_audio_get(swigCPtr);
      return ret;
    } 
  }

  public bool video {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_video_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.MediaConstraints_video_get(swigCPtr);
      return ret;
    } 
  }

  public string videoDeviceName {
    set {
      // A native failure while storing the name is rethrown here as a managed exception.
      WebRtcSwigPINVOKE.MediaConstraints_videoDeviceName_set(swigCPtr, value);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = WebRtcSwigPINVOKE.MediaConstraints_videoDeviceName_get(swigCPtr);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each size field goes to the native object on every get and set.
  /// </summary>
  public int minWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_minWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_minWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int maxWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_maxWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_maxWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int idealWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_idealWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_idealWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int minHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_minHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_minHeight_get(swigCPtr);
      return ret;
    } 
  }

  public int maxHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_maxHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_maxHeight_get(swigCPtr);
      return ret;
    } 
  }

  public int idealHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_idealHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_idealHeight_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a fresh native object and takes ownership, so it is freed only when this wrapper is
  /// disposed or finalized.
  /// </summary>
  public MediaConstraints() : this(WebRtcSwigPINVOKE.new_MediaConstraints(), true) {
  }
}
}
