/*
 * Builds each scene from engine objects, fills the inspector fields the scripts read, acts as the
 * user and steps frames through HostLoop, then prints what the scene shows. Fields are set right
 * after AddComponent, when only Awake and OnEnable have run, and must be in place before the next
 * frame calls Start. RunUntil with a condition that never holds just runs frames for the given
 * time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of each scene: the objects the scene holds, their inspector fields, the
/// buttons a user presses, and the frames. Each scene prints what it shows.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each UI element gets its own object, named so that the Describe output tells them apart.
    /// </summary>
    static T Ui<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static MinRtc NewMinRtc(string name, bool sender, MinRtc.IceMode mode)
    {
        var app = new GameObject(name).AddComponent<MinRtc>();
        app._IsSender = sender;
        app._IceMode = mode;
        app._LocalVideo = Ui<RawImage>(name + " local video");
        app._RemoteVideo = Ui<RawImage>(name + " remote video");
        app._Input = Ui<InputField>(name + " input");
        app._Output = Ui<InputField>(name + " output");
        return app;
    }

    /// <summary>
    /// The user copies what one side wrote to its output into the input of the other side.
    /// </summary>
    static void Copy(MinRtc from, MinRtc to)
    {
        // If 15 seconds pass with no output, the empty text is copied anyway.
        HostLoop.RunUntil(() => from._Output.text.Length > 0, 15);
        // Frames keep running a tenth of a second longer before the text is read.
        HostLoop.RunUntil(() => false, 0.1f);
        to._Input.text = from._Output.text;
        to.ReceiveSignaling(to._Input.text);
    }

    public static string Describe(RawImage image)
    {
        // A missing texture and one that is not a Texture2D both print as no texture.
        var tex = image.texture as Texture2D;
        if (tex == null)
        {
            return image.name + ": no texture";
        }
        var p = tex.GetRawTextureData();
        // Take(4) gives the first pixel of 4-byte data: a 2x2 texture has 16 bytes, of which the
        // first four print, e.g. 255,0,0,255.
        return image.name + ": " + tex.width + "x" + tex.height + ", first pixel " + string.Join(",", p.Take(4));
    }

    public static MinRtc[] MinRtcScene(MinRtc.IceMode mode)
    {
        var sender = NewMinRtc("Sender", true, mode);
        var receiver = NewMinRtc("Receiver", false, mode);
        Copy(sender, receiver);
        Copy(receiver, sender);
        // Waits up to 10 seconds for the receiver's remote image to get a texture; one more frame
        // then runs before printing.
        HostLoop.RunUntil(() => receiver._RemoteVideo.texture != null, 10);
        HostLoop.Frame();
        Console.WriteLine(Describe(sender._LocalVideo));
        Console.WriteLine(Describe(receiver._RemoteVideo));
        return new[] { sender, receiver };
    }

    public static StatsPrint StatsScene()
    {
        // Start is taken a second early, so a JSON file written in the second before this call
        // also counts as written.
        var start = DateTime.Now.AddSeconds(-1);
        MinRtcScene(MinRtc.IceMode.SendOnGatherComplete);
        var stats = new GameObject("Stats").AddComponent<StatsPrint>();
        stats._WriteToFile = true;
        HostLoop.RunUntil(() => false, 2.5f);
        // Only the working directory is searched, and the .deps and .runtimeconfig JSON files of
        // the .NET build are left out.
        foreach (var file in Directory.GetFiles(".", "*.json").Where(f => File.GetLastWriteTime(f) >= start && !f.Contains(".deps.") && !f.Contains(".runtimeconfig.")))
        {
            Console.WriteLine("written: " + Path.GetFileName(file));
        }
        return stats;
    }

    public static IosHelperUiScript IosHelperScene()
    {
        var ui = new GameObject("IosHelper").AddComponent<IosHelperUiScript>();
        ui.exampleAudio = new AudioClip() { name = "example" };
        ui.audioOnOffSource = new GameObject("Audio").AddComponent<AudioSource>();
        ui.audioOnOffSource.clip = ui.exampleAudio;
        ui.audioOnOffText = Ui<Text>("audioOnOffText");
        ui.audioResetText = Ui<Text>("audioResetText");
        ui.setAudioSessionActiveText = Ui<Text>("setAudioSessionActiveText");
        ui.setAudioSessionInactiveText = Ui<Text>("setAudioSessionInactiveText");
        ui.testPluginText = Ui<Text>("testPluginText");
        // This frame runs the script's Start with all fields set.
        HostLoop.Frame();

        for (int i = 0; i < 2; i++)
        {
            ui.ToggleAudioOnOff();
            Console.WriteLine("ToggleAudioOnOff: " + ui.audioOnOffText.text);
        }
        for (int i = 0; i < 2; i++)
        {
            ui.AudioReset();
            // Destroy calls only take effect at the end of a frame, so a frame runs before the
            // object is inspected.
            HostLoop.Frame();
            // audioOnOffSource sits on its own object, so an AudioSource found on the IosHelper
            // object was added while the scene ran.
            var source = ui.gameObject.GetComponent<AudioSource>();
            Console.WriteLine("AudioReset: " + ui.audioResetText.text + ", runtime source: "
                + (source == null ? "none" : "looping " + source.loop + ", playing " + source.isPlaying));
        }
        ui.IosInit();
        Console.WriteLine("native: " + WebRtcCSharp.RTCPeerConnectionFactory.GetDebugDeviceInfo());
        // The native plugin reports audio session changes through SendMessage.
        ui.gameObject.SendMessage("UnitySetAudioSessionActive");
        ui.gameObject.SendMessage("UnitySetAudioSessionInactive");
        Console.WriteLine("session: " + ui.setAudioSessionActiveText.text + " / " + ui.setAudioSessionInactiveText.text);
        return ui;
    }

    public static CustomSignalingApp[] CustomSignalingScene()
    {
        var apps = new CustomSignalingApp[2];
        for (int i = 0; i < 2; i++)
        {
            string name = i == 0 ? "Sender" : "Receiver";
            apps[i] = new GameObject(name).AddComponent<CustomSignalingApp>();
            apps[i].uSender = i == 0;
            apps[i].uVideoOutput = Ui<RawImage>(name + " video");
        }
        // The receiver connects after its 5 second wait.
        HostLoop.RunUntil(() => apps[1].uVideoOutput.texture != null, 15);
        // One more frame runs; if the wait timed out, the receiver prints as no texture.
        HostLoop.Frame();
        Console.WriteLine(Describe(apps[0].uVideoOutput));
        Console.WriteLine(Describe(apps[1].uVideoOutput));
        return apps;
    }

    /// <summary>
    /// Two call apps, the first with audio on, the second with audio off; both press Join with
    /// the same address. The second one receives the first one's audio.
    /// </summary>
    public static RawAudioExample[] RawAudioScene(float seconds)
    {
        var apps = new RawAudioExample[2];
        for (int i = 0; i < 2; i++)
        {
            var go = new GameObject(i == 0 ? "Caller A" : "Caller B");
            var ui = go.AddComponent<Byn.Awrtc.Unity.CallAppUi>();
            ui.uAudioToggle = Ui<Toggle>(go.name + " audio");
            ui.uAudioToggle.isOn = i == 0;
            ui.uVideoToggle = Ui<Toggle>(go.name + " video");
            apps[i] = go.AddComponent<RawAudioExample>();
        }
        // This frame runs Start on both objects before either presses Join.
        HostLoop.Frame();
        apps[0].Join("rawaudio");
        // A frame passes between the joins, so Caller A has joined and been stepped once before
        // Caller B joins with the same address.
        HostLoop.Frame();
        apps[1].Join("rawaudio");
        HostLoop.RunUntil(() => false, seconds);
        return apps;
    }
}
