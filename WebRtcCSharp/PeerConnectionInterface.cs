/*
 * Groups two native configuration handles. RTCConfiguration's servers property exposes its ICE
 * server list, and IceServer's uri, username and password are read and written on the native
 * object. Servers are added by building an IceServer and passing it to the list's Add. Both types
 * follow the same ownership rule: the public constructors create and own a native object, while
 * wrappers made from an existing pointer with cMemoryOwn false never delete it.
 */
namespace WebRtcCSharp {
 using System;
 using System.Runtime.InteropServices;

/// <summary>
/// Holds the nested configuration types of the native peer connection interface.
/// </summary>
public class PeerConnectionInterface {
  public class RTCConfiguration : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCConfiguration(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCConfiguration obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RTCConfiguration() {
      Dispose();
    }

    /// <summary>
    /// Only an owning wrapper deletes the native configuration, and only once. The handle is zeroed
    /// either way, so later calls do nothing.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCConfiguration(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Returns null for a zero pointer, otherwise a new non-owning wrapper on each access.
    /// Disposing the returned list therefore never deletes the configuration's servers.
    /// </summary>
    public IceServers servers {
      get {
        IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionInterface_RTCConfiguration_servers_get(swigCPtr);
        IceServers ret = (cPtr == IntPtr.Zero) ? null : new IceServers(cPtr, false);
        return ret;
      } 
    }

    /// <summary>
    /// Creates and owns a new native configuration.
    /// </summary>
    public RTCConfiguration() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCConfiguration(), true) {
    }
  }

  public class IceServer : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal IceServer(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(IceServer obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IceServer() {
      Dispose();
    }

    /// <summary>
    /// Follows the same rule as RTCConfiguration.Dispose: deletion happens only when owned. The
    /// lock and the cleared flag keep two calls from deleting twice.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_IceServer(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Each string accessor rethrows any exception the native call left pending, so a failure shows
    /// up at this call rather than later.
    /// </summary>
    public string uri {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_uri_set(swigCPtr, value);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_uri_get(swigCPtr);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string username {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_username_set(swigCPtr, value);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_username_get(swigCPtr);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string password {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_password_set(swigCPtr, value);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_password_get(swigCPtr);
        if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates and owns a new native server entry; pass it to IceServers.Add to append it to a
    /// configuration's list.
    /// </summary>
    public IceServer() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_IceServer(), true) {
    }
  }
}
}
