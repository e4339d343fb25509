/*
 * Holds an unmanaged pointer as a HandleRef so interop calls can pass it along; nothing here reads
 * or frees the memory behind it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_IceCandidateInterface {
  private HandleRef swigCPtr;

  /// <summary>
  /// Pairing the pointer with this wrapper keeps the wrapper from being collected while a native
  /// call uses the handle.
  /// </summary>
  internal SWIGTYPE_p_IceCandidateInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_IceCandidateInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_IceCandidateInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
