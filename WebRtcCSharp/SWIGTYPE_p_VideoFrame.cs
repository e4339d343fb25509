/*
 * Opaque handle for a native VideoFrame pointer; the HandleRef keeps this wrapper alive until a
 * native call receiving it returns.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_VideoFrame {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VideoFrame(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VideoFrame() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper gives a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_VideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
