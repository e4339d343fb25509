namespace WebRtcCSharp {

/// <summary>
/// Values follow the native order; CsPeerEventType mirrors them name by name.
/// </summary>
public enum AsyncPeerEventType {
  CreateOfferSuccess,
  CreateOfferFailed,
  CreateAnswerSuccess,
  CreateAnswerFailed,
  SetLocalDescriptionSuccess,
  SetLocalDescriptionFailed,
  SetRemoteDescriptionSuccess,
  SetRemoteDescriptionFailed,
  CandidateReady,
  GatherComplete,
  ConnectionEstablished,
  RemoteStreamAdded,
  DataChannelCreated,
  ReceivedFirstIncomingAudioPacket
}

}
