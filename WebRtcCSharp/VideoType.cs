/*
 * Pixel formats for video data; kUnknown, the first member, is value 0 and so the default.
 */
namespace WebRtcCSharp {

public enum VideoType {
  kUnknown,
  kI420,
  kIYUV,
  kRGB24,
  kABGR,
  kARGB,
  kARGB4444,
  kRGB565,
  kARGB1555,
  kYUY2,
  kYV12,
  kUYVY,
  kMJPEG,
  kNV21,
  kNV12,
  kBGRA
}

}
