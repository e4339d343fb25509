/*
 * Wraps the native ICE server list of a configuration. Add passes a server's handle to the native
 * list and rethrows any exception the native call left pending. Dispose frees the native list only
 * when this wrapper owns it.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

/// <summary>
/// The ICE server list of an RTCConfiguration.
/// </summary>
public class IceServers : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceServers(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IceServers obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IceServers() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_IceServers(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The pending-exception check runs after the native call, so a failed add shows up here as a
  /// managed exception.
  /// </summary>
  public void Add(PeerConnectionInterface.IceServer x) {
    WebRtcSwigPINVOKE.IceServers_Add(swigCPtr, PeerConnectionInterface.IceServer.getCPtr(x));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
