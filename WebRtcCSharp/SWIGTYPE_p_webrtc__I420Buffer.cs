/*
 * Carries an unmanaged pointer between interop calls as an opaque object; it neither reads nor
 * releases the memory it refers to.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__I420Buffer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__I420Buffer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__I420Buffer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper so native code sees a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__I420Buffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
