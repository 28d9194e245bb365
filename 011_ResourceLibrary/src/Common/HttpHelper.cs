/*
 * Sends GET and JSON POST requests through one HttpClient that every call shares, created once in
 * the static constructor. GetAsync wraps every exception in a plain Exception with a prefixed
 * message and the original as inner exception. The POST methods wrap only HttpRequestException,
 * which includes non-success status codes, and let other exceptions through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ResourceLibrary.Common
{

    public static class HttpHelper
    {
        /// <summary>
        /// Shared by all calls and threads. Headers are set on each request rather than on the
        /// client, so one caller's headers do not reach another's requests.
        /// </summary>
        private static readonly HttpClient _httpClient;

        static HttpHelper()
        {
            // 为每个应用程序实例创建一个 HttpClient
            _httpClient = new HttpClient();
        }

        /// <summary>
        /// 发送 GET 请求
        /// </summary>
        /// <param name="url">请求的 URL</param>
        /// <returns>返回响应内容</returns>
        public static async Task<string> GetAsync(string url)
        {
            try
            {
                // GetStringAsync throws HttpRequestException for a non-success status, which is
                // wrapped with the GET prefix. Other errors, such as timeouts, fall to the general
                // catch.
                return await _httpClient.GetStringAsync(url);
            }
            catch (HttpRequestException httpRequestEx)
            {
                // 可以根据不同的异常类型进行不同的处理
                throw new Exception($"GET 请求失败: {httpRequestEx.Message}", httpRequestEx);
            }
            catch (Exception ex)
            {
                // 通用异常处理
                throw new Exception($"发生异常: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// 发送 POST 请求
        /// </summary>
        /// <param name="url">请求的 URL</param>
        /// <param name="jsonContent">请求的 JSON 内容</param>
        /// <returns>返回响应内容</returns>
        public static async Task<string> PostJsonAsync(string url, string jsonContent, Dictionary<string, string> headers = null)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // Headers.Add validates names and values. A content header such as
                        // Content-Type throws InvalidOperationException, and a malformed value
                        // throws FormatException; neither is caught here.
                        request.Headers.Add(header.Key, header.Value);
                    }
                }
                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                // 确保响应成功并返回响应内容
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException httpRequestEx)
            {
                // 处理特定的 HttpRequestException 异常
                throw new Exception($"POST 请求失败: {httpRequestEx.Message}", httpRequestEx);
            }
        }

        /// <summary>
        /// 发送 POST 请求并返回二进制字节数据
        /// </summary>
        /// <param name="url">请求的 URL</param>
        /// <param name="jsonContent">请求的 JSON 内容</param>
        /// <param name="headers">可选的请求头</param>
        /// <returns>返回 byte[]</returns>
        public static async Task<byte[]> PostBytesAsync(string url, string jsonContent, Dictionary<string, string> headers = null)
        {
            try
            {
                // The request and its content are disposed once the bytes are read.
                using (var request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                    if (headers != null)
                    {
                        foreach (var header in headers)
                        {
                            // TryAddWithoutValidation skips format checks. When the request
                            // collection refuses a name that belongs to content headers, the value
                            // is added to the content headers instead.
                            if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                            {
                                request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                        }
                    }

                    var response = await _httpClient.SendAsync(request);
                    // A non-success status throws HttpRequestException here, which is rethrown
                    // with the binary POST prefix.
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsByteArrayAsync();
                }
            }
            catch (HttpRequestException httpRequestEx)
            {
                throw new Exception($"POST 二进制请求失败: {httpRequestEx.Message}", httpRequestEx);
            }
        }
    }
}
