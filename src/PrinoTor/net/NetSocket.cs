using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace prinotor.net
{
    /// <summary>
    /// What a connection's owner hears from it. Calls come on the socket's own thread.
    /// </summary>
    public interface ISocketLisitner
    {
        void OnSocketConnectSuccess(NetSocket socket);
        void OnSocketDisConnect(NetSocket socket);
        void OnSocketConnectTimout(NetSocket socket);
        bool didReceiveMessage(NetSocket socket, int mainCmd, int subCmd, byte[] byteBuffer, int len);
        bool didReceiveMessage(NetSocket socket, uint Cmd, byte[] byteBuffer, int len);
        void recvLastHeartDate(NetSocket socket);
    }

    /// <summary>
    /// What the hall connection was opened for.
    /// </summary>
    public enum HallConnectAction
    {
        Login,
        Register
    }

    /// <summary>
    /// A TCP connection to a hall or room server. Each packet is framed, big-endian as
    /// System.ByteBuffer.ByteBuffer writes it:
    ///   uint32 length of what follows, uint8 form, then
    ///   form 0: uint16 main command, uint16 sub command, payload
    ///   form 1: uint32 command, payload
    /// The receive loop cuts the stream into packets whatever the reads bring.
    /// </summary>
    public class NetSocket
    {
        private const int ConnectTimeout = 5000;

        private readonly ServerInfo info;
        public readonly string name;
        public bool isRoomNetSocket;
        public bool isConnecting;
        private ISocketLisitner listener;
        private TcpClient client;
        private volatile NetworkStream stream;
        private bool closed;

        public NetSocket(ServerInfo info, string name)
        {
            this.info = info;
            this.name = name;
        }

        public void Regiester(ISocketLisitner listener)
        {
            this.listener = listener;
        }

        public void UnRegiester()
        {
            listener = null;
        }

        public void startConnect()
        {
            isConnecting = true;
            // Made here, so that a Closed() at once after this call reaches the connect.
            client = new TcpClient();
            new Thread(Run) { IsBackground = true, Name = name }.Start();
        }

        // Connected once it can be written to.
        public bool SocketConnected()
        {
            return stream != null && client.Connected && !closed;
        }

        public void Closed()
        {
            closed = true;
            if (client != null) client.Close();
        }

        public void SendMessage(ushort mainCmd, ushort subCmd, byte[] buffer, int len)
        {
            var packet = new System.ByteBuffer.ByteBuffer();
            packet.PushInt((uint)(5 + len));
            packet.PushByte(0);
            packet.PushUInt16(mainCmd);
            packet.PushUInt16(subCmd);
            packet.PushByteArray(buffer, 0, len);
            Send(packet);
        }

        public void SendMessage(int cmd, byte[] buffer, int len)
        {
            var packet = new System.ByteBuffer.ByteBuffer();
            packet.PushInt((uint)(5 + len));
            packet.PushByte(1);
            packet.PushInt((uint)cmd);
            packet.PushByteArray(buffer, 0, len);
            Send(packet);
        }

        private void Send(System.ByteBuffer.ByteBuffer packet)
        {
            byte[] bytes = packet.ToByteArray();
            lock (this)
            {
                // A send before the connection opens, or after it closes, is dropped.
                if (SocketConnected()) stream.Write(bytes, 0, bytes.Length);
            }
        }

        private void Run()
        {
            try
            {
                // A name is resolved only when the server info says it is a domain.
                var connecting = info.isDomain
                    ? client.ConnectAsync(info.host, info.port)
                    : client.ConnectAsync(System.Net.IPAddress.Parse(info.host), info.port);
                if (!connecting.Wait(ConnectTimeout))
                {
                    isConnecting = false;
                    client.Close();
                    if (listener != null) listener.OnSocketConnectTimout(this);
                    return;
                }
                stream = client.GetStream();
            }
            catch (Exception)
            {
                isConnecting = false;
                if (listener != null && !closed) listener.OnSocketConnectTimout(this);
                return;
            }
            isConnecting = false;
            if (listener != null) listener.OnSocketConnectSuccess(this);
            Receive();
            // As with the time-out, a close by the owner (Closed) is not reported back.
            bool lost = !closed;
            Closed();
            if (listener != null && lost) listener.OnSocketDisConnect(this);
        }

        private void Receive()
        {
            var pending = new List<byte>();
            byte[] read = new byte[8192];
            try
            {
                int count;
                while ((count = stream.Read(read, 0, read.Length)) > 0)
                {
                    for (int i = 0; i < count; i++) pending.Add(read[i]);
                    Cut(pending);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands on each whole packet in pending and leaves the rest for the next read.
        /// </summary>
        public void Cut(List<byte> pending)
        {
            while (pending.Count >= 5)
            {
                var head = new System.ByteBuffer.ByteBuffer(pending.GetRange(0, 4).ToArray());
                int length = (int)head.PopUInt();
                if (pending.Count < 4 + length) return;
                var packet = new System.ByteBuffer.ByteBuffer(pending.GetRange(4, length).ToArray());
                pending.RemoveRange(0, 4 + length);
                if (listener == null) continue;
                if (packet.PopByte() == 0)
                {
                    int mainCmd = packet.PopUInt16();
                    int subCmd = packet.PopUInt16();
                    byte[] body = packet.PopByteArray();
                    listener.didReceiveMessage(this, mainCmd, subCmd, body, body.Length);
                }
                else
                {
                    uint cmd = packet.PopUInt();
                    byte[] body = packet.PopByteArray();
                    listener.didReceiveMessage(this, cmd, body, body.Length);
                }
            }
        }
    }
}
