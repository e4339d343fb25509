/*
 * Wraps a native data channel observer with three callbacks; calling any of them from managed code
 * forwards to the native object. It is the type that DataChannelInterface.RegisterObserver
 * accepts.
 */
namespace WebRtcCSharp {
 using System;
using System.Runtime.InteropServices;

public class DataChannelObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataChannelObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// An owning instance cannot be freed here: the flag is cleared and MethodAccessException is
  /// thrown with the handle still set. A non-owning instance only zeroes its handle. This class
  /// declares no finalizer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void OnStateChange() {
    WebRtcSwigPINVOKE.DataChannelObserver_OnStateChange(swigCPtr);
  }

  /// <summary>
  /// A null buffer becomes a zero handle, and any exception recorded natively is rethrown.
  /// </summary>
  public virtual void OnMessage(DataBuffer buffer) {
    WebRtcSwigPINVOKE.DataChannelObserver_OnMessage(swigCPtr, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void OnBufferedAmountChange(ulong sent_data_size) {
    WebRtcSwigPINVOKE.DataChannelObserver_OnBufferedAmountChange(swigCPtr, sent_data_size);
  }

}
}
