/*
 * Holds, for one GameObject, the Lua functions registered per event id and calls them when that
 * event occurs. The first AddHandler of an id wires a single source for it: a UIEventListener
 * delegate routed through the onGameObject methods into DoFuncs, or a registration on the object's
 * GameObjectEventNotify. DoFuncs builds each call's arguments from the owner, the event data and
 * the extras stored at registration. Removal during dispatch is deferred through the isRemoved and
 * isExcuting flags and currentExcute, and Destory runs the destroy handlers before disposing every
 * function.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// One registered Lua callback for one event id. isRemoved marks it for deletion while it may be
/// running, isExcuting is true only for the length of its own Call, and args, when set, holds the
/// owning GameObject at index 0 followed by the extra arguments given at registration.
/// </summary>
class HandleBox
{
    public LuaFunction func;
    public int id;
    public bool isExcuting;
    public bool isRemoved;
    
    public object[] args;
}
class EventBox
{
    public int EventVal;
    /// <summary>
    /// Handler lists keyed by event id. A key stays even after its list empties, and its presence
    /// is what stops AddHandler from wiring the same UI or notifier hook a second time.
    /// </summary>
    Dictionary<int, List<HandleBox>> callBackDicT = new Dictionary<int, List<HandleBox>>();
    GameObjectEventNotify notify;
    GameObject obj;
    /// <summary>
    /// Id whose handlers DoFuncs is running, or that of the innermost run when calls nest; 0 when
    /// idle, as no id uses 0.
    /// </summary>
    int currentExcute;

    /// <summary>
    /// Setting a non-null object also finds or adds its GameObjectEventNotify, which AddHandler
    /// needs for the submit, toggle, slider, iTween and scroll-end ids, so Obj must be set before
    /// any AddHandler; null is ignored and leaves the old object and notifier in place.
    /// </summary>
    public GameObject Obj
    {
        get { return obj; }
        set
        {
            if (value != null)
            {
                obj = value;
                notify = obj.GetComponent<GameObjectEventNotify>();
                if(notify==null)
                {
                    notify = obj.AddComponent<GameObjectEventNotify>();
                }
            }
        }
    }
    /// <summary>
    /// 执行这个事件是否包含这个方法，如果有返回方法对应的处理体。
    /// </summary>
    HandleBox Contains(List<HandleBox> group, LuaFunction func)
    {
        // Boxes already marked removed are skipped, so a function removed during dispatch can be
        // added again as a fresh box before the old one is dropped.
        HandleBox box = null;
        if(group!=null)
        {
            int count = group.Count;
            for(int i=0;i<count;i++)
            {
                box = group[i];
                if(!box.isRemoved && box.func.Equals(func))
                {
                    break;
                }
                box = null;
            }
        }
        return box;
    }

    public void AddHandler(int t, LuaFunction func, params object[] args)
    {
        List<HandleBox> group = null;
        HandleBox box = null;
        object[] temp = null;
        int i=0;
        // The first registration of an id creates its list and wires its source; later
        // registrations only join the list.
        if (callBackDicT.ContainsKey(t))
        {
            group = callBackDicT[t];
        }
        else
        {
            List<HandleBox> newGroup = new List<HandleBox>();
            callBackDicT[t] = newGroup;
            group = newGroup;
            if (t == EEventType.T_ONTOOLTIP)
            {
                UIEventListener.Get(obj).onTooltip += onGameObjectToolTip;
            }
            else if (t == EEventType.T_ONKEY)
            {
                UIEventListener.Get(obj).onKey += onGameObjectKey;
            }
            else if (t == EEventType.T_ONDROP)
            {
                UIEventListener.Get(obj).onDrop += onGameObjectDrop;
            }
            else if (t == EEventType.T_ONDRAGEND)
            {
                UIEventListener.Get(obj).onDragEnd += onGameObjectDragEnd;
            }
            else if (t == EEventType.T_ONDRAGOUT)
            {
                UIEventListener.Get(obj).onDragOut += onGameObjectDragOut;
            }
            else if (t == EEventType.T_ONDRAGOVER)
            {
                UIEventListener.Get(obj).onDragOver += onGameObjectDragOver;
            }
            else if (t == EEventType.T_ONDRAG)
            {
                UIEventListener.Get(obj).onDrag += onGameObjectDrag;
            }
            else if (t == EEventType.T_ONDRAGSTART)
            {
                UIEventListener.Get(obj).onDragStart += onGameObjectDragStart;
            }
            else if (t == EEventType.T_ONSCROLL)
            {
                UIEventListener.Get(obj).onScroll += onGameObjectScroll;
            }
            else if (t == EEventType.T_ONPRESS)
            {
                UIEventListener.Get(obj).onPress += onGameObjectPress;
            }
            else if (t == EEventType.T_ONHOVER)
            {
                UIEventListener.Get(obj).onHover += onGameObjectHover;
            }
            else if (t == EEventType.T_DOUBLECLICK)
            {
                UIEventListener.Get(obj).onDoubleClick += onGameObjectDoubleClicked;
            }
            else if (t == EEventType.T_CLICK)
            {
                UIEventListener.Get(obj).onClick += onGameObjectClicked;
            }
            else if (t == EEventType.T_ONSELECT)
            {
                UIEventListener.Get(obj).onSelect += onGameObjectSelect;
            }
            else if(t==EEventType.T_ONSUBMIT)
            {
                notify.RegisterInputSubmitDelegate();
            }
            else if(t==EEventType.T_ONTOGGLECHANGE)
            {
                notify.RegisterToggleChangeDelegate();
            }
            else if (t == EEventType.T_ONSLIDERCHANGE)
            {
                notify.RegisterSliderChangeDelegate();
            }
        }
        // Unlike the hooks above, these iTween registrations and the scroll-end one below run on
        // every AddHandler call for their ids, not only the first.
        if(t==EEventType.T_ONITWEEN_COMPLETE)
        {
            notify.RegisterOnITweenComplete();
        }
        else if (t == EEventType.T_ONITWEEN_UPDATE)
        {
            notify.RegisterOnITweenUpdate();
        }
        else if (t==EEventType.T_ONITWEEN_PATH_TURN)
        {
            notify.RegisterOnITweenTurn();
        }
        if(t==EEventType.T_ONSCROLL_END)
        {
            notify.RegisterOnStopScroll();
        }

        // Registering a function already present replaces its extras only when new ones are given;
        // with none, the earlier args stay as they were.
        box = Contains(group, func);
        if(box!=null)
        {
            if (args != null && args.Length > 0)
            {
                // Extras are stored with the owner in front, so args ("a", 5) become [obj, "a",
                // 5].
                temp = new object[args.Length + 1];
                temp[0] = obj;
                for (i = 0; i < args.Length; i++)
                {
                    temp[i + 1] = args[i];

                }
                box.args = temp;
            }
            // The func passed in is a second handle on the stored one and is not kept.
            func.Dispose();
        }
        else
        {
            // A new function is appended, so handlers run in registration order.
            box = new HandleBox();
            box.func = func;
            if (args != null && args.Length > 0)
            {
                temp = new object[args.Length + 1];
                temp[0] = obj;
                for (i = 0; i < args.Length; i++)
                {
                    temp[i + 1] = args[i];

                }
                box.args = temp;
            }
            group.Add(box);
        }
    }

    /// <summary>
    /// Searches from the end and acts on the first box whose function equals func. The box is taken
    /// out at once only if it is not running and no dispatch of this same id is in progress;
    /// otherwise it is just marked and DoFuncs drops it after its loop. The passed func is disposed
    /// on a match; when nothing matches, nothing changes and func is left alone.
    /// </summary>
    public void RemoveHandler(int t,LuaFunction func)
    {
        List<HandleBox> group = GetTypeDic(t);
        if (group != null)
        {
            int len= group.Count;
            HandleBox box = null;
            for(int i=len-1;i>=0;i--)
            {
                box = group[i];
                if(box.func.Equals(func))
                {
                    if(!box.isExcuting && currentExcute!=t)
                    {
                        group.RemoveAt(i);
                        box.func.Dispose();
                        box.func = null;
                    }
                    box.isRemoved = true;
                    func.Dispose();
                    break;
                }
            }
        }
   
    }

    /// <summary>
    /// Runs the T_DESTROY handlers first, while every function is still live, then disposes all
    /// functions. Afterwards callBackDicT and obj are null: OnTweenFinish becomes a no-op, while
    /// AddHandler, RemoveHandler and DoFuncs would throw NullReferenceException, so the box must
    /// not be reused.
    /// </summary>
    public void Destory()
    {
        DoFuncs(EEventType.T_DESTROY);
        List<HandleBox> group;
        int len = 0;
        foreach(KeyValuePair<int,List<HandleBox>> kv in callBackDicT)
        {
            group = kv.Value;
            if(group!=null)
            {
                len = group.Count;
                for(int i=0;i<len;i++)
                {
                    if (group[i].func != null)
                    {
                        group[i].func.Dispose();
                    }
                }
            }
        }
        callBackDicT = null;
        obj = null;
    }

    /// <summary>
    /// Returns null for an id never registered; an id whose handlers were all removed keeps its key
    /// and yields an empty list.
    /// </summary>
    protected List<HandleBox> GetTypeDic(int t)
    {
        if(callBackDicT.ContainsKey(t))
        {
            return callBackDicT[t];
        }
        return null;
    }

    /// <summary>
    /// UIEventListener callbacks: each drops the sender and forwards its event data, if any, as the
    /// dispatch arguments for its id.
    /// </summary>
    protected void onGameObjectToolTip(GameObject eventObj, bool show)
    {
        DoFuncs(EEventType.T_ONTOOLTIP, show);
    }

    protected void onGameObjectKey(GameObject eventObj, KeyCode key)
    {
        DoFuncs(EEventType.T_ONKEY, key);
    }

    protected void onGameObjectDrop(GameObject eventObj, GameObject go)
    {
        DoFuncs(EEventType.T_ONDROP, go);
    }

    protected void onGameObjectDragOver(GameObject eventObj, GameObject dragged)
    {
        DoFuncs(EEventType.T_ONDRAGOVER, dragged);
    }

    protected void onGameObjectDragOut(GameObject eventObj, GameObject dragged)
    {
        DoFuncs(EEventType.T_ONDRAGOUT, dragged);
    }

    protected void onGameObjectDragEnd(GameObject eventObj)
    {
        DoFuncs(EEventType.T_ONDRAGEND);
    }

    protected void onGameObjectDrag(GameObject eventObj, Vector2 delta)
    {
        DoFuncs(EEventType.T_ONDRAG, delta);
    }

    protected void onGameObjectDragStart(GameObject eventObj)
    {
        DoFuncs(EEventType.T_ONDRAGSTART);
    }

    protected void onGameObjectScroll(GameObject eventObj, float delta)
    {
        DoFuncs(EEventType.T_ONSCROLL, delta);
    }

    protected void onGameObjectPress(GameObject eventObj, bool isPress)
    {
        DoFuncs(EEventType.T_ONPRESS,isPress);
    }

    protected void onGameObjectHover(GameObject eventObj, bool isOver)
    {
        DoFuncs(EEventType.T_ONHOVER, isOver);
    }
    
    /// <summary>
    /// Click and double click play the button sound before dispatch, even when the id's list has
    /// become empty.
    /// </summary>
    protected void onGameObjectDoubleClicked(GameObject eventObj)
    {
        ioo.gameManager.audioMgr.PlaySFX("SFX_Button", 1f, false, 1);
        DoFuncs(EEventType.T_DOUBLECLICK);
    }
    
    protected void onGameObjectClicked(GameObject eventObj)
    {
        ioo.gameManager.audioMgr.PlaySFX("SFX_Button", 1f, false, 1);
        DoFuncs(EEventType.T_CLICK);
    }

    protected void onGameObjectSelect(GameObject eventObj, bool selected)
    {
        DoFuncs(EEventType.T_ONSELECT, selected);
    }

    /// <summary>
    /// Calls every non-removed handler of id t in list order, then disposes and drops the boxes
    /// marked removed. The count is read once, so a handler added during dispatch first runs on the
    /// next event. Without event args a handler receives its stored args, or obj alone; with them
    /// the arrays are merged as shown below.
    /// </summary>
    public void DoFuncs(int t,params object[] args)
    {
        List<HandleBox> group = GetTypeDic(t);
        // Set before the null check; a nested DoFuncs of another id sets it back to this id when
        // it ends.
        int last = currentExcute;
        currentExcute = t;
        if (group != null)
        {
            int i = 0;
            int len = group.Count;
            // An empty list returns at once, restoring currentExcute; there is nothing for the
            // cleanup pass to drop.
            if (len <= 0) { currentExcute = last; return; }
            HandleBox box = null;
            if (args == null || args.Length <=0)
            {
                // The one-handler branches do the same as the loops that follow, only without the
                // loop.
                if(len==1)
                {
                    box = group[0];
                    if(!box.isRemoved)
                    {
                        box.isExcuting = true;
                        if (box.args != null)
                        {
                            box.func.Call(box.args);
                        }
                        else
                        {
                            box.func.Call(obj);
                        }
                        box.isExcuting = false;
                    }
                }
                else
                {
                    for (i = 0; i < len; i++)
                    {
                        box = group[i];
                        if(!box.isRemoved)
                        {
                            box.isExcuting = true;
                            if (box.args != null)
                            {
                                box.func.Call(box.args);
                            }
                            else
                            {
                                box.func.Call(obj);
                            }
                            box.isExcuting = false;
                        }
                        
                    }
                }
            }
            else
            {
                object[] values = null;
                if (len == 1)
                {
                    box = group[0];
                    if(!box.isRemoved)
                    {
                        box.isExcuting = true;
                        if (box.args != null)
                        {
                            // Event data goes between the owner and the stored extras: stored
                            // [obj, "a", 5] with event (true) gives [obj, true, "a", 5], a length
                            // of 3 + 1 = 4.
                            values = new object[box.args.Length + args.Length];
                            values[0] = box.args[0];
                            int num = 0;
                            for (i = 0; i < args.Length; i++)
                            {
                                values[i + 1] = args[i];
                                num++;
                            }
                            for (i = 1; i < box.args.Length; i++)
                            {
                                values[i + num] = box.args[i];
                            }
                            box.func.Call(values);
                        }
                        else
                        {
                            // With no stored extras the handler gets the owner followed by the
                            // event data, e.g. (obj, true) for a press.
                            values = new object[args.Length + 1];
                            values[0] = obj;
                            for (i = 0; i < args.Length; i++)
                            {
                                values[i + 1] = args[i];
                            }
                            box.func.Call(values);
                        }
                        box.isExcuting = false;
                    }
                }
                else
                {
                    for (int h = 0; h < len; h++)
                    {
                        box = group[h];
                        // A box marked removed by an earlier handler in this same pass is skipped
                        // here and dropped by the cleanup below.
                        if (box.isRemoved)
                        {
                            continue;
                        }
                        box.isExcuting = true;
                        if (box.args != null)
                        {
                            values = new object[box.args.Length + args.Length];
                            values[0] = box.args[0];
                            int num = 0;
                            for (i = 0; i < args.Length; i++)
                            {
                                values[i + 1] = args[i];
                                num++;
                            }
                            for (i = 1; i < box.args.Length; i++)
                            {
                                values[i + num] = box.args[i];
                            }
                            box.func.Call(values);
                        }
                        else
                        {
                            values = new object[args.Length + 1];
                            values[0] = obj;
                            for (i = 0; i < args.Length; i++)
                            {
                                values[i + 1] = args[i];
                            }
                            box.func.Call(values);
                        }
                        box.isExcuting = false;
                    }

                }

            }
            //delay removed
            len = group.Count;
            i = len - 1;
            for(;i>=0;i--)
            {
                box = group[i];
                if(box.isRemoved)
                {
                    if(box.func!=null)
                    {
                        box.func.Dispose();
                        box.func = null;
                    }
                    group.RemoveAt(i);
                }
            }
        }
        currentExcute = last;
    }
    
    /// <summary>
    /// After Destory obj is null, so a tween finishing later does nothing instead of reaching the
    /// null dictionary.
    /// </summary>
    public void OnTweenFinish()
    {
        if (obj != null)
        {
            DoFuncs(EEventType.T_ONTWEEN);
        }
    }
}
