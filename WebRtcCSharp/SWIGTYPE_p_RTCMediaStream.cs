/*
 * Opaque carrier for an unmanaged pointer, built internally from an IntPtr and unwrapped again
 * through getCPtr.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_RTCMediaStream {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_RTCMediaStream(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_RTCMediaStream() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native code receives a null pointer instead of an
  /// exception being thrown.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_RTCMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
