/*
 * Holds a native webrtc__AudioDeviceModule pointer as an opaque handle; the HandleRef keeps this
 * wrapper alive during a native call that uses it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__AudioDeviceModule {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__AudioDeviceModule(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__AudioDeviceModule() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null gives a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__AudioDeviceModule obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
