/*
 * Offers network helpers: a Windows connectivity check through wininet, two ways to save a URL to
 * a local file, and a HEAD probe that checks whether a URL answers 200. The HttpWebRequest
 * download streams the body in chunks and raises the static ReturnCurFileDownloadedBytes event
 * after each chunk, so handlers must be attached before the call. Every method reports failure as
 * false instead of throwing.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UpgradeCollector.Function
{    
    //网络请求查询类
    public class WebGetter
    {
        #region 只读属性
        /// <summary>
        /// 正在下载并返回下载进度
        /// </summary>
        public static event Action<long, long, string> ReturnCurFileDownloadedBytes;
        #endregion

        #region 公共方法

        /// <summary>
        /// 判断网络是否连接
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsConnected()
        {
            try
            {
                // The connection flags written to desc are discarded; only the boolean result is
                // returned.
                int desc = 0; return InternetGetConnectedState(out desc, 0);
            }
            catch (Exception ex) { return false; }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="savePath">保存路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFileByWebClient(string url, string savePath)
        {
            WebClient httpClient;
            // A null or empty path returns false before any WebClient is created.
            if (savePath == "" || savePath == null) { return false; }

            httpClient = new WebClient();
            try
            {
                // An existing file is removed before downloading; if the delete fails, for example
                // because the file is locked, the catch returns false.
                if (File.Exists(savePath)) { File.Delete(savePath); }

                // A null proxy sends the request directly and skips system proxy lookup.
                httpClient.Proxy = null;
                // Blocks until the whole file is written and raises no progress events.
                httpClient.DownloadFile(url, savePath);
                return true;
            }
            catch (Exception ex) { return false; }
            finally { if (httpClient != null) { httpClient.Dispose(); } }
        }

        /// <summary>
        /// Downloads url to savePath by copying the response stream in chunks and reporting
        /// progress after each write; it returns false on any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFileByHttpWeb(string url, string savePath)
        {
            Stream responseStream = null;
            Stream stream = null;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                // Turns off the 100-Continue handshake and Nagle batching, and raises the per-host
                // connection limit, on the shared ServicePoint.
                webRequest.ServicePoint.Expect100Continue = false;
                webRequest.ServicePoint.UseNagleAlgorithm = false;
                webRequest.ServicePoint.ConnectionLimit = 65500;
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Proxy = null;
                webRequest.UseDefaultCredentials = false;

                // Error status codes throw a WebException, which the catch turns into false.
                HttpWebResponse httpResponse = (HttpWebResponse)webRequest.GetResponse();

                // This is -1 when the server sends no length, and that -1 is passed as the total
                // in progress events.
                long totalLength = httpResponse.ContentLength;
                responseStream = httpResponse.GetResponseStream();

                if (File.Exists(savePath)) { File.Delete(savePath); }

                // Used only to pass the bare file name to the progress event.
                FileInfo fileInfo = new FileInfo(savePath);
                stream = new FileStream(savePath, FileMode.Create);

                long totalReadCount = 0;
                // 10 MB buffer (10,485,760 bytes); Read may return fewer bytes, so only readCount
                // bytes are written.
                byte[] buffer = new byte[1024 * 1024 * 10];
                int readCount = responseStream.Read(buffer, 0, buffer.Length);

                while (readCount > 0)
                {
                    totalReadCount += readCount;
                    stream.Write(buffer, 0, readCount);

                    //回传委托
                    Action<long, long, string> handler = ReturnCurFileDownloadedBytes;
                    // Example: a 25 MB body read in full chunks raises events at 10, 20 and 25 MB,
                    // each with total 25 MB.
                    if (handler != null) { handler(totalReadCount, totalLength, fileInfo.Name); }

                    Array.Clear(buffer, 0, buffer.Length);
                    readCount = responseStream.Read(buffer, 0, buffer.Length);
                }
                Array.Clear(buffer, 0, buffer.Length);

                // Closing the file stream flushes the last written bytes to disk.
                stream.Close();
                responseStream.Close();
            }
            catch (Exception ex)
            {
                // On failure both streams are closed, and any bytes already written stay in the
                // file at savePath.
                if (responseStream != null) { responseStream.Close(); }

                if (stream != null) { stream.Close(); }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断服务器文件是否存在 
        /// </summary>
        /// <param name="url"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUsefulURL(string url)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                // HEAD asks only for the status and headers, not the file body.
                webRequest.Method = "HEAD";
                // Gives up after 7000 ms; a timeout throws and returns false.
                webRequest.Timeout = 1000 * 7;
                webRequest.UseDefaultCredentials = true;
                // Redirects are not followed, so a 3xx answer never counts as OK.
                webRequest.AllowAutoRedirect = false;

                using (HttpWebResponse httpResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    // Only exactly 200 counts; error statuses throw and are caught as false.
                    return httpResponse.StatusCode == System.Net.HttpStatusCode.OK;
                }
            }
            catch (Exception ex) { return false; }
        }
        #endregion

        #region 网络连接状态
        /// <summary>
        /// wininet.dll exists only on Windows, so this check depends on that platform.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        #endregion
    }
}
