/*
 * Base wrapper for reference-counted native objects, forwarding AddRef and Release through its own
 * handle.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class RefCountInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RefCountInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If this wrapper still owns a live handle, Dispose clears ownership and throws
  /// MethodAccessException instead of deleting. Subclasses clear swigCMemOwn first, so their call
  /// only zeroes this handle. This class has no finalizer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void AddRef() {
    WebRtcSwigPINVOKE.RefCountInterface_AddRef(swigCPtr);
  }

  public virtual RefCountReleaseStatus Release() {
    // The native int is cast to RefCountReleaseStatus unchecked.
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.RefCountInterface_Release(swigCPtr);
    return ret;
  }

}

}
