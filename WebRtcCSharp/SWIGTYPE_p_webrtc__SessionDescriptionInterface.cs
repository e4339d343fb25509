/*
 * Holds an unmanaged pointer as a HandleRef so it can travel between interop calls; the class
 * itself never reads or frees it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__SessionDescriptionInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__SessionDescriptionInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__SessionDescriptionInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null maps to a zero handle, so a missing wrapper reaches native code as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__SessionDescriptionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
