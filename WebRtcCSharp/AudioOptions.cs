/*
 * Exposes a native audio options structure as boolean properties; each getter and setter reads or
 * writes one native field through WebRtcSwigPINVOKE. Echo cancellation, noise suppression and auto
 * gain control each have a companion *_set property stored in its own field. The remaining three
 * options have only a value property. The parameterless constructor creates an owning instance
 * that Dispose or the finalizer deletes once.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

public class AudioOptions : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AudioOptions(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioOptions obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioOptions() {
    Dispose();
  }

  /// <summary>
  /// Clears the ownership flag before deleting and then zeroes the handle, so repeated calls and
  /// the finalizer never delete the native struct twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AudioOptions(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// This is a separate native field from echo_cancellation, so writing either property leaves the
  /// other unchanged.
  /// </summary>
  public bool echo_cancellation_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool echo_cancellation {
    set {
      WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Separate field from noise_suppression; each is read and written on its own.
  /// </summary>
  public bool noise_suppression_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool noise_suppression {
    set {
      WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_noise_suppression_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Separate field from auto_gain_control; each is read and written on its own.
  /// </summary>
  public bool auto_gain_control_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool auto_gain_control {
    set {
      WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// This option, and the two below it, have no companion *_set property.
  /// </summary>
  public bool extended_filter_aec {
    set {
      WebRtcSwigPINVOKE.AudioOptions_extended_filter_aec_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_extended_filter_aec_get(swigCPtr);
      return ret;
    } 
  }

  public bool delay_agnostic_aec {
    set {
      WebRtcSwigPINVOKE.AudioOptions_delay_agnostic_aec_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_delay_agnostic_aec_get(swigCPtr);
      return ret;
    } 
  }

  public bool rawAudioAccess {
    set {
      WebRtcSwigPINVOKE.AudioOptions_rawAudioAccess_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_rawAudioAccess_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native struct owned by this wrapper; its field values start as the native
  /// constructor leaves them.
  /// </summary>
  public AudioOptions() : this(WebRtcSwigPINVOKE.new_AudioOptions(), true) {
  }

}
}
