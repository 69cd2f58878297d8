/*
 * A lazily created single instance links the room server connection held by GameCenter with the
 * Lua side. Both connect calls first close any room connection, remember host and port, then
 * connect. The connect, connection-lost and received-data callbacks queue their work on the main
 * thread through Loom. That work either notifies CSFrameMessager or calls the Lua function
 * ProxyManager.OnReceiveSocketRawData. Outgoing messages go straight to GameCenter.
 */
using System.Net.Sockets;
using UnityEngine;
using System.ByteBuffer;
using LuaInterface;
using prinotor.message;

namespace prinotor.net
{
	public class RoomProtocol
	{

		/// <summary>
		/// Kept so that network detection runs against the same host once the connection succeeds.
		/// </summary>
		private string _lastIp;
		private int _lastPort;
		private bool sitting;

		static RoomProtocol instance;

		/// <summary>
		/// Looked up on the first received message and then reused for every later one.
		/// </summary>
		private LuaFunction OnDidReceiveMessage;
		
		RoomProtocol()
		{
		}
		
		/// <summary>
		/// Creates the instance on the first call; the constructor is private, so this is the only
		/// way to get one.
		/// </summary>
		public static RoomProtocol GetInstance()
		{
			if (instance == null) {  
				instance = new RoomProtocol();
			}
			return instance;
		}  
		
		public void CloseRoomConnect()
		{
			// Notifies listeners directly in this call, unlike RoomDidLoseConnect, which queues
			// its notification.
			GameCenter.GetInstance().ClosecRoomConnect();
			CSFrameMessager.Notify("OnRoomConnectClosed", new object[0]);
		}
		
		public void ConnectToRoom(string host,int port)
		{
			// 调用的时候都需要先断开
			GameCenter.GetInstance().ClosecRoomConnect();

			_lastIp = host;
			_lastPort = port;
			GameCenter.GetInstance().connectRoomServer(host, port);	
		}

		public void _ConnectToRoom(string host, int port, bool isDomain)
		{
			// 调用的时候都需要先断开
			GameCenter.GetInstance().ClosecRoomConnect();

			_lastIp = host;
			_lastPort = port;
			GameCenter.GetInstance().ConnectRoomServer(host, port, isDomain);	
		}
		 
		//连接服务器成功
		public void RoomConnectSuccess()
		{
            GameDebug.LogError("===========RoomConnectSuccess============");
			// Both steps run later on the main thread; detection uses the host stored by the last
			// connect call.
			Loom.QueueOnMainThread(()=>{
				CSFrameMessager.Notify("OnRoomConnected", new object[0]);
	        });

 			Loom.QueueOnMainThread(()=>{
	            NetworkDetecting detecting = ioo.gameManager.GetComponent<NetworkDetecting>();
	            detecting.Detecte(_lastIp);
	        });
		}

 
		//连接断开
		public void RoomDidLoseConnect()
		{
 			Loom.QueueOnMainThread(()=>{
				CSFrameMessager.Notify("OnRoomConnectClosed", new object[0]);				
	        });
		}
		
		//收到room消息
		public bool DidReceiveMessage(int mainCmd,int nSubCmdID,byte[] byteBuffer,int len)
		{
			GameDebug.Log("RoomProtocol didReceiveMessage,  mainCmd=" + mainCmd+"   subCmd="+nSubCmdID+"  byteBuffer:"+len);
 
			Loom.QueueOnMainThread(()=>{
				
				if (OnDidReceiveMessage == null) {
					OnDidReceiveMessage = ioo.gameManager.uluaMgr.GetLuaFunction("ProxyManager.OnReceiveSocketRawData");
				}  
				
				// Pushes four arguments ahead of PCall: the source tag, main and sub command, and
				// the whole buffer as a Lua string; len is only logged, and byteBuffer.Length is
				// what reaches Lua.
				int nBegin = OnDidReceiveMessage.BeginPCall();
				LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, 1); //loginserver 0 roomserver 1
				LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, mainCmd);
				LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, nSubCmdID);
				LuaDLL.lua_pushlstring(ioo.gameManager.uluaMgr.lua.L, byteBuffer, byteBuffer.Length);
				
				if (OnDidReceiveMessage.PCall(nBegin, 4)) {
					OnDidReceiveMessage.EndPCall();
				}
	        });
			// Returns true at once, because the Lua call has only been queued and its outcome is
			// not reported back.
			return true;
		}

		public bool DidReceiveMessage(uint Cmd, byte[] byteBuffer, int len)
		{
			Loom.QueueOnMainThread(()=>{
				
				if (OnDidReceiveMessage == null) {
					OnDidReceiveMessage = ioo.gameManager.uluaMgr.GetLuaFunction("ProxyManager.OnReceiveSocketRawData");
				}  
				
				// Same path as above, but with one command value, so PCall gets three arguments.
				int nBegin = OnDidReceiveMessage.BeginPCall();
				LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, 1); //loginserver 0 roomserver 1
				LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, Cmd);
				LuaDLL.lua_pushlstring(ioo.gameManager.uluaMgr.lua.L, byteBuffer, byteBuffer.Length);
				
				if (OnDidReceiveMessage.PCall(nBegin, 3)) {
					OnDidReceiveMessage.EndPCall(nBegin);
				}
	        });
			return true;
		}
		
		//发送消息
		public void sendMessageToRoom(int CmdID , LuaStringBuffer buffer)
		{
			// A null buffer still sends the command, with an empty payload of length 0.
			if(buffer != null)
			{
				byte[] byteBuffer = buffer.buffer;
				GameCenter.GetInstance().sendMessageToRoom(CmdID, byteBuffer, byteBuffer.Length);
			}
			else
			{	
				GameCenter.GetInstance().sendMessageToRoom(CmdID, new byte[0], 0);
			}
		}

	}
}
