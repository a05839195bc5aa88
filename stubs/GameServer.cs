// Stand-in for the game's server: a loopback echo server on one 127.0.0.1 port. A socket frame comes
// back as it went; the body of an HTTP POST comes back as the reply.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class GameServer
{
    // Starts listening on a free port and gives it.
    public static int Start()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            byte[] buffer = new byte[4096];
            try
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                if (count >= 4 && Encoding.ASCII.GetString(buffer, 0, 4) == "POST")
                {
                    ReplyHttp(stream, buffer, count);
                    return;
                }
                while (count > 0)
                {
                    stream.Write(buffer, 0, count);
                    count = stream.Read(buffer, 0, buffer.Length);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    private static void ReplyHttp(NetworkStream stream, byte[] buffer, int count)
    {
        MemoryStream request = new MemoryStream();
        request.Write(buffer, 0, count);
        string head = Encoding.ASCII.GetString(request.ToArray());
        while (!head.Contains("\r\n\r\n") || request.Length < head.IndexOf("\r\n\r\n") + 4 + ContentLength(head))
        {
            count = stream.Read(buffer, 0, buffer.Length);
            if (count == 0)
            {
                return;
            }
            request.Write(buffer, 0, count);
            head = Encoding.ASCII.GetString(request.ToArray());
        }
        int start = head.IndexOf("\r\n\r\n") + 4;
        byte[] body = new byte[ContentLength(head)];
        Array.Copy(request.ToArray(), start, body, 0, body.Length);
        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(reply, 0, reply.Length);
        stream.Write(body, 0, body.Length);
    }

    private static int ContentLength(string head)
    {
        foreach (string line in head.Split("\r\n"))
        {
            if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
            {
                return int.Parse(line.Substring(15).Trim());
            }
        }
        return 0;
    }
}
