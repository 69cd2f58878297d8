/*
 * Routes animation events raised on a GameObject to Lua functions registered for that object. A
 * static dictionary maps each GameObject to a NativeHandleBox, and registering, removing and
 * dispatching all reach the box through GetBox, which attaches an AnimationCallBackEvent component
 * the first time an object is seen. NativeAnimationEvent hands the event arguments to the box,
 * which calls each stored LuaFunction with the object first, then its bound arguments, then the
 * event arguments. RemoveAllByGameObject drops the dictionary entry and disposes every stored
 * function.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

// 用于播放序列帧 动画挥手事件 激活gameobject tag 播放音效 等事件
public class AnimationEventUtil  {
    //所有在unity 中注册的gameObject
    private static Dictionary<GameObject, NativeHandleBox> dic = new Dictionary<GameObject, NativeHandleBox>();

    // 根据prefab 对象获取事件处理盒子
    private static NativeHandleBox GetBox(GameObject obj) {
        // Every lookup creates and registers a box for an unseen object, including calls from
        // remove and dispatch. Entries are removed when the object is destroyed.
        NativeHandleBox box = null;

        if (dic.ContainsKey(obj))
        {
            box = dic[obj];
        }
        else
        {
            box = new NativeHandleBox();
            box.Obj = obj;
            dic.Add(obj, box);
        }

        return box;
    }


    //添加事件处理函数
    public static void AddEventNativeFunc(GameObject obj, LuaFunction func, params object[] args) { 
        NativeHandleBox box = GetBox(obj);
        box.AddHandle(func, args);
    }

    //删除事件处理有时候是需要删除的
    public static void RemoveEventNativeFunc(GameObject obj, LuaFunction func) { 
        NativeHandleBox box = GetBox(obj);
        box.RemoveHandle(func);
    }

   
    /// <summary>
    /// 将所有传参转发到lua 事件处理中
    /// args 是通过animation event 传递过来的参数
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    public static void NativeAnimationEvent(GameObject obj, params object[] args) {
        NativeHandleBox box = GetBox(obj);
        box.DoFuncs(args);
    }

    //物体销毁时删除它的盒子并释放全部处理函数 (AnimationCallBackEvent.OnDestroy)
    [NoToLua]
    public static void RemoveAllByGameObject(GameObject obj) {
        NativeHandleBox box;
        // TryGetValue is used instead of GetBox, so destroying an object that was never registered
        // creates no box.
        if (dic.TryGetValue(obj, out box)) {
            dic.Remove(obj);
            box.RemoveAll();
        }
    }

}

/// <summary>
/// Pairs one Lua handler with the extra arguments bound when it was added; args may be null, which
/// DoFuncs treats as no bound arguments.
/// </summary>
class EventNativeBox {
    public LuaFunction func;
    public object[] args;

    public EventNativeBox(LuaFunction func, object[] args) {
        this.func = func;
        this.args = args;
    }
}


class NativeHandleBox {

    private AnimationCallBackEvent notify;
    private GameObject obj;

    public GameObject Obj {
        get {
            return obj;
        }

        set {

            // A null value is ignored, so the previous object and component are kept.
            if (value != null) { 
                obj = value;
                notify = obj.GetComponent<AnimationCallBackEvent>();

                if (notify == null)
                    notify = obj.AddComponent<AnimationCallBackEvent>();
            }

        }
    }

    private List<EventNativeBox> eventList = new List<EventNativeBox>();

    public NativeHandleBox() {

    }

    public void AddHandle(LuaFunction func, object[] args) {
        EventNativeBox  box = new EventNativeBox(func, args);
        eventList.Add(box);
    }

    public void RemoveHandle(LuaFunction func) {

        int count = eventList.Count;
        for (int i = 0; i < count; i++) {
            EventNativeBox box = eventList[i];

            // Only the first entry whose func equals the given one is disposed and removed, so a
            // function added twice needs two removals.
            if (box.func.Equals(func)) {
                box.func.Dispose();
                box.func = null;
                eventList.Remove(box);
                break;
            }

        }

    }


    /// <summary>
    /// Each function is disposed before the list is cleared, so every LuaFunction the list holds is
    /// released along with its entry.
    /// </summary>
    public void RemoveAll() {
        foreach (EventNativeBox box in eventList) {
            box.func.Dispose();
            box.func = null;
        }
        eventList.Clear();
    }

    public void DoFuncs(params object[] args) {

        // A handler may remove handlers while they run: the loop goes over a copy and skips the
        // ones removed (RemoveHandle clears their func).
        EventNativeBox[] boxes = eventList.ToArray();
        int count = boxes.Length;
        GameDebug.LogError("....................." + count, "Normal");
        for (int i = 0; i < count; i++) {
            EventNativeBox box = boxes[i];
            if (box.func == null) continue;
            // Without bound arguments the call is (obj, event args...): event args ("hit", 2) give
            // Call(obj, "hit", 2), and no event args give Call(obj).
            if (box.args == null) {
                if (args != null && args.Length > 0) {
                    object[] objs = new object[args.Length + 1];
                    objs[0] = obj;
                    for (int j = 0; j < args.Length; j++) {
                        objs[j + 1] = args[j];
                    }
                    box.func.Call(objs);
                } else {
                    box.func.Call(obj);
                }


            } else {

                // With bound arguments the order is obj, bound args, then event args: bound (5)
                // and event ("hit") give objs = [obj, 5, "hit"], length 1 + 1 + 1 = 3.
                int temp = 0;
                object[] objs = new object[args.Length + 1 + box.args.Length];
                objs[0] = obj;
                for (int j = 0; j < box.args.Length; j++)
                {
                    objs[j + 1] = box.args[j];
                }
                temp = box.args.Length;
                for (int j = 0; j < args.Length; j++)
                {
                    objs[j + 1 + temp] = args[j];
                }
                box.func.Call(objs);
            }
        }
    }

}
