/*
 * Opaque pointer holder with no Dispose or finalizer, so it never frees the native object. The
 * constructor's second argument is ignored.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_I420BufferInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_I420BufferInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_I420BufferInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_I420BufferInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
