using Byn.Awrtc.Unity;
using UnityEngine;
using System;
using Byn.Awrtc.Native;
using Byn.Awrtc;

//Example to make the sender send raw audio data.
//OnCallEvent will simply print the first data byte of the received audio
public class RawAudioExample : CallApp
{
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        
    }

    protected override void OnCallFactoryReady()
    {
        NativeWebRtcCallFactory factory = UnityCallFactory.Instance.InternalFactory as NativeWebRtcCallFactory;
        // Mutes playback for the whole factory, so received audio is not heard. The frames still
        // reach Call_CallEvent.
        factory.SetGlobalSpeakerMute(true);
    }

    public override MediaConfig CreateMediaConfig()
    {
        // Audio and video follow the UI toggles at the moment the config is built. Resolution is
        // bounded to 160x120 through 1920x1080, preferring 320x240.
        return new NativeMediaConfig()
        {
            AudioOptions =
            {
                echo_cancellation = true,
                extended_filter_aec = true,
                delay_agnostic_aec = true,
                rawAudioAccess = true
            },
            Audio = mUi.uAudioToggle.isOn,
            Video = mUi.uVideoToggle.isOn,
            MinWidth = 160,
            MinHeight = 120,
            MaxWidth = 1920,
            MaxHeight = 1080,
            IdealWidth = 320,
            IdealHeight = 240
        };
    }

    //Called for system events and custom events
    protected override void Call_CallEvent(object sender, CallEventArgs e)
    {
        //Print general events via log (default implementation)
        base.Call_CallEvent(sender, e);

        // Other event types yield null here and pass untouched.
        AudioFramesUpdateEventArgs audioFramesEvent = e as AudioFramesUpdateEventArgs;
        //use data and delete the frame (alternatively use the byte[] and on dispose call datafinished)
        
        if (audioFramesEvent != null)
        {
            //warning this is potentially a big spam
            Debug.Log("Sample rate: " + audioFramesEvent.Frame.SampleRate + " first byte:" + audioFramesEvent.Frame.Buffer[0]);
            // The frame is disposed in this handler and not used afterwards.
            audioFramesEvent.Frame.Dispose();
            
        }
    }
}
