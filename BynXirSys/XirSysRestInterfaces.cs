/*
 * Declares the REST operations the signaling setup needs; each one reports its outcome by calling
 * the given callback with a sender and an XirSysCallbackArgs.
 */
namespace Byn.XirSys
{
    public delegate void XirSysRestCallback(object sender, XirSysCallbackArgs args);
    
    public interface IXirSysRest
    {
        void CreateChannel(string channelname, XirSysRestCallback callback);
        void DeleteChannel(string channelname, XirSysRestCallback callback);
        void GetToken(string channel, string username, XirSysRestCallback callback);
        void GetSignalingHost(XirSysRestCallback callback);
    }

}
