// Stand-in for the game's hall and room servers, on loopback. It speaks NetSocket's framing
// (src/PrinoTor/net/NetSocket.cs: a big-endian uint32 length, then that many bytes)
// and sends each packet back to its sender, unchanged.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    readonly TcpListener listener;
    readonly List<TcpClient> clients = new List<TcpClient>();

    GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public static GameServer Start(int port)
    {
        GameServer server = new GameServer(port);
        server.listener.Start();
        new Thread(server.Accept) { IsBackground = true }.Start();
        Console.WriteLine("Game server on 127.0.0.1:" + port);
        return server;
    }

    /// <summary>Stops listening and closes every connection.</summary>
    public void Stop()
    {
        listener.Stop();
        lock (clients) foreach (TcpClient c in clients) c.Close();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients) clients.Add(client);
                new Thread(() => Echo(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception) { }
    }

    static void Echo(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[4];
            while (true)
            {
                stream.ReadExactly(head, 0, 4);
                byte[] packet = new byte[4 + (head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3])];
                head.CopyTo(packet, 0);
                stream.ReadExactly(packet, 4, packet.Length - 4);
                stream.Write(packet, 0, packet.Length);
            }
        }
        catch (Exception) { }
        client.Close();
    }
}
