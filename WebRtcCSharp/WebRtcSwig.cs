/*
 * Exposes native video utilities as static methods: buffer sizing, frame extraction and
 * conversion, scaling, quality metrics between two frames or buffers, FourCC helpers, integer math
 * and a set of native connection tests. Methods unwrap typed pointer arguments with getCPtr, cast
 * enum arguments to int, call the matching native function and return its result unchanged;
 * several then rethrow an exception the native side left pending. Overloads differ only in which
 * native entry point they reach, chosen by the argument types at compile time.
 */
namespace WebRtcCSharp {
public class WebRtcSwig {
  public static double sin(double x) {
    double ret = WebRtcSwigPINVOKE.sin(x);
    return ret;
  }

  /// <summary>
  /// Read from native on every access rather than cached.
  /// </summary>
  public static double kPerfectPSNR {
    get {
      double ret = WebRtcSwigPINVOKE.kPerfectPSNR_get();
      return ret;
    } 
  }

  /// <summary>
  /// VideoType is sent as its integer value, so the managed and native numbering of video types
  /// must match.
  /// </summary>
  public static uint CalcBufferSize(VideoType type, int width, int height) {
    uint ret = WebRtcSwigPINVOKE.CalcBufferSize((int)type, width, height);
    return ret;
  }

  /// <summary>
  /// Unlike the properties, this value is fetched once, when the class is first initialized, and
  /// never refreshed.
  /// </summary>
  public static readonly int VIDEO_INPUT_API = WebRtcSwigPINVOKE.VIDEO_INPUT_API_get();
  /// <summary>
  /// The caller supplies the destination buffer and its size; this wrapper passes both through
  /// without checking them.
  /// </summary>
  public static int ExtractBuffer(SWIGTYPE_p_rtc__scoped_refptrT_I420BufferInterface_t input_frame, uint size, SWIGTYPE_p_unsigned_char buffer) {
    int ret = WebRtcSwigPINVOKE.ExtractBuffer__SWIG_0(SWIGTYPE_p_rtc__scoped_refptrT_I420BufferInterface_t.getCPtr(input_frame), size, SWIGTYPE_p_unsigned_char.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int ExtractBuffer(SWIGTYPE_p_VideoFrame input_frame, uint size, SWIGTYPE_p_unsigned_char buffer) {
    int ret = WebRtcSwigPINVOKE.ExtractBuffer__SWIG_1(SWIGTYPE_p_VideoFrame.getCPtr(input_frame), size, SWIGTYPE_p_unsigned_char.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int ConvertFromI420(SWIGTYPE_p_VideoFrame src_frame, VideoType dst_video_type, int dst_sample_size, SWIGTYPE_p_unsigned_char dst_frame) {
    int ret = WebRtcSwigPINVOKE.ConvertFromI420(SWIGTYPE_p_VideoFrame.getCPtr(src_frame), (int)dst_video_type, dst_sample_size, SWIGTYPE_p_unsigned_char.getCPtr(dst_frame));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned handle is wrapped before the pending-exception check, so if an exception is
  /// rethrown the new wrapper is simply dropped.
  /// </summary>
  public static SWIGTYPE_p_rtc__scoped_refptrT_I420BufferInterface_t ScaleVideoFrameBuffer(SWIGTYPE_p_I420BufferInterface source, int dst_width, int dst_height) {
    SWIGTYPE_p_rtc__scoped_refptrT_I420BufferInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_I420BufferInterface_t(WebRtcSwigPINVOKE.ScaleVideoFrameBuffer(SWIGTYPE_p_I420BufferInterface.getCPtr(source), dst_width, dst_height), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double I420SSE(SWIGTYPE_p_I420BufferInterface ref_buffer, SWIGTYPE_p_I420BufferInterface test_buffer) {
    double ret = WebRtcSwigPINVOKE.I420SSE(SWIGTYPE_p_I420BufferInterface.getCPtr(ref_buffer), SWIGTYPE_p_I420BufferInterface.getCPtr(test_buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double I420PSNR(SWIGTYPE_p_VideoFrame ref_frame, SWIGTYPE_p_VideoFrame test_frame) {
    // The VideoFrame overloads of I420PSNR and I420SSIM return without the pending-exception check
    // that their buffer overloads make.
    double ret = WebRtcSwigPINVOKE.I420PSNR__SWIG_0(SWIGTYPE_p_VideoFrame.getCPtr(ref_frame), SWIGTYPE_p_VideoFrame.getCPtr(test_frame));
    return ret;
  }

  public static double I420PSNR(SWIGTYPE_p_I420BufferInterface ref_buffer, SWIGTYPE_p_I420BufferInterface test_buffer) {
    double ret = WebRtcSwigPINVOKE.I420PSNR__SWIG_1(SWIGTYPE_p_I420BufferInterface.getCPtr(ref_buffer), SWIGTYPE_p_I420BufferInterface.getCPtr(test_buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double I420SSIM(SWIGTYPE_p_VideoFrame ref_frame, SWIGTYPE_p_VideoFrame test_frame) {
    double ret = WebRtcSwigPINVOKE.I420SSIM__SWIG_0(SWIGTYPE_p_VideoFrame.getCPtr(ref_frame), SWIGTYPE_p_VideoFrame.getCPtr(test_frame));
    return ret;
  }

  public static double I420SSIM(SWIGTYPE_p_I420BufferInterface ref_buffer, SWIGTYPE_p_I420BufferInterface test_buffer) {
    double ret = WebRtcSwigPINVOKE.I420SSIM__SWIG_1(SWIGTYPE_p_I420BufferInterface.getCPtr(ref_buffer), SWIGTYPE_p_I420BufferInterface.getCPtr(test_buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// All planes, strides and sizes go straight to native; the caller must size tmp_buffer and the
  /// destination planes for the given dimensions.
  /// </summary>
  public static void NV12Scale(SWIGTYPE_p_unsigned_char tmp_buffer, SWIGTYPE_p_unsigned_char src_y, int src_stride_y, SWIGTYPE_p_unsigned_char src_uv, int src_stride_uv, int src_width, int src_height, SWIGTYPE_p_unsigned_char dst_y, int dst_stride_y, SWIGTYPE_p_unsigned_char dst_uv, int dst_stride_uv, int dst_width, int dst_height) {
    WebRtcSwigPINVOKE.NV12Scale(SWIGTYPE_p_unsigned_char.getCPtr(tmp_buffer), SWIGTYPE_p_unsigned_char.getCPtr(src_y), src_stride_y, SWIGTYPE_p_unsigned_char.getCPtr(src_uv), src_stride_uv, src_width, src_height, SWIGTYPE_p_unsigned_char.getCPtr(dst_y), dst_stride_y, SWIGTYPE_p_unsigned_char.getCPtr(dst_uv), dst_stride_uv, dst_width, dst_height);
  }

  public static int ConvertVideoType(VideoType video_type) {
    int ret = WebRtcSwigPINVOKE.ConvertVideoType((int)video_type);
    return ret;
  }

  /// <summary>
  /// Queried from native on each access, like kPerfectPSNR.
  /// </summary>
  public static uint FOURCC_ANY {
    get {
      uint ret = WebRtcSwigPINVOKE.FOURCC_ANY_get();
      return ret;
    } 
  }

  public static uint CanonicalFourCC(uint fourcc) {
    uint ret = WebRtcSwigPINVOKE.CanonicalFourCC(fourcc);
    return ret;
  }

  /// <summary>
  /// The returned string is whatever the native call marshals back; no conversion happens here.
  /// </summary>
  public static string GetFourccName(uint fourcc) {
    string ret = WebRtcSwigPINVOKE.GetFourccName(fourcc);
    return ret;
  }

  /// <summary>
  /// No argument checks are made here, so zero or negative inputs reach native as given.
  /// </summary>
  public static int GreatestCommonDivisor(int a, int b) {
    int ret = WebRtcSwigPINVOKE.GreatestCommonDivisor(a, b);
    return ret;
  }

  public static int LeastCommonMultiple(int a, int b) {
    int ret = WebRtcSwigPINVOKE.LeastCommonMultiple(a, b);
    return ret;
  }

  /// <summary>
  /// Each test runner returns the native result code unchanged; this class assigns no meaning to
  /// its value.
  /// </summary>
  public static int WrapTestConnection_PollingDataChannelTest() {
    int ret = WebRtcSwigPINVOKE.WrapTestConnection_PollingDataChannelTest();
    return ret;
  }

  public static int WrapTestConnection_PollingVideoTest() {
    int ret = WebRtcSwigPINVOKE.WrapTestConnection_PollingVideoTest();
    return ret;
  }

  public static int WrapTestConnection_VideoStatsTest() {
    int ret = WebRtcSwigPINVOKE.WrapTestConnection_VideoStatsTest();
    return ret;
  }

  public static int WrapTestConnection_GenericVideoCapturerTest() {
    int ret = WebRtcSwigPINVOKE.WrapTestConnection_GenericVideoCapturerTest();
    return ret;
  }

  public static int WrapTestConnection_AudioSelectionTest() {
    int ret = WebRtcSwigPINVOKE.WrapTestConnection_AudioSelectionTest();
    return ret;
  }

}

}
