/*
 * Static entry points through which Lua registers and removes callbacks on GameObjects. One
 * dictionary maps each object to its EventBox; every Add helper fetches or creates that box and
 * calls AddHandler with a fixed event id, while every Remove helper only looks the box up and does
 * nothing when the object has none. The tween helpers also hook the tween's finish list to
 * EventBox.OnTweenFinish. RemoveAllByGameObject tears an object's box down, and Notify lets C#
 * raise any id on a box that already exists.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class EventUtil
{
    /// <summary>
    /// An entry stays until RemoveAllByGameObject removes it; removing single handlers never
    /// deletes the box, even when all its lists are empty.
    /// </summary>
    static Dictionary<GameObject, EventBox> dic = new Dictionary<GameObject, EventBox>();
    /// <summary>
    /// With createIfNull (the default) an unknown object gets a new box whose Obj is set, adding
    /// GameObjectEventNotify if absent, before it is stored; with false, unknown objects yield
    /// null. A C# null obj makes ContainsKey throw ArgumentNullException.
    /// </summary>
    static EventBox GetBox(GameObject obj, bool createIfNull=true)
    {
        EventBox handle = null;
        if (dic.ContainsKey(obj))
        {
            handle = dic[obj];
        }
        if (handle == null && createIfNull)
        {
            handle = new EventBox();
            handle.Obj = obj;
            dic.Add(obj, handle);
        }
        return handle;
    }

    /// <summary>
    /// Extras reach the handler after the event data: when a tooltip shows, a handler added with
    /// ("tip") receives (obj, true, "tip").
    /// </summary>
    public static void AddToolTipHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONTOOLTIP, func, args);
    }

    /// <summary>
    /// With no box for obj this returns without disposing func, unlike a matched RemoveHandler.
    /// </summary>
    public static void RemoveToolTipHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONTOOLTIP, func);
        }
    }

    /// <summary>
    /// The key, drop, drag, scroll, press, hover, click, select, submit, toggle, slider, iTween and
    /// destroy pairs have the tooltip pair's shape, differing only in their event id.
    /// </summary>
    public static void AddkeyHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONKEY, func, args);
    }

    public static void RemoveKeyHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONKEY, func);
        }
    }

    /// <summary>
    /// Handlers receive the dropped GameObject right after obj.
    /// </summary>
    public static void AddDropHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDROP, func, args);
    }

    public static void RemoveDropHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONDROP, func);
        }
    }

    /// <summary>
    /// Drag end and drag start carry no event data, so handlers get only their stored args, or obj
    /// alone.
    /// </summary>
    public static void AddDragEndHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDRAGEND, func, args);
    }

    public static void RemoveDragEndHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONDRAGEND, func);
        }
    }

    public static void AddDragOutHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDRAGOUT, func, args);
    }

    public static void RemoveDragOutHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONDRAGOUT, func);
        }
    }

    public static void AddDragOverHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDRAGOVER, func, args);
    }

    public static void RemoveDragOverHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if(handle!=null) handle.RemoveHandler(EEventType.T_ONDRAGOVER, func);
    }

    /// <summary>
    /// Handlers receive the drag delta as a Vector2 right after obj.
    /// </summary>
    public static void AddDragHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDRAG, func, args);
    }

    public static void RemoveDragHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONDRAG, func);
        }
    }

    public static void AddDragStartHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONDRAGSTART, func, args);
    }

    public static void RemoveDragStartHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONDRAGSTART, func);
        }
    }

    /// <summary>
    /// Handlers receive the scroll delta as a float right after obj.
    /// </summary>
    public static void AddScrollHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONSCROLL, func, args);
    }

    public static void RemoveScrollHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONSCROLL, func);
        }
    }

    /// <summary>
    /// Handlers receive the bool passed by UIEventListener's onPress right after obj.
    /// </summary>
    public static void AddPressHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONPRESS, func, args);
    }

    public static void RemovePressHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONPRESS, func);
        }
    }

    public static void AddHoverHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONHOVER, func, args);
    }

    public static void RemoveHoverHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONHOVER, func);
        }
    }

    /// <summary>
    /// Double click and click also play the button sound inside EventBox before any handler runs.
    /// </summary>
    public static void AddDoubleClickHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_DOUBLECLICK, func, args);
    }

    public static void RemoveDoubleClickHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_DOUBLECLICK, func);
        }
    }

    public static void AddClickHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_CLICK, func, args);
    }

    public static void RemoveClickHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_CLICK, func);
        }
    }

    /// <summary>
    /// GetComponent returns the first UITweener found on obj, whatever its kind. Without one the
    /// handler is still registered, but only Notify with T_ONTWEEN would reach it.
    /// </summary>
    public static void AddOnTweenHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONTWEEN, func, args);
        UITweener tween = obj.GetComponent<UITweener>();
        if (tween != null)
        {
            // The trailing true is NGUI's one-shot flag, so this hook fires once; a tween played
            // again needs another Add call before its finish reaches Lua.
            EventDelegate.Add(tween.onFinished,new EventDelegate.Callback( handle.OnTweenFinish),true);
        }
    }

    /// <summary>
    /// Only the Lua function is removed; the finish hook already placed on the tween stays, and
    /// when it fires OnTweenFinish dispatches to whatever is left.
    /// </summary>
    public static void RemoveTweenHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONTWEEN, func);
        }
    }

    /// <summary>
    /// The position and scale helpers register under the same T_ONTWEEN id as the plain one, so any
    /// hooked tween finishing runs all tween handlers on the object, and the three tween Remove
    /// helpers are interchangeable.
    /// </summary>
    public static void AddOnTweenPositionHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONTWEEN, func, args);
        TweenPosition tween = obj.GetComponent<TweenPosition>();
        if (tween != null)
        {
            EventDelegate.Add(tween.onFinished, new EventDelegate.Callback(handle.OnTweenFinish),true);
        }
    }

    public static void RemoveTweenPositionHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONTWEEN, func);
        }
    }

    public static void AddOnTweenScaleHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONTWEEN, func, args);
        TweenScale tween = obj.GetComponent<TweenScale>();
        if (tween != null)
        {
            EventDelegate.Add(tween.onFinished, new EventDelegate.Callback(handle.OnTweenFinish),true);
        }
    }

    public static void RemoveTweenScaleHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONTWEEN, func);
        }
    }

    public static void AddOnSelectHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONSELECT, func, args);
    }

    public static void RemovenSelectHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONSELECT, func);
        }
    }

    /// <summary>
    /// Submit, toggle and slider are wired through the object's GameObjectEventNotify instead of
    /// UIEventListener, once per object and id.
    /// </summary>
    public static void AddInputSubmitHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONSUBMIT, func, args);
    }

    public static void RemovenInputSubmitHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONSUBMIT, func);
        }
    }

    public static void AddToggleChangeHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONTOGGLECHANGE, func, args);
    }

    public static void RemovenToggleChangeHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONTOGGLECHANGE, func);
        }
    }

    public static void AddSliderChangeHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONSLIDERCHANGE, func, args);
    }

    public static void RemovenSliderChangeHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONSLIDERCHANGE, func);
        }
    }

    /// <summary>
    /// The iTween ids call the notifier's registration on every add, including adds of a function
    /// already present.
    /// </summary>
    public static void AddITweenCompleteHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONITWEEN_COMPLETE, func, args);
    }
    public static void RemoveITweenCompleteHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONITWEEN_COMPLETE, func);
        }
    }

    public static void AddITweenUpdateHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONITWEEN_UPDATE, func, args);
    }
    public static void RemoveITweenUpdateHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONITWEEN_UPDATE, func);
        }
    }

    public static void AddITweenTurnHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_ONITWEEN_PATH_TURN, func, args);
    }
    public static void RemoveITweenTurnHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONITWEEN_PATH_TURN, func);
        }
    }

    public static void AddScorllEnd(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        if (handle != null)
        {
            handle.AddHandler(EEventType.T_ONSCROLL_END, func, args);
        }
    }
    public static void RemoveScorllEnd(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_ONSCROLL_END, func);
        }
    }

    /// <summary>
    /// Handlers run from EventBox.Destory, that is from RemoveAllByGameObject, before any function
    /// is disposed.
    /// </summary>
    public static void AddDestoryHandler(GameObject obj, LuaFunction func, params object[] args)
    {
        EventBox handle = GetBox(obj);
        handle.AddHandler(EEventType.T_DESTROY, func, args);
    }
    public static void RemoveDestoryHandler(GameObject obj, LuaFunction func)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.RemoveHandler(EEventType.T_DESTROY, func);
        }
    }

    /// <summary>
    /// The entry is removed from dic before Destory runs, so T_DESTROY handlers that call a Remove
    /// helper on this object find no box and return, while an Add helper would start a fresh box
    /// for it.
    /// </summary>
    [NoToLua]
    public static void RemoveAllByGameObject(GameObject obj)
    {
        EventBox handle = GetBox(obj, false);
        if(handle!=null)
        {
            dic.Remove(obj);
            handle.Destory();
        }
    }
    /// <summary>
    /// args become the event data for eventType; objects without a box are ignored, so raising an
    /// event never creates one.
    /// </summary>
    [NoToLua]
    public static void Notify(GameObject obj,int eventType,params object[] args)
    {
        EventBox handle = GetBox(obj, false);
        if (handle != null)
        {
            handle.DoFuncs(eventType, args);
        }
    }
}
