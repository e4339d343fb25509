/*
 * Wraps a native data channel object for managed code: each method passes the stored handle to a
 * native entry point and converts the result back. The base class gets an upcast pointer while
 * this class keeps the original, so two handles refer to the same native object. Init and the
 * buffer form of DequeueMessage rethrow any exception the native side left pending; the other
 * calls do not check.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class AsyncDataChannel : WebRtcCSharp.RefCountInterface {
  private HandleRef swigCPtr;

  internal AsyncDataChannel(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AsyncDataChannel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsyncDataChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AsyncDataChannel() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock and zeroes the handle, so a second call, including the finalizer's, deletes
  /// nothing. Clearing swigCMemOwn, a field inherited from RefCountInterface, before base.Dispose
  /// keeps the base from reaching its throwing branch.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AsyncDataChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void Init(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__DataChannelInterface_t channel) {
    WebRtcSwigPINVOKE.AsyncDataChannel_Init(swigCPtr, SWIGTYPE_p_rtc__scoped_refptrT_webrtc__DataChannelInterface_t.getCPtr(channel));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetId() {
    int ret = WebRtcSwigPINVOKE.AsyncDataChannel_GetId(swigCPtr);
    return ret;
  }

  public string GetLabel() {
    string ret = WebRtcSwigPINVOKE.AsyncDataChannel_GetLabel(swigCPtr);
    return ret;
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannel_IsInitialized(swigCPtr);
    return ret;
  }

  public DataChannelInterface.DataState GetState() {
    DataChannelInterface.DataState ret = (DataChannelInterface.DataState)WebRtcSwigPINVOKE.AsyncDataChannel_GetState(swigCPtr);
    return ret;
  }

  public bool HasMessage() {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannel_HasMessage(swigCPtr);
    return ret;
  }

  public bool DequeueMessage(DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.AsyncDataChannel_DequeueMessage__SWIG_0(swigCPtr, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Message DequeueMessage() {
    IntPtr cPtr = WebRtcSwigPINVOKE.AsyncDataChannel_DequeueMessage__SWIG_1(swigCPtr);
    // A zero pointer from the native call yields null; otherwise the returned Message is created
    // as owning that native memory.
    Message ret = (cPtr == IntPtr.Zero) ? null : new Message(cPtr, true);
    return ret;
  }

  public void Send(byte[] dataPtr, uint byteOffset, uint dataByteLen) {
    unsafe {
      // fixed pins the array so the collector cannot move it during the native call; a null or
      // empty array gives a null pointer. Offset and length are passed on unchanged and are not
      // checked against the array length here.
      fixed ( byte * swig_ptrTo_dataPtr = dataPtr ) {
        WebRtcSwigPINVOKE.AsyncDataChannel_Send(swigCPtr, new IntPtr( swig_ptrTo_dataPtr ), byteOffset, dataByteLen);
      }
    }
  }

}

}
