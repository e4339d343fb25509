/*
 * Stores an unmanaged pointer as a HandleRef and hands it back through getCPtr when a native call
 * needs it; nothing else is exposed.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_absl__optionalT_rtc__IntervalRange_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_absl__optionalT_rtc__IntervalRange_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_absl__optionalT_rtc__IntervalRange_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null argument maps to a zero pointer, so callers may pass null for this type.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_absl__optionalT_rtc__IntervalRange_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
