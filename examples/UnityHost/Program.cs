/*
 * Runs the scene named by the first argument, then ends it with HostLoop.Clear, which destroys
 * every object so that their OnDisable and OnDestroy run.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs one scene: minrtc [TrickeIce|SendOnGatherComplete|SendOnTimeout], stats, ioshelper,
/// customsignaling or rawaudio.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "";
        switch (scene)
        {
            case "minrtc":
                // The mode must name an IceMode member exactly, or Enum.Parse throws.
                Scenes.MinRtcScene(args.Length > 1 ? Enum.Parse<MinRtc.IceMode>(args[1]) : MinRtc.IceMode.SendOnGatherComplete);
                break;
            case "stats":
                Scenes.StatsScene();
                break;
            case "customsignaling":
                Scenes.CustomSignalingScene();
                break;
            case "rawaudio":
                // Frames run for one second after both calls have joined.
                Scenes.RawAudioScene(1);
                break;
            case "ioshelper":
                Scenes.IosHelperScene();
                break;
            default:
                Console.WriteLine("usage: UnityHost minrtc [ice mode] | stats | ioshelper | customsignaling | rawaudio");
                // No scene ran, so there is nothing to clear.
                return 2;
        }
        HostLoop.Clear();
        return 0;
    }
}
