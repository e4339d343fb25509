namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

/// <summary>
/// Owning handle to a native media stream that is polled for its newest video frame and its audio
/// frames.
/// </summary>
public class PollingMediaStreamRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PollingMediaStreamRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingMediaStreamRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingMediaStreamRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingMediaStreamRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// True if a video frame newer than the last one copied is available. Width and height then
  /// describe that frame.
  /// </summary>
  public bool HasFrame() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_HasFrame(swigCPtr);
    return ret;
  }

  public int GetFrameWidth() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetFrameWidth(swigCPtr);
    return ret;
  }

  public int GetFrameHeight() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetFrameHeight(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Copies the frame found by HasFrame as RGBA32, top row first. False if length is too small.
  /// </summary>
  public unsafe bool GetFrame(byte[] dataPtr, int length) {
    fixed (byte * p_dataPtr = dataPtr)   {
      bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetFrame(swigCPtr, (IntPtr)p_dataPtr, length);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// True if a 10 ms audio frame of 16 bit mono PCM is waiting.
  /// </summary>
  public bool HasAudioFrame() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_HasAudioFrame(swigCPtr);
    return ret;
  }

  public int GetAudioSampleRate() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetAudioSampleRate(swigCPtr);
    return ret;
  }

  public int GetAudioFrameLength() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetAudioFrameLength(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Copies the next waiting audio frame. False if length is too small.
  /// </summary>
  public unsafe bool GetAudioFrame(byte[] dataPtr, int length) {
    fixed (byte * p_dataPtr = dataPtr)   {
      bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetAudioFrame(swigCPtr, (IntPtr)p_dataPtr, length);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
}
