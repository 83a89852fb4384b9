// Stand-in for UnityEngine.Networking.UnityWebRequest: a real HTTP GET, done when SendWebRequest returns.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data;
        public string text => System.Text.Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        public string url;
        public bool isNetworkError, isHttpError;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri.Contains("://") ? uri : "http://" + uri };

        public AsyncOperation SendWebRequest()
        {
            try
            {
                var response = client.GetAsync(url).Result;
                downloadHandler.data = response.Content.ReadAsByteArrayAsync().Result;
                isHttpError = !response.IsSuccessStatusCode;
                if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode;
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.GetBaseException().Message;
            }
            return new AsyncOperation { progress = 1, isDone = true };
        }

        public void Dispose() { }
    }
}
