/*
 * Wraps an unmanaged pointer in a managed object passed opaquely between interop calls, with
 * getCPtr recovering the handle for native code.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__IceCandidateInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__IceCandidateInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A protected construction leaves the pointer at zero with no owning wrapper attached to the
  /// handle.
  /// </summary>
  protected SWIGTYPE_p_webrtc__IceCandidateInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__IceCandidateInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
