/*
 * Static checks that leave it to native code to tell whether a JSON string is a session
 * description or an ICE candidate; C# parses nothing itself.
 */
namespace WebRtcCSharp {
/// <summary>
/// Helpers of the native wrapper for handling signaling messages.
/// </summary>
public class WebRtcWrap {
  public static bool IsSessionDescriptionJson(string json) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsSessionDescriptionJson(json);
    // An error recorded by the native call is rethrown here instead of its result being returned.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool IsIceCandidateJson(string json) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsIceCandidateJson(json);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
