using System;
using System.Net.Http;
using System.Threading.Tasks;
using FacultyTechnologyShowcaseApp;


using Android.OS;


namespace FacultyTechnologyShowcaseApp.Droid
{
    /// <summary>
    /// Downloads the session list as one JSON string over HTTP. It returns null when the request
    /// fails, times out, or gets a non-success status.
    /// </summary>
    public class SessionDownloadService : ISessionDownloadService
    {
        
        public SessionDownloadService() {}

        public async Task<string> GetSessionsJson() {

            try
            {
                using HttpClient httpClient = new HttpClient();
                using HttpResponseMessage response = await httpClient.GetAsync("http://sessions.example/ftsc/sessions_json.json");

                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
            }

            // This null is reached on a non-success status or a caught request error or timeout;
            // MainActivity's beacon handlers then skip the notification.
            return null;
        }
    }

        
}
