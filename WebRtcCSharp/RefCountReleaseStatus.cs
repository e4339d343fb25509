/*
 * Enumerates two release statuses under their native names.
 */
namespace WebRtcCSharp {

public enum RefCountReleaseStatus {
  kDroppedLastRef,
  kOtherRefsRemained
}

}
