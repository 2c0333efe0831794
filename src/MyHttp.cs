using System;
using System.Net;
using System.Net.Http;

namespace CommonLib
{
    /// <summary>
    /// The HTTP client that sys reads pages with. Requests go through the machine's proxy
    /// setting (http_proxy), as .NET's request classes do by default.
    /// </summary>
    public class MyHttp
    {
        private readonly CookieContainer cookies = new CookieContainer();

        /// <summary>
        /// Keeps the cookies that the sites set for the next request of this instance.
        /// </summary>
        public bool HandleCookies { get; set; } = true;
        public string Method { get; set; } = "GET";
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int Timeout { get; set; } = 100000;

        /// <summary>
        /// Returns the body decoded by the response's charset, or null when the request fails.
        /// </summary>
        public string GetUrl(string url)
        {
            try
            {
                using (HttpClientHandler handler = new HttpClientHandler { UseCookies = HandleCookies, CookieContainer = cookies })
                using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromMilliseconds(Timeout) })
                using (HttpResponseMessage response = client.Send(new HttpRequestMessage(new HttpMethod(Method), url)))
                {
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
