/*
 * Keeps an unmanaged pointer inside a managed object so it can be handed between interop calls; it
 * offers no way to inspect the target.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_SetSessionDescriptionObserver {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SetSessionDescriptionObserver(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses that call this constructor start with a zero pointer and no owning wrapper.
  /// </summary>
  protected SWIGTYPE_p_SetSessionDescriptionObserver() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SetSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
