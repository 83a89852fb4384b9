// Stand-in for the game's web host: serves the files of a folder (stubs/www) and /time.txt, the current Unix
// time in seconds, over HTTP on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class WebServer
{
    /// <summary>Starts serving folder on a free port of 127.0.0.1 and returns "127.0.0.1:port".</summary>
    public static string start(string folder)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string name = request.Length > 1 ? Path.GetFileName(Uri.UnescapeDataString(request[1])) : "";
                    string file = Path.Combine(folder, name);
                    byte[] body = name == "time.txt" ? Encoding.UTF8.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString())
                        : name != "" && File.Exists(file) ? File.ReadAllBytes(file) : null;
                    string head = body == null ? "404 Not Found" : "200 OK";
                    body = body ?? new byte[0];
                    byte[] header = Encoding.ASCII.GetBytes($"HTTP/1.1 {head}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }) { IsBackground = true }.Start();
        return "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
    }
}
