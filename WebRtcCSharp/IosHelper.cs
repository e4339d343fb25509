namespace WebRtcCSharp {
/// <summary>
/// Mobile audio session helpers of the native library.
/// </summary>
public class IosHelper {
  public static void InitAudioLayer() {
    WebRtcSwigPINVOKE.IosHelper_InitAudioLayer();
  }

}

}
