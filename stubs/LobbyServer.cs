// Stand-in for the game's lobby server, which is not here: an HttpListener on 127.0.0.1 at a free
// port that keeps and prints each posted body and answers 200.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class LobbyServer
{
    public readonly string url;
    public readonly List<string> received = new List<string>();
    readonly HttpListener listener = new HttpListener();

    public LobbyServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            lock (received) received.Add(body);
            Console.WriteLine("lobby server received: " + body);
            context.Response.StatusCode = 200;
            context.Response.Close();
        }
    }
}
