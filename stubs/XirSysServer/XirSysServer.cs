// Stand-in for the hosted XirSys REST and websocket servers, which can't be reached here. It runs on
// 127.0.0.1 only: REST over HTTPS with a self-signed certificate made at start, the websocket over
// plain HTTP. Channels, tokens, presence and message routing are kept in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Text.Json.Nodes;

namespace XirSysServer
{
    public class Server
    {
        class Token
        {
            public string Channel;
            public string User;
            public DateTime Expires;
        }

        class Member
        {
            public string Name;
            public string Path;
            public string Channel;
            public WebSocket Socket;
            public SemaphoreSlim SendLock = new SemaphoreSlim(1);
        }

        readonly string mAuth;
        readonly ConcurrentDictionary<string, bool> mChannels = new ConcurrentDictionary<string, bool>();
        readonly ConcurrentDictionary<string, Token> mTokens = new ConcurrentDictionary<string, Token>();
        readonly List<Member> mMembers = new List<Member>();
        WebApplication mApp;

        /// <summary>
        /// https://127.0.0.1:port host of the REST API and ws://127.0.0.1:port/ws of the websocket,
        /// known once started.
        /// </summary>
        public string RestHost { get; private set; }
        public string SignalingHost { get; private set; }

        public Server(string user, string secret)
        {
            mAuth = "Basic " + Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(user + ":" + secret));
        }

        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: XirSysServer <rest https port> <websocket port> <user> <secret>");
                Environment.Exit(2);
            }
            var server = new Server(args[2], args[3]);
            server.Start(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine("REST: " + server.RestHost + " websocket: " + server.SignalingHost);
            server.mApp.WaitForShutdown();
        }

        /// <summary>
        /// Port 0 picks a free port.
        /// </summary>
        public void Start(int restPort, int wsPort)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            // This certificate is self-signed and made fresh at each start, so clients must be set
            // to accept it, unlike the hosted XirSys REST service, whose certificate is issued by
            // a public authority.
            var cert = MakeCertificate();
            builder.WebHost.ConfigureKestrel(k =>
            {
                k.Listen(IPAddress.Loopback, restPort, o => o.UseHttps(cert));
                k.Listen(IPAddress.Loopback, wsPort);
            });
            mApp = builder.Build();
            mApp.UseWebSockets();
            mApp.Use(async (ctx, next) =>
            {
                // REST only over https, the websocket only over plain http.
                if (ctx.Request.IsHttps == ctx.Request.Path.StartsWithSegments("/ws"))
                {
                    ctx.Response.StatusCode = 404;
                }
                else if (ctx.Request.IsHttps && ctx.Request.Headers.Authorization != mAuth)
                {
                    ctx.Response.StatusCode = 401;
                    await ctx.Response.WriteAsync(Error("unauthorized"));
                }
                else
                {
                    await next();
                }
            });
            mApp.MapPut("/_ns/{channel}", (string channel) =>
                mChannels.TryAdd(channel, true) ? Ok(channel) : Error("channel_exists"));
            mApp.MapDelete("/_ns/{channel}", (string channel) =>
                mChannels.TryRemove(channel, out _) ? Ok(channel) : Error("channel_not_found"));
            mApp.MapPut("/_token/{channel}", (string channel, string k, int expire) =>
            {
                if (!mChannels.ContainsKey(channel) || string.IsNullOrEmpty(k))
                {
                    return Error("channel_not_found");
                }
                string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
                mTokens[token] = new Token() { Channel = channel, User = k, Expires = DateTime.UtcNow.AddSeconds(expire) };
                return Ok(token);
            });
            mApp.Map("/ws/v2/{token}", (Func<HttpContext, string, Task>)Join);
            mApp.StartAsync().Wait();
            var addresses = mApp.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>()
                .Features.Get<IServerAddressesFeature>().Addresses;
            RestHost = addresses.First(a => a.StartsWith("https")).Substring("https://".Length);
            SignalingHost = addresses.First(a => a.StartsWith("http:")).Replace("http:", "ws:") + "/ws";
        }

        public void Stop()
        {
            mApp.StopAsync().Wait();
        }

        async Task Join(HttpContext ctx, string token)
        {
            Token t;
            if (!ctx.WebSockets.IsWebSocketRequest || !mTokens.TryGetValue(token, out t) || t.Expires < DateTime.UtcNow)
            {
                ctx.Response.StatusCode = 403;
                return;
            }
            var self = new Member() { Name = t.User, Channel = t.Channel, Path = "/" + t.Channel + "/" + t.User };
            self.Socket = await ctx.WebSockets.AcceptWebSocketAsync();
            List<Member> others;
            lock (mMembers)
            {
                others = mMembers.Where(m => m.Channel == self.Channel).ToList();
                mMembers.Add(self);
            }
            await Send(self, Event("peer_connected", self, self.Name));
            var users = others.Select(m => m.Name).Append(self.Name).ToArray();
            await Send(self, Event("peers", self, new JsonObject() { ["users"] = new JsonArray(users.Select(u => (JsonNode)u).ToArray()) }));
            foreach (var m in others)
            {
                await Send(m, Event("peer_connected", self, self.Name));
            }
            try
            {
                var buffer = new byte[65536];
                while (true)
                {
                    var result = await self.Socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await self.Socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        break;
                    }
                    await Route(self, Encoding.UTF8.GetString(buffer, 0, result.Count));
                }
            }
            catch (Exception)
            {
                // the client went away without a close message
            }
            lock (mMembers)
            {
                mMembers.Remove(self);
                others = mMembers.Where(m => m.Channel == self.Channel).ToList();
            }
            foreach (var m in others)
            {
                await Send(m, Event("peer_removed", self, self.Name));
            }
        }

        /// <summary>
        /// A message goes to the user named in m.t, else to all others in the channel, with m.f set
        /// to the sender's path and m.t removed.
        /// </summary>
        async Task Route(Member from, string text)
        {
            JsonObject msg;
            try
            {
                msg = (JsonObject)JsonNode.Parse(text);
            }
            catch (Exception)
            {
                return;
            }
            var meta = msg["m"] as JsonObject ?? new JsonObject();
            string to = (string)meta["t"];
            meta.Remove("t");
            meta["f"] = from.Path;
            msg["m"] = meta;
            List<Member> targets;
            lock (mMembers)
            {
                targets = mMembers.Where(m => m.Channel == from.Channel && m != from && (to == null || m.Name == to)).ToList();
            }
            foreach (var m in targets)
            {
                await Send(m, msg.ToJsonString());
            }
        }

        static string Event(string name, Member from, JsonNode payload)
        {
            return new JsonObject() { ["t"] = "o", ["p"] = payload, ["m"] = new JsonObject() { ["f"] = from.Path, ["o"] = name } }.ToJsonString();
        }

        static async Task Send(Member to, string text)
        {
            await to.SendLock.WaitAsync();
            try
            {
                await to.Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception)
            {
                // closed meanwhile; its own loop removes it
            }
            finally
            {
                to.SendLock.Release();
            }
        }

        static string Ok(string value)
        {
            return new JsonObject() { ["s"] = "ok", ["v"] = value }.ToJsonString();
        }

        static string Error(string value)
        {
            return new JsonObject() { ["s"] = "error", ["v"] = value }.ToJsonString();
        }

        static X509Certificate2 MakeCertificate()
        {
            using (var rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30));
                return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
            }
        }
    }
}
