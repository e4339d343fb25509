namespace WebRtcCSharp {

/// <summary>
/// Tells which getter of AsyncPeerEventArgs holds the content of an event.
/// </summary>
public enum AsyncPeerEventContentType {
  None,
  String,
  MediaStream,
  DataChannel
}

}
