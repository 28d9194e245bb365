/*
 * Builds a log record from a calling application's details and uploads it, encrypted, to a remote
 * log service. SendInfoToServer stores the caller's values in static fields and picks a code
 * identifier and secret key by software name. GetServeInfo then checks reachability with a ping
 * and requests a public key and token, signing the request with an MD5 digest. SendToServe
 * assembles the record from resource text fragments, encrypts it through the native Encrypt
 * export, and SendPostRequest posts it with the token as a header. All state is shared in static
 * fields, so GetServeInfo has to run before SendToServe.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Globalization;
using System.Resources;
using Logger;

namespace Logger
{
    public static class SendInfo
    {
        /// <summary>
        /// Base address; GetNetTokenResult and SendToServe append fixed API paths to it.
        /// </summary>
        private static String url = GetResourceString(1624);
        /// <summary>
        /// The initial code and key use the same indices as the last name branch in
        /// SendInfoToServer, so an unmatched name keeps whatever pair is currently stored, which
        /// may be one chosen by an earlier call.
        /// </summary>
        private static String codeId = GetResourceString(324);
        private static String secret_key = GetResourceString(344);
        private static String info = "";
        private static String user = "";
        private static String swVer = "";
        private static String swName = "";
        /// <summary>
        /// Filled by GetServeInfo; stays empty on the first call if the ping fails.
        /// </summary>
        private static String PublicKey = "";
        /// <summary>
        /// Milliseconds since the Unix epoch, refreshed on each send.
        /// </summary>
        private static ulong timestamp = 0;
        private static string token = "";
        private static string Type = "";

        /// <summary>
        /// Takes two pointers to ANSI strings, the key and the plain text, and returns a pointer
        /// that SendToServe reads back as an ANSI string.
        /// </summary>
        [DllImport("LogAcquisitionSystem.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Encrypt")]
        public static extern IntPtr Encrypt(IntPtr key, IntPtr text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SendInfoToServer(string softName, string version, string userName, string infom, string culture, string type, string isDev, string sysVer, string level)
        {
            try
            {
                swName = softName;
                swVer = version;
                user = userName;
                // The raw message is filtered here, and only the filtered form reaches
                // SendToServe.
                info = RemoveChineseCharacters(infom);
                Type = type;
                // Changes the UI culture of the calling thread only when a non-empty, different
                // name is given, and the change outlasts this call. An unknown culture name
                // throws, and the method returns false.
                if (!string.IsNullOrEmpty(culture) && Thread.CurrentThread.CurrentUICulture.Name != culture)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                }

                // The first branch is a substring test on the lowercased name, while the others
                // are exact, case-sensitive comparisons. The first match wins.
                if (swName.ToLower().Contains(GetResourceString(0)))
                {
                    codeId = GetResourceString(12);
                    secret_key = GetResourceString(32);
                }
                else if (swName == GetResourceString(100))
                {
                    codeId = GetResourceString(116);
                    secret_key = GetResourceString(136);
                }
                else if (swName == GetResourceString(204))
                {
                    codeId = GetResourceString(220);
                    secret_key = GetResourceString(240);
                }
                else if (swName == GetResourceString(308))
                {
                    codeId = GetResourceString(324);
                    secret_key = GetResourceString(344);
                }

                // Must run before SendToServe, which reads PublicKey for encryption and token for
                // the request header.
                GetServeInfo();

                return SendToServe(swName, swVer, info, type, isDev, level, sysVer);
            }
            catch (Exception ex)
            {
                // SendToServe reports its own failures as false instead of throwing, so this only
                // catches the steps before it.
                return false;
            }
        }
        /// <summary>
        /// Sends an optional body and returns the response text for status 200, an empty string for
        /// other non-throwing statuses, and the exception's text when anything fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string HttpRequestHandle(object buffer, object url, object method, object contentType)
        {
            string resultStr = String.Empty;
            System.Net.HttpWebRequest webRequest = null;
            System.Net.HttpWebResponse webResponse = null;
            try
            {
                GC.Collect();
                webRequest = (HttpWebRequest)WebRequest.Create((string)url);
                webRequest.Method = (string)method;
                // 360000 ms is six minutes.
                webRequest.Timeout = 360000;
                webRequest.Accept = "application/json";

                // A null buffer sends a request with no body and no content type.
                if (buffer != null)
                {
                    webRequest.ContentType = (string)contentType;
                    webRequest.ContentLength = ((byte[])buffer).Length;
                    using (System.IO.Stream requestStream = webRequest.GetRequestStream())
                    {
                        requestStream.Write((byte[])buffer, 0, ((byte[])buffer).Length);
                    }
                }
                webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                if (webResponse != null && webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                    {
                        resultStr = sr.ReadToEnd();
                        sr.Close();
                    }
                }
                return resultStr;
            }
            catch (Exception ex)
            {
                // The exception text becomes the return value in place of a body.
                return resultStr = ex.ToString();
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                    webResponse = null;
                }
                if (webRequest != null)
                {
                    // Aborting after closing the response releases the connection whichever step
                    // failed.
                    webRequest.Abort();
                    webRequest = null;
                }
                buffer = null;
                GC.Collect();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string RemoveChineseCharacters(object input)
        {
            // The range covers the CJK Unified Ideographs block, so "错误 at X" becomes " at X".
            // After that, newlines and two other substrings are replaced with resource text.
            string pattern = @"[\u4e00-\u9fa5]";
            return Regex.Replace((string)input, pattern, "").Replace(Environment.NewLine, GetResourceString(482)).Replace(GetResourceString(488), "").Replace(GetResourceString(494), GetResourceString(500));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void GetServeInfo()
        {
            // Without a successful ping, PublicKey and token keep their previous values.
            if (!isCanNet())
            {
                return;
            }
            // The token response's Data member holds JSON text, which is parsed again to read
            // pubKey and token.
            var obj = JsonConvert.DeserializeObject<dynamic>(GetNetTokenResult().Data.ToString());
            PublicKey = obj.pubKey;
            token = obj.token;
            Console.WriteLine(PublicKey);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool isCanNet()
        {
            try
            {
                // Ping.Send throws for unresolvable hosts and similar failures, and these are
                // reported as no network.
                return new Ping().Send(GetResourceString(536)).Status == IPStatus.Success;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static NetTokenResult GetNetTokenResult()
        {
            string str = "";
            ulong timestampCode = 0;
            HttpWebResponse webResponse = null;
            DateTime timeStart = new DateTime(1970, 1, 1, 0, 0, 0);

            var timeSpan = (DateTime.UtcNow - timeStart);
            // For example, 1.5 seconds after the epoch gives TotalSeconds 1.5, which becomes 1500.
            timestampCode = (ulong)(timeSpan.TotalSeconds * 1000);

            TokenParameter para = new TokenParameter();
            para.code = codeId;
            para.time = timestampCode.ToString();
            // Concatenates with no separators: code "A", time "1500", key "k" are hashed as
            // "A1500k".
            para.sign = GetMD5Hash(codeId + para.time + secret_key);

            // The code, time and signature are placed into a resource format template to form the
            // query string.
            var type = string.Format(GetResourceString(566), codeId, para.time, para.sign);

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url + "/api/oapi/ForOPJ_GetToken?" + type);
            webRequest.Method = "GET";

            try
            {
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException webex)
            {
                // Non-success statuses arrive as a WebException. Keeping its Response lets the
                // status check below run, and it is null when no response was received.
                webResponse = webex.Response as HttpWebResponse;
            }
            if (webResponse != null)
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                    {
                        str = sr.ReadToEnd();
                        NetTokenResult result = JsonConvert.DeserializeObject<NetTokenResult>(str);
                        return result;
                    }
                }
            }
            // The fallback carries only Message, which is empty here because str is assigned only
            // on the OK path, and that path returns.
            NetTokenResult notFoundError = new NetTokenResult();
            notFoundError.Message = str;
            return notFoundError;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetMD5Hash(object input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // Hashes the UTF-8 bytes. The 16-byte digest becomes 32 lowercase hex characters.
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes((string)input));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetStringAsync(object url)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create((string)url);
            webRequest.Method = "GET";
            try
            {
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (WebException webex)
            {
                using (StreamReader sr = new StreamReader(webex.Response.GetResponseStream()))
                {
                    var r = sr.ReadToEnd();
                    Console.WriteLine("webex" + r);
                }
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SendToServe(object name, object ver, object info, object type, object isdev, object level, object sysver)
        {
            try
            {
                DateTime timeStart = new DateTime(1970, 1, 1, 0, 0, 0);
                var timeSpan = (DateTime.UtcNow - timeStart);
                // Stored in the shared field because the record below includes it.
                timestamp = (ulong)(timeSpan.TotalSeconds * 1000);

                string lookupUrl = GetResourceString(696);
                Console.WriteLine(GetResourceString(742) + lookupUrl + GetResourceString(780));
                // Reads one property of the lookup response as comma-separated text. A null
                // response, a missing property or fewer than two parts throws and ends in false.
                string[] values = JObject.Parse(GetStringAsync(lookupUrl))[GetResourceString(786)].ToString().Split(new char[] { ',' });
                double firstValue = Convert.ToDouble(values[0]);
                double secondValue = Convert.ToDouble(values[1]);

                // Only the string fields are wrapped in the quote fragment, while type, timestamp
                // and level are inserted as given.
                string quote = GetResourceString(796);
                string infoText = quote + info + quote;
                string codeText = quote + codeId + quote;
                string sysText = quote + sysver.ToString() + quote;
                string userText = quote + user.ToString() + quote;
                string verText = quote + ver.ToString() + quote;

                // Alternates a label fragment with each value and ends with a closing fragment, in
                // a fixed order.
                string str = string.Concat(new string[]
                {
                    GetResourceString(816), codeText,
                    GetResourceString(888), (string)type,
                    GetResourceString(944), timestamp.ToString(),
                    GetResourceString(1080), (string)level,
                    GetResourceString(1138), infoText,
                    GetResourceString(1194), userText,
                    GetResourceString(1250), verText,
                    GetResourceString(1308), sysText,
                    GetResourceString(1368)
                });
                Console.WriteLine(GetResourceString(1456) + str + GetResourceString(780));

                // Both unmanaged ANSI copies are freed in the finally, even if Encrypt throws.
                IntPtr key = Marshal.StringToHGlobalAnsi(PublicKey);
                IntPtr text = Marshal.StringToHGlobalAnsi(str);
                string encryptData;
                try
                {
                    encryptData = Marshal.PtrToStringAnsi(Encrypt(key, text));
                }
                finally
                {
                    Marshal.FreeHGlobal(key);
                    Marshal.FreeHGlobal(text);
                }

                Console.WriteLine("outcome: " + encryptData + GetResourceString(780));

                // The POST's reply is ignored, so true means only that posting did not throw.
                SendPostRequest(url + "/api/oapi/ReceiveLog", encryptData.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string SendPostRequest(object url, object postData)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create((string)url);
            webRequest.Method = "POST";
            string str = (string)postData;
            // The encrypted text is wrapped in quotes and two resource fragments to make JSON. One
            // property then has a resource substring removed before the object is serialized
            // again.
            string quoted = GetResourceString(796) + str + GetResourceString(796);
            postData = GetResourceString(1554) + quoted + GetResourceString(1574);
            var js = JObject.Parse((string)postData);
            js[GetResourceString(1580)] = js[GetResourceString(1580)].ToString().Replace(GetResourceString(1592), "");
            postData = JsonConvert.SerializeObject(js);
            Console.WriteLine(postData);
            webRequest.ContentType = "application/json";
            webRequest.Accept = "application/json";
            // nameof gives the header name "token", and its value is whatever GetServeInfo last
            // stored.
            webRequest.Headers.Add(nameof(token), token);
            // The body is written outside the try, so a failure here propagates to SendToServe,
            // which returns false.
            using (var writer = new StreamWriter(webRequest.GetRequestStream()))
            {
                writer.Write((string)postData);
                writer.Flush();
            }

            try
            {
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (WebException webex)
            {
                using (StreamReader sr = new StreamReader(webex.Response.GetResponseStream()))
                {
                    // The error body is returned with a "webex" prefix, not thrown.
                    return "webex" + sr.ReadToEnd();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int index)
        {
            // Every resource lookup in the class goes through this index-based call.
            return ResourceStrings.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
