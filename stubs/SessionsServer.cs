// Stand-in for the showcase's sessions server: an HTTP proxy on a loopback port that serves the
// given JSON file for http://sessions.example/ftsc/sessions_json.json, and 404 for any other
// address or when the file is missing. Point HttpClient.DefaultProxy at Address to reach it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public sealed class SessionsServer : IDisposable
    {
        const string SessionsUrl = "http://sessions.example/ftsc/sessions_json.json";
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly string jsonPath;

        public SessionsServer(string jsonPath)
        {
            this.jsonPath = jsonPath;
            listener.Start();
            _ = Serve();
        }

        public Uri Address
        {
            get { return new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port); }
        }

        async Task Serve()
        {
            while (true)
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var target = (await reader.ReadLineAsync()).Split(' ')[1];
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
                {
                }
                bool found = target == SessionsUrl && File.Exists(jsonPath);
                var body = found ? File.ReadAllBytes(jsonPath) : Array.Empty<byte>();
                var head = (found ? "HTTP/1.1 200 OK\r\nContent-Type: application/json" : "HTTP/1.1 404 Not Found")
                    + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
                await stream.WriteAsync(body);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
