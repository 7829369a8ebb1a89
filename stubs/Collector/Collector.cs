// Stand-in for the Google Analytics collect server: a small HTTP listener on 127.0.0.1, used as the game's
// http_proxy so that no hit leaves the machine. It writes each hit's fields (the form it was posted), one hit
// a line, and answers 200. Run: Collector [port] (8089 by default).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class Collector
{
    public static void Main(string[] _args)
    {
        f_Start(_args.Length > 0 ? int.Parse(_args[0]) : 8089, _hit => Console.WriteLine("[collector] hit " + _hit));
        Thread.Sleep(Timeout.Infinite);
    }

    //Listens on 127.0.0.1 (port 0: any free one) and hands each hit's form to _onHit; gives the port
    public static int f_Start(int _port, Action<string> _onHit)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, _port);
        listener.Start();
        new Thread(() => { while (true) f_Serve(listener.AcceptTcpClient(), _onHit); }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void f_Serve(TcpClient _client, Action<string> _onHit)
    {
        using (_client)
        using (NetworkStream stream = _client.GetStream())
        {
            StreamReader reader = new StreamReader(stream);
            while (reader.ReadLine() != null)
            {
                int length = 0;
                for (string header; !string.IsNullOrEmpty(header = reader.ReadLine());)
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
                char[] body = new char[length];
                for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
                _onHit(new string(body));
                // Any hit gets an empty 200. The real collect endpoint answers 2xx even to
                // malformed hits, with an image.
                byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n");
                stream.Write(answer, 0, answer.Length);
            }
        }
    }
}
