using System;

using Byn.Awrtc;

namespace Byn.XirSys
{
    /// <summary>
    /// Abstraction over the JSON library so the protocol classes do not depend on a specific
    /// serializer.
    /// </summary>
    public interface IJsonProcessor
    {
        T Parse<T>(string json);
        string ToJson(object obj);
    }

    public interface IMessage
    {
        //from is always set
        string MetaFrom { get; }
        //event is only set for meta events
        string MetaEvent { get; }
        //to is only set when not sent to everyone
        string MetaTo { get; }
        //t ... message type
        string MessageType { get; }
        //get the raw message
        //an object instance of MessageBase<T>
        object Raw { get; }
    }

    /// <summary>
    /// Converts between wire JSON and typed messages; the payload type is chosen from the meta
    /// event field m.o.
    /// </summary>
    public class WebsocketProtocol
    {
        public static string ToJson(IMessage m, IJsonProcessor proc)
        {
            // Serializes the underlying MessageBase, not the wrapper, so the JSON keeps the short
            // field names t, p and m.
            return proc.ToJson(m.Raw);
        }

        /// <summary>
        /// Use only when the payload type is already known; no event check is done here.
        /// </summary>
        public static Message<T> ParseRaw<T>(string message, IJsonProcessor proc)
        {
            var tmp = proc.Parse<MessageBase<T>>(message);
            return new Message<T>(tmp);
        }

        /// <summary>
        /// Returns null instead of throwing on malformed input, so callers must check for null
        /// before use.
        /// </summary>
        public static IMessage Parse(string message, IJsonProcessor proc)
        {
            try
            {
                //we need the payload dynamic as otherwise we cannot figure out the payload format during the parsing   
                var result = proc.Parse<MessageNoPayload>(message);

                // A message with no m object makes result.m null, which throws here and lands in
                // the catch, giving null.
                if (result.m.o == EVENT_PEERS)
                {
                    // Second full parse of the same text, now with the payload type that matches
                    // the event.
                    var tmp = proc.Parse<MessageBase<PeersMessagePayload>>(message);
                    return new Message<PeersMessagePayload>(tmp);
                }
                else if (result.m.o == EVENT_MESSAGE)
                {
                    var tmp = proc.Parse<MessageBase<UserMessagePayload>>(message);
                    return new Message<UserMessagePayload>(tmp);
                }
                else
                {
                    //some method that do not have a payload
                    var tmp = proc.Parse<MessageBase<string>>(message);
                    return new Message<string>(tmp);
                }
            }
            catch(Exception e)
            {
                SLog.LE("Returning null due to exception during parsing: " + e, LOG_TAG);
                SLog.LogException(e, LOG_TAG);
            }
            return null;
        }

        public static readonly string LOG_TAG = typeof(WebsocketProtocol).Name;

        /// <summary>
        /// These values are compared against m.o, so they must match the server strings exactly.
        /// </summary>
        public static readonly string EVENT_PEER_CONNECTED = "peer_connected";
        public static readonly string EVENT_PEER_REMOVED = "peer_removed";
        public static readonly string EVENT_PEERS = "peers";
        public static readonly string EVENT_MESSAGE = "message";
    }

    [Serializable]
    public class MessageBase<T>
    {
        //t ... type, Web API uses u for all user event 
        public string t;
        //p ... payload, data for this message, can be any object
        public T p;
        //m ... information about the sender, target and message type
        public MessageMeta m;

        /// <summary>
        /// Defaults to type "u" with an empty meta object so the setters on Message can write m
        /// fields without a null check.
        /// </summary>
        public MessageBase()
        {
            t = "u";
            p = default(T);
            m = new MessageMeta();
        }
    }

    [Serializable]
    public class MessageNoPayload
    {
        //t ... type, Web API uses u for all user event 
        public string t;
        //p ... payload, data for this message, can be any object
        public object p;
        //m ... information about the sender, target and message type
        public MessageMeta m;
    }

    [Serializable]
    public class MessageMeta
    {
        //f ... from, sets the source, required for both user messages (u) and meta event (o)
        public string f;
        //o ... originally replaced with "event". 
        public string o;
        //t ... to, public if left out, keep in mind that the web API does not send t property with the received messages.
        public string t;
    }


    [Serializable]
    public class UserMessagePayload
    {
        //custom message data
        public string msg;
    }

    [Serializable]
    public class PeersMessagePayload
    {
        //custom message data
        public string[] users;
    }

    /// <summary>
    /// Typed view over a MessageBase; every property reads and writes straight through to the raw
    /// object.
    /// </summary>
    public class Message<T> : IMessage
    {
        MessageBase<T> mRawMsg;

        /// <summary>
        /// Wraps the given object without copying, so changes through this wrapper show in
        /// rawMessage.
        /// </summary>
        public Message(MessageBase<T> rawMessage)
        {
            this.mRawMsg = rawMessage;
        }

        public Message() 
        {
            this.mRawMsg = new MessageBase<T>();
        }

        public string MetaFrom
        {
            get
            {
                return mRawMsg.m.f;
            }
            set
            {
                mRawMsg.m.f = value;
            }
        }

        public string MetaEvent
        {
            get
            {
                return mRawMsg.m.o;
            }
            set
            {
                mRawMsg.m.o = value;
            }
        }

        public string MetaTo
        {
            get
            {
                return mRawMsg.m.t;
            }
            set
            {
                mRawMsg.m.t = value;
            }
        }

        public string MessageType
        {
            get
            {
                return mRawMsg.t;
            }
            set
            {
                mRawMsg.t = value;
            }
        }

        public T Payload
        {
            get
            {
                return mRawMsg.p;
            }
            set
            {
                mRawMsg.p = value;
            }
        }

        public object Raw 
        { 
            get 
            { 
                return mRawMsg; 
            } 
        }
    }

}
