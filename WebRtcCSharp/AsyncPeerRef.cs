/*
 * Holds a native reference to an asynchronous peer connection object and forwards every operation
 * to WebRtcSwigPINVOKE, passing the stored handle as the first argument. The public constructors
 * create wrappers that own their native reference, and Dispose or the finalizer deletes it once.
 * The get, __deref__ and release accessors hand back AsyncPeer wrappers built with the ownership
 * flag false. DequeueEvent and CreateDataChannel return owning wrappers that the caller should
 * dispose. Calls that pass strings or other wrappers check whether the native side recorded an
 * exception and rethrow it in managed code.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;
 
 public class AsyncPeerRef : IDisposable {
   /// <summary>
   /// The native pointer is kept in a HandleRef so the garbage collector cannot finalize this
   /// wrapper while a native call using the pointer is still running.
   /// </summary>
   private HandleRef swigCPtr;
   /// <summary>
   /// True when this wrapper must delete the native reference; only owning instances call
   /// delete_AsyncPeerRef.
   /// </summary>
   protected bool swigCMemOwn;
   
   internal AsyncPeerRef(IntPtr cPtr, bool cMemoryOwn) {
     swigCMemOwn = cMemoryOwn;
     swigCPtr = new HandleRef(this, cPtr);
   }
   
   /// <summary>
   /// A null wrapper maps to a zero handle, so passing null into a native call sends a null pointer
   /// instead of throwing in managed code.
   /// </summary>
   internal static HandleRef getCPtr(AsyncPeerRef obj) {
     return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
   }
   
   ~AsyncPeerRef() {
     Dispose();
   }
   
   /// <summary>
   /// Dispose can be called more than once. The ownership flag is cleared before the delete and the
   /// handle is zeroed afterwards, so a second call does nothing. The lock stops two threads from
   /// deleting the same native object.
   /// </summary>
   public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AsyncPeerRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
  
  public AsyncPeerRef() : this(WebRtcSwigPINVOKE.new_AsyncPeerRef__SWIG_0(), true) {
  }
  
  public AsyncPeerRef(AsyncPeer p) : this(WebRtcSwigPINVOKE.new_AsyncPeerRef__SWIG_1(AsyncPeer.getCPtr(p)), true) {
  }
  
  /// <summary>
  /// Builds a new owning reference from r. If the native side records an exception during the copy,
  /// it is rethrown here.
  /// </summary>
  public AsyncPeerRef(AsyncPeerRef r) : this(WebRtcSwigPINVOKE.new_AsyncPeerRef__SWIG_2(AsyncPeerRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }
  
  /// <summary>
  /// Returns null when the native pointer is zero. Otherwise the AsyncPeer wrapper is created with
  /// the ownership flag false, unlike the owning wrapper DequeueEvent returns.
  /// </summary>
  public AsyncPeer get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeerRef_get(swigCPtr);
    AsyncPeer ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeer(cPtr, false);
    return ret;
  }

  public AsyncPeer __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeerRef___deref__(swigCPtr);
    AsyncPeer ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeer(cPtr, false);
    return ret;
  }

  /// <summary>
  /// As with get, the returned wrapper is created with the ownership flag false, so this wrapper
  /// takes on no deletion of the pointer the native call hands back.
  /// </summary>
  public AsyncPeer release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeerRef_release(swigCPtr);
    AsyncPeer ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeer(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_AsyncPeer pp) {
    WebRtcSwigPINVOKE.AsyncPeerRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_AsyncPeer.getCPtr(pp));
  }

  public void swap(AsyncPeerRef r) {
    WebRtcSwigPINVOKE.AsyncPeerRef_swap__SWIG_1(swigCPtr, AsyncPeerRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Update() {
    WebRtcSwigPINVOKE.AsyncPeerRef_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.AsyncPeerRef_Flush(swigCPtr);
  }

  public AsyncPeer.ConnectionState GetConnectionState() {
    // The native call returns an integer that is cast straight to the enum, so a value outside its
    // members would pass through unchanged.
    AsyncPeer.ConnectionState ret = (AsyncPeer.ConnectionState)WebRtcSwigPINVOKE.AsyncPeerRef_GetConnectionState(swigCPtr);
    return ret;
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.AsyncPeerRef_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.AsyncPeerRef_CreateAnswer(swigCPtr);
  }

  public void SetLocalDescription(string msg) {
    WebRtcSwigPINVOKE.AsyncPeerRef_SetLocalDescription(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRemoteDescription(string msg) {
    WebRtcSwigPINVOKE.AsyncPeerRef_SetRemoteDescription(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetLocalDescription() {
    string ret = WebRtcSwigPINVOKE.AsyncPeerRef_GetLocalDescription(swigCPtr);
    return ret;
  }

  public void AddIceCandidate(string msg) {
    WebRtcSwigPINVOKE.AsyncPeerRef_AddIceCandidate(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when the native side returns a zero pointer. Any event returned is an owning
  /// wrapper, so the caller should Dispose it to free the native event.
  /// </summary>
  public AsyncPeerEventArgs DequeueEvent() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncPeerRef_DequeueEvent(swigCPtr);
    AsyncPeerEventArgs ret = (cPtr == IntPtr.Zero) ? null : new AsyncPeerEventArgs(cPtr, true);
    return ret;
  }

  public void Close() {
    WebRtcSwigPINVOKE.AsyncPeerRef_Close(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.AsyncPeerRef_Cleanup(swigCPtr);
  }

  /// <summary>
  /// The result is always wrapped as owning, with no zero-pointer check. A null config passes a
  /// zero handle to the native call.
  /// </summary>
  public AsyncDataChannelRef CreateDataChannel(string label, DataChannelInit config) {
    AsyncDataChannelRef ret = new AsyncDataChannelRef(WebRtcSwigPINVOKE.AsyncPeerRef_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.AsyncPeerRef_AddLocalStream__SWIG_0(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddLocalStream(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t stream) {
    WebRtcSwigPINVOKE.AsyncPeerRef_AddLocalStream__SWIG_1(swigCPtr, SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.AsyncPeerRef_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRef() {
    WebRtcSwigPINVOKE.AsyncPeerRef_AddRef(swigCPtr);
  }

  /// <summary>
  /// Casts the native integer result to RefCountReleaseStatus. It is the counterpart of AddRef on
  /// the same native object.
  /// </summary>
  public RefCountReleaseStatus Release() {
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.AsyncPeerRef_Release(swigCPtr);
    return ret;
  }
}
}
