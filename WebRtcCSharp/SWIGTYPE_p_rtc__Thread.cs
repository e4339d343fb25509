/*
 * Opaque handle around a native rtc__Thread pointer with no members of its own; getCPtr turns a
 * null wrapper into a zero handle.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_rtc__Thread {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__Thread(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__Thread() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__Thread obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
