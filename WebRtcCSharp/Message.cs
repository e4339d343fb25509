/*
 * Wraps a native message object behind a handle, reads its size, and passes a byte pointer and
 * length to fetch its data; native errors surface as managed exceptions after each call.
 */
namespace WebRtcCSharp {
  using System;
  using System.Runtime.InteropServices;
  public class Message : global::System.IDisposable {
    private System.Runtime.InteropServices.HandleRef swigCPtr;
    /// <summary>
    /// When true, this wrapper deletes the native object on disposal.
    /// </summary>
    private bool swigCMemOwnBase;
    internal Message(System.IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
    }
    internal static System.Runtime.InteropServices.HandleRef getCPtr(Message obj) {
      // A null wrapper maps to a zero handle.
      return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
    }
    ~Message() {
      Dispose();
    }
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != System.IntPtr.Zero) {
          if (swigCMemOwnBase) {
            // Cleared before deleting so a repeated Dispose cannot delete twice.
            swigCMemOwnBase = false;
            WebRtcSwigPINVOKE.delete_Message(swigCPtr);
          }
          // Zeroing the handle makes later Dispose calls do nothing.
          swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }
        global::System.GC.SuppressFinalize(this);
      }
    }
  
    /// <summary>
    /// Creates a new native message that this wrapper owns.
    /// </summary>
    public Message() : this(WebRtcSwigPINVOKE.new_Message(), true) {
    }
  
    public uint GetSize() {
      uint ret = WebRtcSwigPINVOKE.Message_GetSize(swigCPtr);
      // Errors raised inside the native call are stored and rethrown here.
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  
    public bool GetData(SWIGTYPE_p_unsigned_char ptr, uint length) {
      bool ret = WebRtcSwigPINVOKE.Message_GetData(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(ptr), length);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  
  }
}
