/*
 * Owning handle with no operations beyond lifetime. Dispose deletes the native peer once when
 * owned, and the finalizer calls Dispose if the caller did not.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

/// <summary>
/// Owning handle to a native polling peer, as returned by CreatePollingPeer.
/// </summary>
public class PollingPeerRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, the wrapper only refers to the peer and never deletes it.
  /// </summary>
  internal PollingPeerRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingPeerRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingPeerRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingPeerRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}
}
