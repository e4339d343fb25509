/*
 * Holds a native reference to a peer-connection factory, and each instance owns or borrows one
 * native handle. Each instance method calls a RTCPeerConnectionFactoryRef_ entry point in
 * WebRtcSwigPINVOKE with that handle first. Besides the factory operations mirrored from
 * RTCPeerConnectionFactory, it offers three public constructors and swap. It also has AddRef and
 * Release, plus get, __deref__ and release, which reach the pointee as a borrowed
 * RTCPeerConnectionFactory. Dispose and the finalizer share the same locked teardown, which
 * deletes the native reference only while swigCMemOwn is set. Several calls check for a pending
 * native error and rethrow it.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCPeerConnectionFactoryRef : IDisposable {
  /// <summary>
  /// Native handle for this reference; Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native reference. It is protected, so a subclass sees the same
  /// flag.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Every public constructor chains here and passes true, so each reference built from managed
  /// code is owned by its wrapper.
  /// </summary>
  internal RTCPeerConnectionFactoryRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper gives a zero handle. This is how the copy constructor and
  /// swap(RTCPeerConnectionFactoryRef) pass another wrapper's handle.
  /// </summary>
  internal static HandleRef getCPtr(RTCPeerConnectionFactoryRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionFactoryRef() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before delete_RTCPeerConnectionFactoryRef, so a second call cannot delete
  /// twice, and then the handle is zeroed. A borrowed wrapper only zeroes the handle. There is no
  /// base call, because the class implements IDisposable directly.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactoryRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a default native reference with no arguments, owned by this wrapper.
  /// </summary>
  public RTCPeerConnectionFactoryRef() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new reference from a factory wrapper's pointer; a null p passes a zero pointer. The
  /// new wrapper's handle and ownership are separate from p, so disposing one leaves the other's
  /// handle untouched.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactory p) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_1(RTCPeerConnectionFactory.getCPtr(p)), true) {
  }

  /// <summary>
  /// Copies from r's handle, then throws any error the native copy left pending. At that point the
  /// wrapper is already constructed and marked as owning.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactoryRef r) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_2(RTCPeerConnectionFactoryRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// get, __deref__ and release each wrap the returned pointer as an RTCPeerConnectionFactory with
  /// the ownership argument false. A zero pointer gives null.
  /// </summary>
  public RTCPeerConnectionFactory get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_get(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  public RTCPeerConnectionFactory __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef___deref__(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The result is still created with ownership false, and this reference's own handle and flag are
  /// left unchanged on the managed side.
  /// </summary>
  public RTCPeerConnectionFactory release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_release(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Takes a raw pointer-to-pointer wrapper. Unlike the other overload, it does not check for a
  /// pending native error afterwards.
  /// </summary>
  public void swap(SWIGTYPE_p_p_RTCPeerConnectionFactory pp) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_RTCPeerConnectionFactory.getCPtr(pp));
  }

  /// <summary>
  /// Only the native contents are exchanged; both managed wrappers keep their own handles and
  /// ownership flags. A null r passes a zero handle.
  /// </summary>
  public void swap(RTCPeerConnectionFactoryRef r) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_1(swigCPtr, RTCPeerConnectionFactoryRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// An instance method here, so it needs a live reference, whereas RTCPeerConnectionFactory.Create
  /// is static. The result is a new owning reference.
  /// </summary>
  public RTCPeerConnectionFactoryRef Create() {
    RTCPeerConnectionFactoryRef ret = new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Create(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Takes this reference's handle, unlike the static ForceDummyAudio on RTCPeerConnectionFactory.
  /// </summary>
  public void ForceDummyAudio(bool doDummyAudio) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_ForceDummyAudio(swigCPtr, doDummyAudio);
  }

  public void AddVideoCaptureFactory(SWIGTYPE_p_std__shared_ptrT_IVideoCapturerFactory_t factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddVideoCaptureFactory(swigCPtr, SWIGTYPE_p_std__shared_ptrT_IVideoCapturerFactory_t.getCPtr(factory));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_IsInitialized(swigCPtr);
    return ret;
  }

  public bool Initialize() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Initialize(swigCPtr);
    return ret;
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public bool HasGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Same pattern as the factory: the configuration goes by handle (zero when null), and the result
  /// is owned. A pending native error is thrown before returning.
  /// </summary>
  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public AsyncPeerRef CreateAsyncPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    AsyncPeerRef ret = new AsyncPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreateAsyncPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance counterpart of the static GetDebugDeviceInfo on RTCPeerConnectionFactory. The string
  /// from the native call is returned unchanged.
  /// </summary>
  public string GetDebugDeviceInfo() {
    string ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(swigCPtr);
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void EnableDebugVideo(bool state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EnableDebugVideo(swigCPtr, state);
  }

  public StringVector GetVideoDevices() {
    StringVector ret = new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoDevices(swigCPtr), true);
    return ret;
  }

  public VideoInputRef GetVideoInput() {
    VideoInputRef ret = new VideoInputRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoInput(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t GetThreads() {
    SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetThreads(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Returns a borrowed thread wrapper, or null when the native side returns a zero pointer.
  /// GetThreads, by contrast, returns an owning wrapper.
  /// </summary>
  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetSignalingThread(swigCPtr);
    SWIGTYPE_p_rtc__Thread ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_webrtc__AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioDeviceModule(swigCPtr);
    SWIGTYPE_p_webrtc__AudioDeviceModule ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_webrtc__AudioDeviceModule(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Returns an owning vector wrapper; GetAudioOutputDevices follows the same pattern.
  /// </summary>
  public MediaDeviceVector GetAudioInputDevices() {
    MediaDeviceVector ret = new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioInputDevices(swigCPtr), true);
    return ret;
  }

  public MediaDeviceVector GetAudioOutputDevices() {
    MediaDeviceVector ret = new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioOutputDevices(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The pending-error check runs before the return, so a native failure surfaces as an exception
  /// rather than as the returned boolean.
  /// </summary>
  public bool SelectAudioInputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SelectAudioInputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SelectAudioOutputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SelectAudioOutputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance counterpart of the static InitAndroidContext; the IntPtr context is passed through
  /// unconverted.
  /// </summary>
  public bool InitAndroidContext(IntPtr context) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_InitAndroidContext(swigCPtr, context);
    return ret;
  }

  /// <summary>
  /// Both accessors go straight to native code on each use; nothing is cached here.
  /// </summary>
  public bool EXPERIMENT_MAINTAIN_RESOLUTION {
    set {
      WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Does not change swigCMemOwn, so Dispose still deletes this wrapper's native reference at most
  /// once.
  /// </summary>
  public void AddRef() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddRef(swigCPtr);
  }

  /// <summary>
  /// The native result is cast directly to RefCountReleaseStatus. No managed state changes, so this
  /// wrapper's handle and ownership flag stay as they were.
  /// </summary>
  public RefCountReleaseStatus Release() {
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Release(swigCPtr);
    return ret;
  }

}

}
