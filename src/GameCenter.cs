/*
 * Owns the client's two socket connections, one to the hall server and one to the room server, and
 * acts as the listener for both. The connect methods replace any existing socket with a new
 * NetSocket registered to this object, and the send methods forward to whichever socket is
 * current. Socket callbacks are routed by comparing the reporting socket with the current hall and
 * room fields and are passed on to HallProtocol or RoomProtocol. Disconnects and timeouts null the
 * matching field, so the next connect builds a fresh socket.
 */
using System;
using prinotor.net;
using UnityEngine;


// 服务器连接中心

public class ServerInfo
{
    public String host;
    public Int32 port;
    public bool isDomain;

    public ServerInfo()
    {
    }
    /// <summary>
    /// A plain holder passed to NetSocket; a new one is built for every connection attempt.
    /// </summary>
    public ServerInfo(String host, Int32 port, bool domain)
    {
        this.host = host;
        this.port = port;
        this.isDomain = domain;
    }
}

public class GameCenter : ISocketLisitner
{


    // NetScoket

    private NetSocket hallConnection;
    private NetSocket roomConnection;

    private String lastIp;
    private Int32 lastPort;

    /// <summary>
    /// Created lazily by GetInstance, without locking.
    /// </summary>
    private static GameCenter instance;
    private GameCenter()
    {
    }

    public static GameCenter GetInstance()
    {
        if (instance == null)
        {
            instance = new GameCenter();
        }
        return instance;
    }

    public void connectHallServer(String connectIP, int connectPort, bool isDomain)
    {

        // Returns early while the hall socket is connected or still connecting, so repeated calls
        // don't open a second connection.
        if (hallConnection != null && hallConnection.SocketConnected())
            return;
        if (hallConnection != null && hallConnection.isConnecting)
            return;
        if (hallConnection != null)
        {
            // The old socket is unregistered, then closed, and is replaced by a fresh socket
            // below.
            hallConnection.UnRegiester();
            Debug.Log("GameCenter--------connectHallServer--------");
            hallConnection.Closed();
        }
        ServerInfo info = new ServerInfo(connectIP, connectPort, isDomain);
        hallConnection = new NetSocket(info, "Hall");
        hallConnection.Regiester(this);
        hallConnection.startConnect();
    }

    /// <summary>
    /// Always connects with isDomain false. ConnectRoomServer below runs the same sequence with
    /// isDomain supplied by the caller.
    /// </summary>
    public void connectRoomServer(String connectIP, int connectPort)
    {
        if (roomConnection != null && roomConnection.SocketConnected())
        {
            Debug.LogError("connectRoomServer  1");
            return;
        }

        // There is no isConnecting check on this path, so a room socket that is still connecting
        // is closed and replaced.
        if (roomConnection != null && !roomConnection.SocketConnected())
        {
            Debug.LogError("connectRoomServer 2");
            Debug.Log("GameCenter--------connectRoomServer--------");
            roomConnection.Closed();
            roomConnection.UnRegiester();
        }
        roomConnection = new NetSocket(new ServerInfo(connectIP, connectPort, false), "Room");
        roomConnection.Regiester(this);
        roomConnection.isRoomNetSocket = true;
        roomConnection.startConnect();
    }
    public void ConnectRoomServer(String connectIP, int connectPort, bool isDomain)
    {
        if (roomConnection != null && roomConnection.SocketConnected())
        {
            Debug.LogError("connectRoomServer  1");
            return;
        }

        if (roomConnection != null && !roomConnection.SocketConnected())
        {
            Debug.LogError("connectRoomServer 2");
            Debug.Log("GameCenter--------connectRoomServer--------");
            roomConnection.Closed();
            roomConnection.UnRegiester();
        }
        roomConnection = new NetSocket(new ServerInfo(connectIP, connectPort, isDomain), "Room");
        roomConnection.Regiester(this);
        roomConnection.isRoomNetSocket = true;
        roomConnection.startConnect();
    }

