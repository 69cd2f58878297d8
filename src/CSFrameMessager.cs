/*
 * Routes named messages from C# to Lua callbacks. A static dictionary maps each message name to a
 * MessageNotifier that holds two listener lists: Lua function names, called through the game
 * manager's Lua script manager, and LuaFunction references, called directly. Registering or
 * removing a listener creates the notifier when it is missing, but Notify only looks one up, so
 * notifying a name nobody registered does nothing. Instance and Obj lazily find or create a
 * GameObject and attach this component to it, while the listener methods are static and don't
 * depend on that object.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

public class CSFrameMessager : MonoBehaviour {

    /// <summary>
    /// Used both to find an existing GameObject in the scene and as the name of the one created
    /// when none is found.
    /// </summary>
    private static string CONTAINERNAME = "GamePageStackManager";
    private static GameObject obj = null;
    private static CSFrameMessager instance = null;
    private static Dictionary<string, MessageNotifier> messageDic = new Dictionary<string, MessageNotifier>();
    
    public static GameObject Obj
    {
        get
        {
            // The cached object is reused until it is destroyed. A destroyed Unity object compares
            // equal to null, so the lookup runs again after that.
            if (obj == null)
            {
                obj = GameObject.Find(CONTAINERNAME);
                if (obj == null)
                {
                    obj = new GameObject(CONTAINERNAME);
                }
            }
            return obj;
        }
    }
    public static CSFrameMessager Instance
    {
        get
        {
            if (instance == null)
            {
                // A component already on the container is reused before a new one is added.
                instance = Obj.GetComponent<CSFrameMessager>();
                if (instance == null)
                {
                    instance = Obj.AddComponent<CSFrameMessager>();
                }
            }
            return instance;
        }
    }


    /// <summary>
    /// 注册Lua消息监听
    /// </summary>
    /// <param name="messageName">消息名称</param>
    /// <param name="luaFuncName">回调函数名</param>
    public static void RegisterLuaMessageListener(string messageName, string luaFuncName)
    {
        MessageNotifier notifier = GetMessageNotifier(messageName);
        notifier.Add(luaFuncName, null);
    }


    public static void RegisterLuaMessageListener(string messageName, LuaFunction luaFunc)
    {
        MessageNotifier notifier = GetMessageNotifier(messageName);
        notifier.Add(null, luaFunc);
    }

    /// <summary>
    /// 移除consoleMessage监听
    /// </summary>
    /// <param name="messageName">消息名称</param>
    /// <param name="luaFuncName">回调函数，不可为空</param>
    public static void RemoveLuaMessageListener(string messageName, string luaFuncName)
    {
        // createIfNull is left true here, so removing a listener from an unknown message still
        // leaves an empty notifier in the dictionary.
        MessageNotifier notifier = GetMessageNotifier(messageName);
        notifier.Remove(luaFuncName, null);
    }
    public static void RemoveLuaMessageListener(string messageName, LuaFunction luaFunc)
    {
        MessageNotifier notifier = GetMessageNotifier(messageName);
        notifier.Remove(null, luaFunc);
    }



    /// <summary>
    /// 通过消息名查找消息通知对象，不存在时按需创建
    /// </summary>
    private static MessageNotifier GetMessageNotifier(string messageName, bool createIfNull = true)
    {
        // With createIfNull false, an unknown name returns null. Notify relies on this to skip
        // messages that have no listeners.
        MessageNotifier targetNotifier = null;
        if (messageDic.ContainsKey(messageName))
        {
            targetNotifier = messageDic[messageName];
        }
        else if (createIfNull)
        {
            MessageNotifier newNotifier = new MessageNotifier();
            messageDic[messageName] = newNotifier;
            targetNotifier = newNotifier;
        }
        return targetNotifier;
    }




    public static void Notify(string messageName, params object[] args)
    {
        MessageNotifier notifier = GetMessageNotifier(messageName, false);
        if (notifier != null)
        {
            notifier.Call(args);
        }
    }
   
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
/// <summary>
/// 消息通知类，每个消息一个实例
/// </summary>
public class MessageNotifier
{
    public string messageName;
    /// <summary>
    /// Duplicate names are kept, so a name added twice is called twice on every Call.
    /// </summary>
    public List<string> strCallBack = new List<string>();
    /// <summary>
    /// Add keeps at most one entry per Equals-equal function.
    /// </summary>
    public List<LuaFunction> funcCallBack =
       new List<LuaFunction>();

    // 添加会调方法
    public void Add(string luaFuncName, LuaFunction luaFunc)
    {
        if (luaFuncName != null)
        {
            strCallBack.Add(luaFuncName);
        }
        if (luaFunc != null)
        {
            //过滤重复function
            int i = funcCallBack.Count;
            while (--i >= 0)
            {
                if (funcCallBack[i].Equals(luaFunc))
                {
                    return;
                }
            }
            funcCallBack.Add(luaFunc);
        }
    }
    // 移除已有回调方法
    public void Remove(string luaFuncName, LuaFunction luaFunc)
    {
        if (luaFuncName != null)
        {
            // List.Remove drops only the first occurrence, so one Remove undoes one Add of the
            // same name.
            strCallBack.Remove(luaFuncName);
        }

        if (luaFunc != null)
        {
            int i = funcCallBack.Count;
            while (--i >= 0)
            {
                if (funcCallBack[i].Equals(luaFunc))
                {
                    funcCallBack.RemoveAt(i);
                    break;
                }
            }
        }
    }
    // 执行全部回调方法
    public void Call(params object[] args)
    {
        // The count is read before the loop, so a listener added by a callback during this Call is
        // only invoked on the next Call.
        int calbackCount = this.strCallBack.Count;
        int index = 0;
        //string 回调
        if (calbackCount > 0)
        {
            string handler = null;
            // The loop runs over a copy, so callbacks can add or remove listeners without
            // disturbing it. The Contains check skips listeners removed earlier in the same Call:
            // with [a, b], if a removes b, then b is not called.
            List<string> callBackList = new List<string>(this.strCallBack.ToArray());
            for (index = 0; index < calbackCount; ++index)
            {
                handler = callBackList[index];
                if (this.strCallBack.Contains(handler))
                {
                    ioo.gameManager.uluaMgr.CallLuaFunction(handler, args);
                }
            }
        }
        //luafunction 回调
        calbackCount = this.funcCallBack.Count;
        if (calbackCount > 0)
        {
            LuaFunction handler = null;
            List<LuaFunction> callBackList = new List<LuaFunction>(this.funcCallBack.ToArray());
            for (index = 0; index < calbackCount; ++index)
            {
                handler = callBackList[index];
                if (this.funcCallBack.Contains(handler))
                {
                    handler.Call(args);
                }
            }
        }

    }

}
