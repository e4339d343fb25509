/*
 * Runs the scenario against a REST host and a signaling host: the REST side creates the channel,
 * issues a token per user and deletes the channel again, while each user gets a signaling
 * connection whose events are printed with that user's name. Between steps the program waits for a
 * condition or for a fixed time, and goes on either way.
 */
using System;
using System.Net;
using System.Threading;
using Byn.Awrtc;
using Byn.Awrtc.Base;
using Byn.XirSys;

/// <summary>
/// Creates a channel, connects two users to it, sends a direct and a broadcast message, lets one
/// user leave and deletes the channel again.
/// Usage: XirSysExample [rest host] [signaling host], e.g. 127.0.0.1:5443 ws://127.0.0.1:5080/ws
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string restHost = args.Length > 0 ? args[0] : "127.0.0.1:5443";
        string signalingHost = args.Length > 1 ? args[1] : "ws://127.0.0.1:5080/ws";
        // The replacement server makes its own self-signed certificate.
        ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => true;
        SLog.SetLogLevel(SLog.Level.Warnings);

        var json = new JsonProcessor();
        var rest = new XirSysTestRest(json, restHost);
        // The process ID makes the channel name differ per run, e.g. example4711.
        string channel = "example" + Environment.ProcessId;
        rest.CreateChannel(channel, (sender, a) => Console.WriteLine("create channel " + channel + ": " + a.Success));
        var alice = Connect(rest, json, channel, "alice", signalingHost);
        var bob = Connect(rest, json, channel, "bob", signalingHost);
        // Gives alice up to five seconds to list bob among her peers.
        SpinWait.SpinUntil(() => alice.Peers.Contains("bob"), 5000);

        alice.SendMessage("hello bob", "bob");
        bob.SendMessage("hello everyone");
        Thread.Sleep(500);
        // Bob leaves first, so alice is still connected to print his departure.
        bob.Dispose();
        Thread.Sleep(500);
        alice.Dispose();

        rest.DeleteChannel(channel, (sender, a) => Console.WriteLine("delete channel " + channel + ": " + a.Success));
        rest.GetSignalingHost((sender, a) => Console.WriteLine("signaling host: " + a.Value));
    }

    static XirSysSignaling Connect(XirSysTestRest rest, IJsonProcessor json, string channel, string user, string signalingHost)
    {
        string token = null;
        // Connect reads token right after GetToken returns, so the callback must have run by then;
        // otherwise token is still null.
        rest.GetToken(channel, user, (sender, a) => token = a.Value);
        var signaling = new XirSysSignaling(json, new WebsocketFactory());
        var ready = new ManualResetEventSlim();
        // Handlers are attached before Connect, so events raised while connecting are not missed.
        signaling.Ready += name =>
        {
            Console.WriteLine(user + ": ready as " + name + ", users: " + string.Join(",", signaling.Peers));
            ready.Set();
        };
        signaling.PeerConnected += name => Console.WriteLine(user + ": joined: " + name);
        signaling.PeerRemoved += name => Console.WriteLine(user + ": left: " + name);
        signaling.UserMessage += m => Console.WriteLine(user + ": message from " + m.From + ": " + m.Message);
        signaling.Closed += reason => Console.WriteLine(user + ": closed " + reason);
        signaling.Connect(signalingHost, token);
        // After five seconds without Ready, the connection is returned anyway.
        if (!ready.Wait(5000))
        {
            Console.WriteLine(user + ": no user list received");
        }
        return signaling;
    }
}
