/*
 * Opaque managed handle around an unmanaged pointer, created from an IntPtr and read back only
 * through getCPtr.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_libyuv__RotationMode {
  private HandleRef swigCPtr;

  /// <summary>
  /// The HandleRef ties the pointer to this wrapper so the wrapper outlives any native call that
  /// receives it.
  /// </summary>
  internal SWIGTYPE_p_libyuv__RotationMode(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_libyuv__RotationMode() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_libyuv__RotationMode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
