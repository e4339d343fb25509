/*
 * Read-only view of a native string vector: Count and the indexer query native code on each use,
 * and Dispose frees the vector only when this wrapper owns it.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

public class StringVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the native delete, so a repeated Dispose can never delete
          // the vector twice.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_StringVector(swigCPtr);
        }
        // A vector that is not owned is only detached, never deleted.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int Count {
    get {
      int ret = WebRtcSwigPINVOKE.StringVector_size(swigCPtr);
      return ret;
    }
  }

  public string this[int index] {
    get {
      string ret = WebRtcSwigPINVOKE.StringVector_getitem(swigCPtr, index);
      // An error recorded during the native call is rethrown here as a .NET exception.
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
}
