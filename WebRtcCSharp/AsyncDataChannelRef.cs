/*
 * Wraps a native holder of an AsyncDataChannel, exposing both the holder's own operations (get,
 * release, swap, AddRef, Release) and the channel methods it forwards. Each public constructor
 * asks the native side for a new holder and takes ownership of it, so Dispose deletes it. Channel
 * pointers handed back by get, __deref__ and release become non-owning AsyncDataChannel wrappers.
 * The copy constructor, Init, swap with another holder and the buffer form of DequeueMessage
 * rethrow a pending native exception after the call.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncDataChannelRef : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while Dispose still has to delete the native holder; it is cleared on the first delete so
  /// the delete happens once.
  /// </summary>
  protected bool swigCMemOwn;

  internal AsyncDataChannelRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncDataChannelRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncDataChannelRef() {
    Dispose();
  }

  /// <summary>
  /// Locked so that an explicit Dispose and the finalizer cannot both delete; the zeroed handle
  /// turns later calls into no-ops.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AsyncDataChannelRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public AsyncDataChannelRef() : this(WebRtcSwigPINVOKE.new_AsyncDataChannelRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null AsyncDataChannel is sent as a zero handle through getCPtr.
  /// </summary>
  public AsyncDataChannelRef(AsyncDataChannel p) : this(WebRtcSwigPINVOKE.new_AsyncDataChannelRef__SWIG_1(AsyncDataChannel.getCPtr(p)), true) {
  }

  /// <summary>
  /// A null r is passed as a zero handle; a native exception raised while copying is rethrown here,
  /// after the native call has returned.
  /// </summary>
  public AsyncDataChannelRef(AsyncDataChannelRef r) : this(WebRtcSwigPINVOKE.new_AsyncDataChannelRef__SWIG_2(AsyncDataChannelRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public AsyncDataChannel get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncDataChannelRef_get(swigCPtr);
    // Created with ownership false: disposing the returned wrapper never deletes the channel, and
    // the wrapper adds no reference of its own.
    AsyncDataChannel ret = (cPtr == IntPtr.Zero) ? null : new AsyncDataChannel(cPtr, false);
    return ret;
  }

  public AsyncDataChannel __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncDataChannelRef___deref__(swigCPtr);
    AsyncDataChannel ret = (cPtr == IntPtr.Zero) ? null : new AsyncDataChannel(cPtr, false);
    return ret;
  }

  public AsyncDataChannel release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncDataChannelRef_release(swigCPtr);
    // Same non-owning wrapping as get; what happens to the holder's own pointer is decided by the
    // native call.
    AsyncDataChannel ret = (cPtr == IntPtr.Zero) ? null : new AsyncDataChannel(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_AsyncDataChannel pp) {
    WebRtcSwigPINVOKE.AsyncDataChannelRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_AsyncDataChannel.getCPtr(pp));
  }

  public void swap(AsyncDataChannelRef r) {
    WebRtcSwigPINVOKE.AsyncDataChannelRef_swap__SWIG_1(swigCPtr, AsyncDataChannelRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Init(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__DataChannelInterface_t channel) {
    WebRtcSwigPINVOKE.AsyncDataChannelRef_Init(swigCPtr, SWIGTYPE_p_rtc__scoped_refptrT_webrtc__DataChannelInterface_t.getCPtr(channel));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetId() {
    int ret = WebRtcSwigPINVOKE.AsyncDataChannelRef_GetId(swigCPtr);
    return ret;
  }

  public string GetLabel() {
    string ret = WebRtcSwigPINVOKE.AsyncDataChannelRef_GetLabel(swigCPtr);
    return ret;
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannelRef_IsInitialized(swigCPtr);
    return ret;
  }

  public DataChannelInterface.DataState GetState() {
    DataChannelInterface.DataState ret = (DataChannelInterface.DataState)WebRtcSwigPINVOKE.AsyncDataChannelRef_GetState(swigCPtr);
    return ret;
  }

  public bool HasMessage() {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannelRef_HasMessage(swigCPtr);
    return ret;
  }

  public bool DequeueMessage(DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannelRef_DequeueMessage__SWIG_0(swigCPtr, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_std__shared_ptrT_awrtc__Message_t DequeueMessage() {
    // Unlike AsyncDataChannel.DequeueMessage this never returns null: the native result is always
    // wrapped, with ownership, in an opaque handle type.
    SWIGTYPE_p_std__shared_ptrT_awrtc__Message_t ret = new SWIGTYPE_p_std__shared_ptrT_awrtc__Message_t(WebRtcSwigPINVOKE.AsyncDataChannelRef_DequeueMessage__SWIG_1(swigCPtr), true);
    return ret;
  }

  public void Send(byte[] dataPtr, uint byteOffset, uint dataByteLen) {
    unsafe {
      // Pins the array for the duration of the call; a null or empty array is passed as a null
      // pointer, and the offset and length are not range-checked here.
      fixed ( byte * swig_ptrTo_dataPtr = dataPtr ) {
        WebRtcSwigPINVOKE.AsyncDataChannelRef_Send(swigCPtr, new IntPtr( swig_ptrTo_dataPtr ), byteOffset, dataByteLen);
      }
    }
  }

  public void AddRef() {
    WebRtcSwigPINVOKE.AsyncDataChannelRef_AddRef(swigCPtr);
  }

  public RefCountReleaseStatus Release() {
    // The native int is cast straight to RefCountReleaseStatus with no range check.
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.AsyncDataChannelRef_Release(swigCPtr);
    return ret;
  }

}

}
