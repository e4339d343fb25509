/*
 * Wraps a native peer-connection factory behind a managed handle. The static Create call returns
 * an owning RTCPeerConnectionFactoryRef, and each instance method passes swigCPtr plus its
 * arguments to the matching WebRtcSwigPINVOKE entry point. Methods that return objects wrap the
 * native pointer in a new managed wrapper. That wrapper is either owning (constructor flag true)
 * or borrowed (flag false, with a zero pointer mapped to null). Several calls check
 * SWIGPendingException.Pending straight after the native call and throw whatever Retrieve returns.
 * Dispose and the finalizer share one teardown path that locks on the instance.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCPeerConnectionFactory : RefCountInterface {
  /// <summary>
  /// Raw native pointer for this object, kept alongside the pointer handed to the base class.
  /// Dispose resets it to a zero handle, so later Dispose calls skip the native delete.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Internal only, so instances come from native pointers. They are either owning, or borrowed
  /// from RTCPeerConnectionFactoryRef.get, __deref__ and release, which pass cMemoryOwn false. The
  /// base receives the pointer converted by RTCPeerConnectionFactory_SWIGUpcast, while this class
  /// keeps the unconverted cPtr.
  /// </summary>
  internal RTCPeerConnectionFactory(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so callers can pass null straight to a native entry
  /// point. Otherwise the stored handle is returned without touching ownership.
  /// </summary>
  internal static HandleRef getCPtr(RTCPeerConnectionFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs the same teardown as an explicit Dispose. The SuppressFinalize inside
  /// Dispose stops it from running again after a manual dispose.
  /// </summary>
  ~RTCPeerConnectionFactory() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance serialises concurrent Dispose calls on the same object, so the
    // ownership check and native delete are not interleaved.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the native delete, so a re-entrant or later call sees the
          // object as no longer owned.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactory(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the object, so a borrowed wrapper
        // detaches without deleting anything.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base teardown runs on every call, including calls where the handle was already zero.
      base.Dispose();
    }
  }

  /// <summary>
  /// Static, so no existing factory instance is needed. The returned reference wrapper is built
  /// with ownership true, so disposing it calls delete_RTCPeerConnectionFactoryRef.
  /// </summary>
  public static RTCPeerConnectionFactoryRef Create() {
      RTCPeerConnectionFactoryRef ret = new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Create(), true);
      return ret;
  }

  /// <summary>
  /// Static and takes no handle, so it is not tied to any particular factory instance.
  /// </summary>
  public static void ForceDummyAudio(bool doDummyAudio) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_ForceDummyAudio(doDummyAudio);
  }

  public void AddVideoCaptureFactory(SWIGTYPE_p_std__shared_ptrT_IVideoCapturerFactory_t factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_AddVideoCaptureFactory(swigCPtr, SWIGTYPE_p_std__shared_ptrT_IVideoCapturerFactory_t.getCPtr(factory));
    // Whatever the native call left pending is thrown here, before the method returns.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_IsInitialized(swigCPtr);
    return ret;
  }

  public bool Initialize() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Initialize(swigCPtr);
    return ret;
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public bool HasGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_HasGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The configuration goes by its native handle, so a null configuration becomes a zero pointer
  /// through getCPtr. The PollingPeerRef is built with ownership true, and any pending native error
  /// is thrown before it is returned.
  /// </summary>
  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same sequence as CreatePollingPeer, but yields an AsyncPeerRef.
  /// </summary>
  public AsyncPeerRef CreateAsyncPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    AsyncPeerRef ret = new AsyncPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreateAsyncPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string GetDebugDeviceInfo() {
    string ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetDebugDeviceInfo();
    return ret;
  }

  /// <summary>
  /// This overload without audio options maps to its own native entry point (__SWIG_0). It does not
  /// forward to the two-argument overload.
  /// </summary>
  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void EnableDebugVideo(bool state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EnableDebugVideo(swigCPtr, state);
  }

  public StringVector GetVideoDevices() {
    StringVector ret = new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoDevices(swigCPtr), true);
    return ret;
  }

  public VideoInputRef GetVideoInput() {
    VideoInputRef ret = new VideoInputRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoInput(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership true, unlike GetSignalingThread below, which borrows its pointer.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t GetThreads() {
    SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetThreads(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Borrowed result: a zero pointer becomes null, and a non-zero one is wrapped with ownership
  /// false.
  /// </summary>
  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetSignalingThread(swigCPtr);
    SWIGTYPE_p_rtc__Thread ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_webrtc__AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioDeviceModule(swigCPtr);
    SWIGTYPE_p_webrtc__AudioDeviceModule ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_webrtc__AudioDeviceModule(cPtr, false);
    return ret;
  }

  public MediaDeviceVector GetAudioInputDevices() {
    MediaDeviceVector ret = new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioInputDevices(swigCPtr), true);
    return ret;
  }

  public MediaDeviceVector GetAudioOutputDevices() {
    MediaDeviceVector ret = new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioOutputDevices(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The boolean from the native call is returned only after any pending native error has been
  /// thrown.
  /// </summary>
  public bool SelectAudioInputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SelectAudioInputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SelectAudioOutputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SelectAudioOutputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, and the context goes to the native call as a raw IntPtr with no conversion here.
  /// </summary>
  public static bool InitAndroidContext(IntPtr context) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_InitAndroidContext(context);
    return ret;
  }

  /// <summary>
  /// Property over a native getter and setter; no value is cached on the managed side.
  /// </summary>
  public bool EXPERIMENT_MAINTAIN_RESOLUTION {
    set {
      WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_get(swigCPtr);
      return ret;
    } 
  }

}

}
