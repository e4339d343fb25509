/*
 * Implements the REST interface with blocking HttpWebRequest calls against a configurable host,
 * using Basic authentication. Each public operation builds a path under the base address, sends it
 * through Request, and within that same call invokes the caller's callback with a success flag and
 * either a value or the error text. A response counts as success only when the HTTP call completed
 * and its JSON body has s equal to ok; tokens come from its v field. GetSignalingHost makes no
 * request and returns a fixed websocket address.
 */
using Byn.Awrtc;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Byn.XirSys
{
    /// <summary>
    /// Given a rest url, communicates with xirsys using the json format they support
    /// </summary>
    public class XirSysTestRest : IXirSysRest
    {
        public static readonly string LOG_TAG = typeof(XirSysTestRest).Name;

        /// <summary>
        /// Parses response bodies into OkResponse and OkStringValueResponse.
        /// </summary>
        IJsonProcessor mJsonProc;

        /// <summary>
        /// The https scheme plus mHost plus a trailing slash, so the operation paths are appended
        /// without a leading slash.
        /// </summary>
        string Uri
        {
            get
            {
                return "https://" + mHost + "/";
            }
        }

        /// <summary>
        /// Used by Request, together with mUser and mSecret, for the authorization header; only the
        /// host can be changed, through the second constructor.
        /// </summary>
        string mHost = "global.xirsys.net";
        string mUser = "YOUR_XIRSYS_IDENT";
        string mSecret = "YOUR_XIRSYS_SECRET";
        string mContentType = "application/json";


        public XirSysTestRest(IJsonProcessor proc)
        {

            mJsonProc = proc;
        }

        /// <summary>
        /// Uses the given rest host (host name and optional port) instead of the default one.
        /// </summary>
        public XirSysTestRest(IJsonProcessor proc, string host) : this(proc)
        {
            mHost = host;
        }

        /// <summary>
        /// A PUT to the _ns path creates the channel, with no body. The callback gets true only if
        /// the request returned and the body reports ok; otherwise it gets false and the error
        /// text.
        /// </summary>
        public void CreateChannel(string channelname, XirSysRestCallback callback)
        {
            //https://global.xirsys.net/_ns/{identifier}
            string uri = Uri + "_ns/" + channelname;
            //add with put
            string method = "PUT";

            SLog.L("Sending rest request: " + method + " " + uri, LOG_TAG);
            Request(uri, method, mContentType, "", (bool suc, string msg) =>
            {
                SLog.L("Rest result: " + suc + msg, LOG_TAG);
                bool ret = false;
                string error = null;
                if (suc && IsOk(msg))
                {
                    ret = true;
                }
                else
                {
                    error = TryGetError(msg);
                    SLog.LW("Request failed. Message: " + error, LOG_TAG);
                }
                callback(this, new XirSysCallbackArgs(ret, error));
            });

        }

        /// <summary>
        /// Any parse failure, including a body that is not JSON, counts as not ok.
        /// </summary>
        bool IsOk(string msg)
        {
            bool ok = false;
            try
            {
                var tmp = mJsonProc.Parse<OkResponse>(msg);
                ok = tmp.IsOk;
            }
            catch(Exception e)
            {
                SLog.LW("Failed to parse response: "+ msg + " Exception: " + e, LOG_TAG);
            }
            return ok;
        }

        [Serializable]
        public class OkResponse
        {
            /// <summary>
            /// Exact, case-sensitive comparison; a missing s field leaves it null, which is not ok.
            /// </summary>
            public bool IsOk { get { return s == "ok";} }
            public string s;
        }

        [Serializable]
        public class OkStringValueResponse
        {
            public bool IsOk { get { return s == "ok"; } }
            public string s;
            public string v;
        }

        /// <summary>
        /// Wraps the raw body. After a WebException, Request passes the error body or the exception
        /// message, so that text ends up here.
        /// </summary>
        string TryGetError(string msg)
        {
            return "server response: " + msg;
        }

        /// <summary>
        /// token stays null unless the body parses and reports ok, in which case it is the v field,
        /// which may itself be null.
        /// </summary>
        bool ReadToken(string msg, out string token)
        {
            token = null;
            try
            {
                var obj = mJsonProc.Parse<OkStringValueResponse>(msg);
                if (obj.IsOk)
                {
                    token = obj.v;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                SLog.LW("Failed to parse response: " + msg, LOG_TAG);
                SLog.LogException(e, LOG_TAG);
            }
            return false;
        }

        public void DeleteChannel(string channelname, XirSysRestCallback callback)
        {
            //http://global.xirsys.net/_ns/{identifier}
            string uri = Uri + "_ns/" + channelname;
            string method = "DELETE";

            SLog.L("Sending rest request: " + method + " " + uri, LOG_TAG);
            Request(uri, method, mContentType, "", (bool suc, string msg) =>
            {
                SLog.L("Rest result: " + suc + msg, LOG_TAG);
                bool ret = false;
                string error = null;
                if(suc && IsOk(msg))
                {
                    ret = true;
                }
                else
                {
                    error = TryGetError(msg);
                    SLog.LW("Request failed. Message: " + error, LOG_TAG);
                }
                callback(this, new XirSysCallbackArgs(ret, error));
            });
        }

        /// <summary>
        /// On failure, the callback's second value holds the error text in place of a token.
        /// </summary>
        public void GetToken(string channel, string username, XirSysRestCallback callback)
        {
            // The token lifetime requested in the query. The username is escaped, so a space
            // becomes %20 and an & cannot split the query.
            int expireDurationSec = 120;
            //https://global.xirsys.net/_token/{identifier}
            //?k={username}
            //&expire={seconds}
            string uri = Uri + "_token/" + channel + "?k="+System.Uri.EscapeDataString(username)+ "&expire="+ expireDurationSec;
            //get with PUT
            string method = "PUT";

            SLog.L("Sending rest request: "+method+" "+uri, LOG_TAG);
            Request(uri, method, mContentType, "", (bool suc, string msg) =>
            {
                SLog.L("Rest result: " + suc+ msg, LOG_TAG);
                string token = null;
                bool ret = false;
                if(suc && ReadToken(msg, out token) )
                {
                    ret = true;
                }
                else
                {
                    token = TryGetError(msg);
                    SLog.LW("Request failed. "+token, LOG_TAG);
                }
                callback(this, new XirSysCallbackArgs(ret, token));
            });
        }

        /// <summary>
        /// Answers synchronously without a request, always reporting success.
        /// </summary>
        public void GetSignalingHost(XirSysRestCallback callback)
        {
            callback(true, new XirSysCallbackArgs(true, "wss://ms-api1.xirsys.com:443/ws"));
        }

        /// <summary>
        /// Blocks until the response is read. The callback is invoked from finally once per call:
        /// on success with the UTF-8 body, after a WebException with the error body or message, and
        /// after any other exception with the default text. The exception then still propagates to
        /// the caller.
        /// </summary>
        public void Request(string url, string method, string contentType, string data, Action<bool, string> callback)
        {
            var result = "Unexpected exception during REST call.";
            bool success = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);

                request.Method = method;
                request.ContentType = contentType;

                // Basic scheme: user:secret is encoded as ISO-8859-1 bytes and then Base64, and
                // the header is set directly so the first request already carries it.
                var credentials = Convert.ToBase64String(
                    Encoding.GetEncoding("ISO-8859-1").GetBytes(mUser + ":" + mSecret));
                request.Headers.Add("Authorization", "Basic " + credentials);
                request.PreAuthenticate = true;

                // Empty data sends no body; every operation here passes an empty string.
                if (!string.IsNullOrEmpty(data))
                {
                    byte[] sentData = Encoding.UTF8.GetBytes(data);
                    request.ContentLength = sentData.Length;

                    using (var sendStream = request.GetRequestStream())
                    {
                        sendStream.Write(sentData, 0, sentData.Length);
                    }
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    result = new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                    success = true;
                }
            }
            catch (WebException ex)
            {
                // ex.Response is null for errors without a response such as DNS failure; the
                // exception's own message is the error text then.
                using (var er = ex.Response?.GetResponseStream())
                {                 
                    result = er == null ? ex.Message : new StreamReader(er, Encoding.UTF8).ReadToEnd();
                    success = false;
                }
                // Rethrown after finally has reported failure, so callers of the public operations
                // get both their callback with false and the exception.
                throw;
            }
            finally
            {                            
                callback.Invoke(success, result);
            }
        }

    }
}
