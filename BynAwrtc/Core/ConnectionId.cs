using System;

namespace Byn.Awrtc
{
    /// <summary>
    /// Id of a connection within one network. INVALID stands for no connection, or for the local
    /// side in TryGetFrame.
    /// </summary>
    public struct ConnectionId : IEquatable<ConnectionId>
    {
        public static readonly ConnectionId INVALID = new ConnectionId(-1);

        public short id;

        public ConnectionId(short id)
        {
            this.id = id;
        }

        public bool Equals(ConnectionId other)
        {
            return id == other.id;
        }

        public override bool Equals(object obj)
        {
            return obj is ConnectionId && Equals((ConnectionId)obj);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static bool operator ==(ConnectionId a, ConnectionId b)
        {
            return a.id == b.id;
        }

        public static bool operator !=(ConnectionId a, ConnectionId b)
        {
            return a.id != b.id;
        }

        public override string ToString()
        {
            return id.ToString();
        }
    }
}
