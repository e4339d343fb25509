/*
 * Wraps a native byte buffer. Managed code can create it empty, from a string, from another
 * buffer, or with a given size and capacity. It can query the size and capacity, replace or append
 * the contents, and take slices. Every wrapper built by the public constructors or by Slice owns
 * its native buffer and frees it once on Dispose or finalization. Calls that take another buffer
 * or a string rethrow any exception the native side recorded.
 */
namespace WebRtcCSharp {
 using System;
using System.Runtime.InteropServices;

public class CopyOnWriteBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CopyOnWriteBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CopyOnWriteBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CopyOnWriteBuffer() {
    Dispose();
  }

  /// <summary>
  /// Idempotent: the flag is cleared before the delete and the handle zeroed after, so the native
  /// buffer is freed at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_CopyOnWriteBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
   
  public CopyOnWriteBuffer() : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_0(), true) {
  }

  /// <summary>
  /// Copies from buf. A null buf becomes a zero handle, and any exception the native side records
  /// for it is thrown here.
  /// </summary>
  public CopyOnWriteBuffer(CopyOnWriteBuffer buf) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_1(CopyOnWriteBuffer.getCPtr(buf)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public CopyOnWriteBuffer(string s) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_3(s), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both numeric overloads pass their uint arguments straight to the native constructor, with no
  /// range check in managed code.
  /// </summary>
  public CopyOnWriteBuffer(uint size) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_4(size), true) {
  }

  public CopyOnWriteBuffer(uint size, uint capacity) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_5(size, capacity), true) {
  }

  public uint size() {
    uint ret = WebRtcSwigPINVOKE.CopyOnWriteBuffer_size(swigCPtr);
    return ret;
  }

  public uint capacity() {
    uint ret = WebRtcSwigPINVOKE.CopyOnWriteBuffer_capacity(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Replaces this buffer's contents from buf; a null buf becomes a zero handle, and any recorded
  /// native exception is rethrown.
  /// </summary>
  public void SetData(CopyOnWriteBuffer buf) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_SetData(swigCPtr, CopyOnWriteBuffer.getCPtr(buf));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AppendData(CopyOnWriteBuffer buf) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_AppendData(swigCPtr, CopyOnWriteBuffer.getCPtr(buf));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSize(uint size) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_SetSize(swigCPtr, size);
  }

  public void EnsureCapacity(uint capacity) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_EnsureCapacity(swigCPtr, capacity);
  }

  public void Clear() {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_Clear(swigCPtr);
  }

  /// <summary>
  /// Returns a separate owning wrapper that is disposed independently of this one. The offset and
  /// length values go unchecked to the native call.
  /// </summary>
  public CopyOnWriteBuffer Slice(uint offset, uint length) {
    CopyOnWriteBuffer ret = new CopyOnWriteBuffer(WebRtcSwigPINVOKE.CopyOnWriteBuffer_Slice(swigCPtr, offset, length), true);
    return ret;
  }
}
}
