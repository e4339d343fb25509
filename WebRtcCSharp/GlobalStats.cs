namespace WebRtcCSharp {
/// <summary>
/// Native statistics: while active, every connected peer adds one JSON object about itself each
/// second.
/// </summary>
public class GlobalStats {
  public static void SetActive(bool active) {
    WebRtcSwigPINVOKE.GlobalStats_SetActive(active);
  }

  public static bool HasStats() {
    bool ret = WebRtcSwigPINVOKE.GlobalStats_HasStats();
    return ret;
  }

  public static string Dequeue() {
    string ret = WebRtcSwigPINVOKE.GlobalStats_Dequeue();
    return ret;
  }

}

}