    /// <summary>
    /// Closes and drops the room socket; the next connect builds a new one.
    /// </summary>
    public void ClosecRoomConnect()
    {
        if (roomConnection != null)
        {
            roomConnection.Closed();
            roomConnection = null;
        }
    }
    public void CloseHallConnect()
    {

        if (hallConnection != null)
        {
            hallConnection.Closed();
            hallConnection = null;
        }
    }
    #region send
    /// <summary>
    /// The command IDs are cast to UInt16 in the default unchecked context, so values above 65535
    /// wrap: for example, 65537 becomes 1.
    /// </summary>
    public void sendMessageToHall(int nMainCmdID, int nSubCmdID, byte[] byteBuffer)
    {
        if (hallConnection != null && hallConnection.SocketConnected())
        {
            hallConnection.SendMessage((UInt16)nMainCmdID, (UInt16)nSubCmdID, byteBuffer, byteBuffer.Length);
        }
    }

    public void sendMessageToRoom(ushort nMainCmdID, ushort nSubCmdID, byte[] byteBuffer, int length)
    {
        // Room sends only need a socket object, while hall sends also require SocketConnected to
        // be true.
        if (roomConnection != null)
        {
            roomConnection.SendMessage(nMainCmdID, nSubCmdID, byteBuffer, length);
        }
    }

    public void sendMessageToHall(int cmdSendPrototolID, byte[] byteBuffer, int length)
    {
        if (hallConnection != null && hallConnection.SocketConnected())
        {
            hallConnection.SendMessage(cmdSendPrototolID, byteBuffer, length);
        }
    }

    public void sendMessageToRoom(int cmdSendPrototolID, byte[] byteBuffer, int length)
    {
        if (roomConnection != null)
        {
            roomConnection.SendMessage(cmdSendPrototolID, byteBuffer, length);
        }
    }
    #endregion

    #region 接收Scoket消息回调
    public void OnSocketConnectSuccess(NetSocket socket)
    {
        // Identity comparison with the current fields decides which protocol is told. A callback
        // from a socket that has since been replaced matches neither field.
        if (socket == hallConnection)
        {
            HallProtocol.GetInstance().hallConnectSuccess();
        }
        else if (socket == roomConnection)
        {
            RoomProtocol.GetInstance().RoomConnectSuccess();
        }
    }

    public void OnSocketDisConnect(NetSocket socket)
    {
        if (socket == hallConnection)
        {
            HallProtocol.GetInstance().hallDidLoseConnect();
            hallConnection = null;

        }
        else if (socket == roomConnection)
        {
            RoomProtocol.GetInstance().RoomDidLoseConnect();
            roomConnection = null;
        }
    }
    /// <summary>
    /// A timeout is reported to the protocol objects in the same way as a lost connection.
    /// </summary>
    public void OnSocketConnectTimout(NetSocket socket)
    {
        if (socket == hallConnection)
        {
            HallProtocol.GetInstance().hallDidLoseConnect();
            hallConnection = null;
        }
        else if (socket == roomConnection)
        {
            RoomProtocol.GetInstance().RoomDidLoseConnect();
            roomConnection = null;
        }
    }

    public bool didReceiveMessage(NetSocket socket, int mainCmd, int subCmd, byte[] byteBuffer, int len)
    {
        if (socket == hallConnection)
        {
            HallProtocol.GetInstance().didReceiveMessage(mainCmd, subCmd, byteBuffer, len);
        }
        else if (socket == roomConnection)
        {
            RoomProtocol.GetInstance().DidReceiveMessage(mainCmd, subCmd, byteBuffer, len);
        }
        // Returns true whether or not the socket matched either field.
        return true;
    }

    public bool didReceiveMessage(NetSocket socket, uint Cmd, byte[] byteBuffer, int len)
    {
        if (socket == hallConnection)
        {
            HallProtocol.GetInstance().didReceiveMessage(Cmd, byteBuffer, len);
        }
        else if (socket == roomConnection)
        {
            RoomProtocol.GetInstance().DidReceiveMessage(Cmd, byteBuffer, len);
        }
        return true;
    }

    public void recvLastHeartDate(NetSocket socket)
    {
    }
    #endregion






}
