/*
 * Pairs a native byte buffer with a flag marking its contents as binary. It is built either from a
 * CopyOnWriteBuffer plus that flag or from a string. Either public constructor produces an owning
 * wrapper, freed once on Dispose or finalization. This is the message type that
 * DataChannelInterface.Send and DataChannelObserver.OnMessage take.
 */
namespace WebRtcCSharp {
 using System;
using System.Runtime.InteropServices;

public class DataBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataBuffer() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DataBuffer(CopyOnWriteBuffer data, bool binary) : this(WebRtcSwigPINVOKE.new_DataBuffer__SWIG_0(CopyOnWriteBuffer.getCPtr(data), binary), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataBuffer(string text) : this(WebRtcSwigPINVOKE.new_DataBuffer__SWIG_1(text), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint size() {
    uint ret = WebRtcSwigPINVOKE.DataBuffer_size(swigCPtr);
    return ret;
  }

  public CopyOnWriteBuffer data {
    // The setter passes the value's handle, and a null value becomes a zero handle. The getter
    // returns a CopyOnWriteBuffer built with ownership false, so disposing it frees nothing and it
    // is valid only while this DataBuffer's native object exists; a zero pointer gives null.
    set {
      WebRtcSwigPINVOKE.DataBuffer_data_set(swigCPtr, CopyOnWriteBuffer.getCPtr(value));
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.DataBuffer_data_get(swigCPtr);
      CopyOnWriteBuffer ret = (cPtr == IntPtr.Zero) ? null : new CopyOnWriteBuffer(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// A plain native bool field, read and written directly; it is not checked against the contents
  /// of data.
  /// </summary>
  public bool binary {
    set {
      WebRtcSwigPINVOKE.DataBuffer_binary_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.DataBuffer_binary_get(swigCPtr);
      return ret;
    } 
  }
}
}
