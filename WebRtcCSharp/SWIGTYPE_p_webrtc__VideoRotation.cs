/*
 * Opaque wrapper that keeps an unmanaged pointer in a HandleRef and gives it back only through
 * getCPtr for native calls.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__VideoRotation {
  private HandleRef swigCPtr;

  /// <summary>
  /// Linking the pointer to this object keeps the wrapper alive during any native call using the
  /// handle.
  /// </summary>
  internal SWIGTYPE_p_webrtc__VideoRotation(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__VideoRotation() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__VideoRotation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
