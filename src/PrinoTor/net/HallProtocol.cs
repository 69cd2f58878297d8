/*
 * Bridges the hall server connection to Lua. GameCenter calls it from its socket callbacks, and it
 * records the connection state, then queues the resulting work through Loom.QueueOnMainThread.
 * That work either notifies CSFrameMessager listeners or pushes the raw message into the Lua
 * function ProxyManager.OnReceiveSocketRawData. It also offers helpers to close the hall
 * connection, announce a reconnect, and send a buffer to the hall server through GameCenter.
 */
using LuaInterface;
using UnityEngine;

namespace prinotor.net
{
    public class HallProtocol
    {
        protected string tokenID;
        protected string nickname;
        protected string account;
        protected string password;
        protected ushort headID;
        protected bool cyPlatformMode;
        protected bool sex;

        protected bool isHallConnected;
        private bool isLoginHallSuccess;
        
        private HallConnectAction connectAction;

        private HallProtocol()
        {

        }

        public bool IsLoginHallSuccess
        {
            get { return this.isLoginHallSuccess; }
        }

        private static HallProtocol instance;
        private LuaFunction OnDidReceiveMessage = null;
        /// <summary>
        /// Lazily created singleton; the private constructor makes this the only way to obtain an
        /// instance.
        /// </summary>
        public static HallProtocol GetInstance()
        {
            if (instance == null)
            {
                instance = new HallProtocol();
            }
            return instance;
        }

        #region 连接大厅服
        public void hallConnectSuccess()
        {
            // The flag changes at once on the calling thread, while the notification runs later
            // from the Loom queue.
            this.isHallConnected = true;
            Loom.QueueOnMainThread(() =>
            {
            CSFrameMessager.Notify("OnHallConnected");
            });
        }

        public void OnSocketConnectTimout()
        {
            this.isHallConnected = false;
            Loom.QueueOnMainThread(() =>
            {
            CSFrameMessager.Notify("OnHallConectClosed");
            });
        }


        public void hallDidLoseConnect()
        {
            this.isHallConnected = false;
            Loom.QueueOnMainThread(() =>
            {
            CSFrameMessager.Notify("OnHallConectClosed");
            });
        }
        #endregion

        #region 接收消息

        public bool didReceiveMessage(int mainCmd, int subCmd, byte[] byteBuffer, int len)
        {
            // The lambda captures byteBuffer by reference, so the caller must not overwrite that
            // array before the queued call runs.
            Loom.QueueOnMainThread(() =>
            {
                if (OnDidReceiveMessage == null)
                {
                    // Resolved once and cached; both receive overloads share this reference.
                    OnDidReceiveMessage = ioo.gameManager.uluaMgr.GetLuaFunction("ProxyManager.OnReceiveSocketRawData");
                }
                // Four values are pushed after BeginPCall: a leading 0, the main command, the sub
                // command, and the whole byteBuffer as a Lua string. The count passed to PCall
                // must match them.
                int oldTop = OnDidReceiveMessage.BeginPCall();
                LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, 0);
                LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, mainCmd);
                LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, subCmd);
                LuaDLL.lua_pushlstring(ioo.gameManager.uluaMgr.lua.L, byteBuffer, byteBuffer.Length);
                // EndPCall runs only when PCall reports success.
                if (OnDidReceiveMessage.PCall(oldTop, 4))
                    OnDidReceiveMessage.EndPCall();
            });
            return true;
        }

        #endregion
        public bool didReceiveMessage(uint CmdID, byte[] byteBuffer, int len)
        {
            Loom.QueueOnMainThread(() =>
            {
                if (OnDidReceiveMessage == null)
                {
                    OnDidReceiveMessage = ioo.gameManager.uluaMgr.GetLuaFunction("ProxyManager.OnReceiveSocketRawData");
                }
                int oldTop = OnDidReceiveMessage.BeginPCall();
                // Three values are pushed this time: 0, the single command ID, and the buffer.
                LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, 0);
                LuaDLL.lua_pushnumber(ioo.gameManager.uluaMgr.lua.L, CmdID);
                LuaDLL.lua_pushlstring(ioo.gameManager.uluaMgr.lua.L, byteBuffer, byteBuffer.Length);
                if (OnDidReceiveMessage.PCall(oldTop, 3))
                    OnDidReceiveMessage.EndPCall(oldTop);
            });


            return true;
        }



        #region CloseHallConnect
        public void CloseHallConnect()
        {
            GameCenter.GetInstance().CloseHallConnect();
            // Unlike the socket callbacks, this notification is sent synchronously.
            CSFrameMessager.Notify("OnHallConectClosed");
        }
        #endregion
        public void OnHallReconnect()
        {
            // 通知下游，清理界面
            CSFrameMessager.Notify("OnHallReconnect");
            CSFrameMessager.Notify("ShowTip", "努力重连中，请稍侯...");
        }
        #region SendMessageTo
        public void sendMessageToHall(int CmdID, LuaStringBuffer buffer)
        {
            if (buffer != null)
            {
                byte[] bytes = buffer.buffer;
                GameCenter.GetInstance().sendMessageToHall(CmdID, bytes, bytes.Length);
            }
            else {
                // A null buffer still sends the command, with an empty payload.
                GameCenter.GetInstance().sendMessageToHall(CmdID, new byte[0], 0);
            }
        }
        #endregion


    }

}
