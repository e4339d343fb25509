/*
 * Forwards calls to a native data channel. Managed code can read its configuration, state and
 * traffic counters, register a DataChannelObserver, close it, and send DataBuffer messages. The
 * class derives from RefCountInterface: it hands the base an upcast pointer but keeps its own
 * pointer for the calls made here. Disposal in this class never deletes the native channel. An
 * owning instance throws instead, and a non-owning one clears its handle and then disposes the
 * base.
 */
namespace WebRtcCSharp {
 using System;
using System.Runtime.InteropServices;

public class DataChannelInterface : RefCountInterface {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by DataChannelInterface_SWIGUpcast, while this class
  /// stores the original cPtr. Each class clears its own handle.
  /// </summary>
  internal DataChannelInterface(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.DataChannelInterface_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If swigCMemOwn is set, the flag is cleared and MethodAccessException is thrown; the handle
  /// stays set and base.Dispose is skipped. Otherwise the handle is zeroed before base.Dispose
  /// runs, all under the lock.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Static. The enum is cast to its integer value (kConnecting 0 through kClosed 3) for the native
  /// call, which returns a string for that state.
  /// </summary>
  public static string DataStateString(DataChannelInterface.DataState state) {
    string ret = WebRtcSwigPINVOKE.DataChannelInterface_DataStateString((int)state);
    return ret;
  }

  /// <summary>
  /// Passes only the observer's handle, and a null observer becomes a zero handle. Nothing in this
  /// class stores the managed observer or keeps it alive.
  /// </summary>
  public virtual void RegisterObserver(DataChannelObserver observer) {
    WebRtcSwigPINVOKE.DataChannelInterface_RegisterObserver(swigCPtr, DataChannelObserver.getCPtr(observer));
  }

  public virtual void UnregisterObserver() {
    WebRtcSwigPINVOKE.DataChannelInterface_UnregisterObserver(swigCPtr);
  }

  public virtual string label() {
    string ret = WebRtcSwigPINVOKE.DataChannelInterface_label(swigCPtr);
    return ret;
  }

  public virtual bool reliable() {
    bool ret = WebRtcSwigPINVOKE.DataChannelInterface_reliable(swigCPtr);
    return ret;
  }

  public virtual bool ordered() {
    bool ret = WebRtcSwigPINVOKE.DataChannelInterface_ordered(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a plain ushort, unlike maxRetransmitsOpt and maxPacketLifeTime, which return optional
  /// wrappers.
  /// </summary>
  public virtual ushort maxRetransmitTime() {
    ushort ret = WebRtcSwigPINVOKE.DataChannelInterface_maxRetransmitTime(swigCPtr);
    return ret;
  }

  public virtual ushort maxRetransmits() {
    ushort ret = WebRtcSwigPINVOKE.DataChannelInterface_maxRetransmits(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Each call returns a new owning wrapper that the caller should dispose.
  /// </summary>
  public virtual SWIGTYPE_p_absl__optionalT_int_t maxRetransmitsOpt() {
    SWIGTYPE_p_absl__optionalT_int_t ret = new SWIGTYPE_p_absl__optionalT_int_t(WebRtcSwigPINVOKE.DataChannelInterface_maxRetransmitsOpt(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_absl__optionalT_int_t maxPacketLifeTime() {
    SWIGTYPE_p_absl__optionalT_int_t ret = new SWIGTYPE_p_absl__optionalT_int_t(WebRtcSwigPINVOKE.DataChannelInterface_maxPacketLifeTime(swigCPtr), true);
    return ret;
  }

  public virtual string protocol() {
    string ret = WebRtcSwigPINVOKE.DataChannelInterface_protocol(swigCPtr);
    return ret;
  }

  public virtual bool negotiated() {
    bool ret = WebRtcSwigPINVOKE.DataChannelInterface_negotiated(swigCPtr);
    return ret;
  }

  public virtual int id() {
    int ret = WebRtcSwigPINVOKE.DataChannelInterface_id(swigCPtr);
    return ret;
  }

  public virtual SWIGTYPE_p_Priority priority() {
    SWIGTYPE_p_Priority ret = new SWIGTYPE_p_Priority(WebRtcSwigPINVOKE.DataChannelInterface_priority(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The native integer is cast to DataState, where values 0 to 3 map to the members in declaration
  /// order.
  /// </summary>
  public virtual DataChannelInterface.DataState state() {
    DataChannelInterface.DataState ret = (DataChannelInterface.DataState)WebRtcSwigPINVOKE.DataChannelInterface_state(swigCPtr);
    return ret;
  }

  public virtual SWIGTYPE_p_RTCError error() {
    SWIGTYPE_p_RTCError ret = new SWIGTYPE_p_RTCError(WebRtcSwigPINVOKE.DataChannelInterface_error(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Message counts come back as uint and byte counts as ulong, each read from the native object on
  /// every call.
  /// </summary>
  public virtual uint messages_sent() {
    uint ret = WebRtcSwigPINVOKE.DataChannelInterface_messages_sent(swigCPtr);
    return ret;
  }

  public virtual ulong bytes_sent() {
    ulong ret = WebRtcSwigPINVOKE.DataChannelInterface_bytes_sent(swigCPtr);
    return ret;
  }

  public virtual uint messages_received() {
    uint ret = WebRtcSwigPINVOKE.DataChannelInterface_messages_received(swigCPtr);
    return ret;
  }

  public virtual ulong bytes_received() {
    ulong ret = WebRtcSwigPINVOKE.DataChannelInterface_bytes_received(swigCPtr);
    return ret;
  }

  public virtual ulong buffered_amount() {
    ulong ret = WebRtcSwigPINVOKE.DataChannelInterface_buffered_amount(swigCPtr);
    return ret;
  }

  public virtual void Close() {
    WebRtcSwigPINVOKE.DataChannelInterface_Close(swigCPtr);
  }

  /// <summary>
  /// Returns the native call's bool result, but first rethrows any exception the native side
  /// recorded for the buffer.
  /// </summary>
  public virtual bool Send(DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.DataChannelInterface_Send(swigCPtr, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declaration order fixes the integer values 0 to 3 used for the casts in state and
  /// DataStateString.
  /// </summary>
  public enum DataState {
    kConnecting,
    kOpen,
    kClosing,
    kClosed
  }

}
}
