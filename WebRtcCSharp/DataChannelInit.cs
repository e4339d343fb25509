/*
 * Holds the settings handed to AsyncPeerRef.CreateDataChannel, mirroring a native configuration
 * struct field by field. The plain bool and int properties read and write their fields directly.
 * The optional-valued properties and protocol check for a recorded native exception after each
 * access and rethrow it. The parameterless constructor makes an owning instance, freed once by
 * Dispose or the finalizer.
 */
namespace WebRtcCSharp {
 using System;
using System.Runtime.InteropServices;

public class DataChannelInit : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataChannelInit(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelInit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataChannelInit() {
    Dispose();
  }

  /// <summary>
  /// Same one-time release as the other owning wrappers: the flag is cleared before the delete,
  /// then the handle is zeroed.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataChannelInit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool reliable {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_reliable_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.DataChannelInit_reliable_get(swigCPtr);
      return ret;
    } 
  }

  public bool ordered {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_ordered_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.DataChannelInit_ordered_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Each get returns a new owning wrapper around a native optional value, so every read creates an
  /// object the caller should dispose. Set passes the value's handle, with null becoming a zero
  /// handle.
  /// </summary>
  public SWIGTYPE_p_absl__optionalT_int_t maxRetransmitTime {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_maxRetransmitTime_set(swigCPtr, SWIGTYPE_p_absl__optionalT_int_t.getCPtr(value));
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_absl__optionalT_int_t ret = new SWIGTYPE_p_absl__optionalT_int_t(WebRtcSwigPINVOKE.DataChannelInit_maxRetransmitTime_get(swigCPtr), true);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same get and set pattern as maxRetransmitTime: each read returns a fresh owning wrapper.
  /// </summary>
  public SWIGTYPE_p_absl__optionalT_int_t maxRetransmits {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_maxRetransmits_set(swigCPtr, SWIGTYPE_p_absl__optionalT_int_t.getCPtr(value));
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_absl__optionalT_int_t ret = new SWIGTYPE_p_absl__optionalT_int_t(WebRtcSwigPINVOKE.DataChannelInit_maxRetransmits_get(swigCPtr), true);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The string is marshalled on each access, and a native exception recorded during either the set
  /// or the get is rethrown.
  /// </summary>
  public string protocol {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_protocol_set(swigCPtr, value);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = WebRtcSwigPINVOKE.DataChannelInit_protocol_get(swigCPtr);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool negotiated {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_negotiated_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.DataChannelInit_negotiated_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A plain int read and written with no range check in managed code.
  /// </summary>
  public int id {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_id_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.DataChannelInit_id_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Same owning-wrapper pattern as the optional int properties, here over a native optional
  /// priority value.
  /// </summary>
  public SWIGTYPE_p_absl__optionalT_Priority_t priority {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_priority_set(swigCPtr, SWIGTYPE_p_absl__optionalT_Priority_t.getCPtr(value));
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_absl__optionalT_Priority_t ret = new SWIGTYPE_p_absl__optionalT_Priority_t(WebRtcSwigPINVOKE.DataChannelInit_priority_get(swigCPtr), true);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates the native struct with its native defaults; this wrapper owns it.
  /// </summary>
  public DataChannelInit() : this(WebRtcSwigPINVOKE.new_DataChannelInit(), true) {
  }

}
}
