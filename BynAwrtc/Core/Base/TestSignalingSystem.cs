/*
 * Connects instances of this class inside one process without any real transport. StartServer
 * registers an instance under an address in a static table. Connect looks that table up and pairs
 * a fresh id on each side, and each instance stores the other instance and the id that side knows
 * the link by. Sending and disconnecting follow that pair and push events straight into the other
 * side's queue, which its owner drains with Dequeue. Pairing state is changed under the lock on
 * the static table, while each event queue has its own lock, so Dequeue never waits on the table.
 */
using System.Collections.Generic;
using System.Linq;

namespace Byn.Awrtc.Base
{
    /// <summary>
    /// Signaling inside one process: the addresses are registered process-wide, and messages go
    /// straight into the event queue of the other end.
    /// </summary>
    public class TestSignalingSystem : IBasicNetwork
    {
        /// <summary>
        /// Maps each address to its listening instance and is shared by all instances in the
        /// process; its lock also guards every instance's mConnections.
        /// </summary>
        private static readonly Dictionary<string, TestSignalingSystem> sServers = new Dictionary<string, TestSignalingSystem>();

        private readonly Queue<NetworkEvent> mEvents = new Queue<NetworkEvent>();
        /// <summary>
        /// Maps a local id to the remote instance and the id that instance uses for the same link.
        /// </summary>
        private readonly Dictionary<ConnectionId, KeyValuePair<TestSignalingSystem, ConnectionId>> mConnections = new Dictionary<ConnectionId, KeyValuePair<TestSignalingSystem, ConnectionId>>();
        private string mAddress;
        private short mNextId;

        private void Enqueue(NetEventType type, ConnectionId id, string info = null, byte[] data = null)
        {
            lock (mEvents)
            {
                mEvents.Enqueue(new NetworkEvent(type, id, info, data));
            }
        }

        /// <summary>
        /// Ids count from 1 per instance and are not shared, so the two ends of one link can hold
        /// different numbers.
        /// </summary>
        private ConnectionId NextId()
        {
            return new ConnectionId(++mNextId);
        }

        public void StartServer(string address)
        {
            lock (sServers)
            {
                // Fails if this instance already listens or the address is taken; the failure
                // event carries the address.
                if (mAddress != null || sServers.ContainsKey(address))
                {
                    Enqueue(NetEventType.ServerInitFailed, ConnectionId.INVALID, address);
                    return;
                }
                sServers[address] = this;
                mAddress = address;
            }
            Enqueue(NetEventType.ServerInitialized, ConnectionId.INVALID, address);
        }

        public void StopServer()
        {
            lock (sServers)
            {
                if (mAddress == null)
                {
                    return;
                }
                // Only the address is freed; links that were already made stay open.
                sServers.Remove(mAddress);
                Enqueue(NetEventType.ServerClosed, ConnectionId.INVALID, mAddress);
                mAddress = null;
            }
        }

        /// <summary>
        /// Both ends get NewConnection with their own id, or this end ConnectionFailed.
        /// </summary>
        public ConnectionId Connect(string address)
        {
            lock (sServers)
            {
                ConnectionId id = NextId();
                TestSignalingSystem server;
                // Connecting to a null or unknown address, or to this instance's own address,
                // fails; the id is still used up and is returned with the ConnectionFailed event.
                if (address != null && sServers.TryGetValue(address, out server) && server != this)
                {
                    ConnectionId remoteId = server.NextId();
                    mConnections[id] = new KeyValuePair<TestSignalingSystem, ConnectionId>(server, remoteId);
                    server.mConnections[remoteId] = new KeyValuePair<TestSignalingSystem, ConnectionId>(this, id);
                    server.Enqueue(NetEventType.NewConnection, remoteId);
                    Enqueue(NetEventType.NewConnection, id);
                }
                else
                {
                    Enqueue(NetEventType.ConnectionFailed, id);
                }
                return id;
            }
        }

        public void Disconnect(ConnectionId id)
        {
            lock (sServers)
            {
                KeyValuePair<TestSignalingSystem, ConnectionId> other;
                if (mConnections.TryGetValue(id, out other))
                {
                    mConnections.Remove(id);
                    // Both sides drop their entry and both get Disconnected, so either end can
                    // close the link.
                    other.Key.mConnections.Remove(other.Value);
                    other.Key.Enqueue(NetEventType.Disconnected, other.Value);
                    Enqueue(NetEventType.Disconnected, id);
                }
            }
        }

        public bool SendData(ConnectionId id, byte[] data, int offset, int length, bool reliable)
        {
            lock (sServers)
            {
                KeyValuePair<TestSignalingSystem, ConnectionId> other;
                if (!mConnections.TryGetValue(id, out other))
                {
                    return false;
                }
                // The slice is copied into a new array, so the caller may reuse its buffer once
                // this returns.
                other.Key.Enqueue(reliable ? NetEventType.ReliableMessageReceived : NetEventType.UnreliableMessageReceived,
                    other.Value, null, data.Skip(offset).Take(length).ToArray());
                return true;
            }
        }

        public void Update()
        {
        }

        public bool Dequeue(out NetworkEvent evt)
        {
            lock (mEvents)
            {
                evt = mEvents.Count > 0 ? mEvents.Dequeue() : null;
                return evt != null;
            }
        }

        public void Flush()
        {
        }

        /// <summary>
        /// Ends every connection and frees the address.
        /// </summary>
        public void Dispose()
        {
            lock (sServers)
            {
                // Iterates a copy of the keys because Disconnect removes from mConnections; the
                // nested locks on sServers are allowed because the lock is reentrant.
                foreach (var id in mConnections.Keys.ToList())
                {
                    Disconnect(id);
                }
                StopServer();
            }
        }
    }
}
