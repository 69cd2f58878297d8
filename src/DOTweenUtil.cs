/*
 * Static bridge that lets Lua create and drive DOTween tweens keyed by Transform. Each
 * per-transform tween method registers its new tween in dic_Tween, replacing any earlier entry,
 * and the helpers look it up there, skipping, returning a default or logging when none is
 * registered. Path points are queued with DOAddPath and consumed by the next DOPath or
 * DOLocalPath, which clear the queue. Completion and sequence callbacks dispose their Lua function
 * after calling it, while waypoint callbacks stay in dic_func until completion, Stop or ClearAll
 * disposes them.
 */
using DG.Tweening;
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class DOTweenUtil
{
    /// <summary>
    /// Dictionary 里面存储的是所有的keyvalue ，lua里面设置 是否  存在这个游戏对象，如果存在DoKill杀死这个对象 
    /// </summary>
    static Dictionary<Transform, LuaFunction> dic_func = new Dictionary<Transform, LuaFunction>();
    /// <summary>
    /// Holds the newest tween per transform; only DOLocalRotate kills a playing predecessor before
    /// replacing it.
    /// </summary>
    static Dictionary<Transform, Tween> dic_Tween = new Dictionary<Transform, Tween>();
    /// <summary>
    /// Shared point queue filled by DOAddPath across calls; the next DOPath or DOLocalPath uses all
    /// queued points and empties it.
    /// </summary>
    static List<Vector3> pathList = new List<Vector3>();

    public static void Init(bool recycleAllByDefault, bool useSafeMode)
    {
        // Passes the caller's recycling and safe-mode flags to DOTween and limits its logging to
        // errors.
        DOTween.Init(recycleAllByDefault, useSafeMode, LogBehaviour.ErrorsOnly);
    }
    public static Tween GetTween(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            return dic_Tween[transform];
        }
        // Null when the transform has no registered tween, so Lua callers must check before use.
        return null;
    }
    public static void DOAddPath(Vector3 path)
    {
        pathList.Add(path);
    }

    public static Tween DOLocalPath(Transform transform, float duration, int _pathType, int _pathMode, int resolution)
    {

        // The object is activated before the tween is built, and its current local position is
        // left as it is.
        transform.gameObject.SetActive(true);
        // Lua passes PathType and PathMode as plain integers, which are cast straight to the
        // enums.
        PathType _type = (PathType)_pathType;
        PathMode _mode = (PathMode)_pathMode;
        Tween tween = transform.DOLocalPath(pathList.ToArray(), duration, _type, _mode, resolution, null);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        // The tween was built from a ToArray copy, so clearing the queue here does not affect it.
        pathList.Clear();
        return tween;

    }

    public static Tween DOPath(Transform transform, float duration, int _pathType, int _pathMode, int resolution, bool isLookAt)
    {
        // Snaps the transform to the first queued point in world space, so the queue must hold at
        // least one point or this indexing throws.
        transform.position = pathList[0];
        transform.gameObject.SetActive(true);
        PathType _type = (PathType)_pathType;
        PathMode _mode = (PathMode)_pathMode;
        Tween tween;
        if (isLookAt)
        {
            //lookpath
            tween = transform.DOPath(pathList.ToArray(), duration, _type, _mode, resolution, null).SetLookAt(-1);
        }
        else
        {
            tween = transform.DOPath(pathList.ToArray(), duration, _type, _mode, resolution, null);
        }
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        pathList.Clear();
        return tween;
    }
    public static Tween DOLocalPath_E(Transform transform, float duration, int _pathType, int _pathMode, int resolution, params object[] args)
    {
        // Builds the path from the boxed arguments, so pathList is neither used nor cleared; each
        // argument must be a Vector3 or the cast throws.
        List<Vector3> path2 = new List<Vector3>();
        for (int i = 0; i < args.Length; i++)
        {
            path2.Add((Vector3)args[i]);
        }
        // The path is local, so the start is set as the local position.
        transform.localPosition = path2[0];
        transform.gameObject.SetActive(true);
        PathType _type = (PathType)_pathType;
        PathMode _mode = (PathMode)_pathMode;
        // With auto-kill the tween is killed when it completes, while dic_Tween keeps the
        // reference until Remove or ClearAll.
        var tween = transform.DOLocalPath(path2.ToArray(), duration, _type, _mode, resolution, null).SetLookAt(-1).SetAutoKill(true);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        return tween;
    }


    public static Tween DoMove(Transform transform, Vector3 endPoint, float duration, bool snapping)
    {
        var tween = transform.DOMove(endPoint, duration, snapping);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        return tween;
    }

    public static Tween DoMove(Transform transform, Vector3 endPoint, float duration)
    {
        // Same as the four-argument overload with snapping turned off.
        var tween = transform.DOMove(endPoint, duration, false);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        return tween;
    }

    public static Tween DORotate(Transform transform, Vector3 endPoint, float duration)
    {
        // RotateMode.Fast is fixed here, whereas DOLocalRotate takes the mode from Lua.
        var tween = transform.DORotate(endPoint, duration, RotateMode.Fast);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        return tween;
    }


    public static Tween DOLocalRotate(Transform transform, Vector3 endPoint, float duration, int rotateMode = 0)
    {
        // A still-playing tween for this transform is killed first, so the old and new rotations
        // do not both drive it.
        if (dic_Tween.ContainsKey(transform) && dic_Tween[transform].IsPlaying() == true)
        {
            dic_Tween[transform].Kill();
        }
        var tween = transform.DOLocalRotate(endPoint, duration, (RotateMode)rotateMode);
        if (!dic_Tween.ContainsKey(transform))
        {
            dic_Tween.Add(transform, tween);
        }
        else
        {
            dic_Tween[transform] = tween;
        }
        return tween;
    }
    //这个速度是鱼的速度
    public static void SetSpeed(Transform transform, float speed)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            // Scales playback of this tween alone: 2 runs it twice as fast, 0.5 at half speed.
            dic_Tween[transform].timeScale = speed;
        }
    }
    /// <summary>
    /// 鱼线性走的循环次数
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="loop"></param>
    public static void SetLoops(Transform transform, int loop)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            dic_Tween[transform].SetLoops(loop);
        }
    }
    public static bool IsActive(Transform transform)
    {
        bool result = false;
        if (dic_Tween.ContainsKey(transform))
        {
            result = dic_Tween[transform].IsActive();
        }
        return result;
    }


    public static bool IsPlaying(Transform transform)
    {
        bool result = false;
        if (dic_Tween.ContainsKey(transform))
        {
            result = dic_Tween[transform].IsPlaying();
        }
        return result;
    }

    public static void PlayBackWard(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            if (dic_Tween[transform].IsActive())
            {
                dic_Tween[transform].PlayBackwards();
            }
        }
    }

    public static void PlayForward(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            if (dic_Tween[transform].IsActive())
            {
                dic_Tween[transform].PlayForward();
            }
        }
    }
    /// <summary>
    /// PathType 在DOPath 和 够着时候一样；调用次函数参数DOTween.remap(参数，鱼的起点的权重，鱼终点的权重，0，1)；
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="pathPercentage"></param>
    /// <returns></returns>
    public static Vector3 PathGetPoint(Transform transform, float pathPercentage)
    {
        Vector3 result = Vector3.zero;
        if (dic_Tween.ContainsKey(transform))
        {
            // Without a registered tween an error is logged and Vector3.zero is returned instead.
            result = dic_Tween[transform].PathGetPoint(pathPercentage);

        }
        else
        {
            GameDebug.LogError("Tween is not exist ", "Normal");
        }
        return result;
    }

    public static float GetPathLength(Transform transform)
    {
        float result = 0;
        if (dic_Tween.ContainsKey(transform))
        {
            // Returns 0 and logs an error when no tween is registered.
            result = dic_Tween[transform].PathLength();
        }
        else
        {
            GameDebug.LogError("Tween is not exist ", "Normal");
        }
        return result;
    }
    /// <summary>
    /// 鱼运动到想要的点调用这个方法
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="func"></param>
    public static void OnComplete(Transform transform, LuaFunction func)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            // The Lua function runs once with the transform and is then disposed, together with
            // any waypoint callback OnStepComplete stored for this transform.
            TweenCallback action = () =>
            {
                func.Call(transform);
                func.Dispose();
                if (dic_func.ContainsKey(transform))
                {
                    dic_func[transform].Dispose();
                    dic_func.Remove(transform);
                }
            };
            dic_Tween[transform].OnComplete(action);
        }
    }

    public static void OnStepComplete(Transform transform, LuaFunction func)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            TweenCallback<int> action = (index) =>
            {
                // Lua receives the index of the waypoint that was just reached.
                func.Call(index);
            };
            dic_Tween[transform].OnWaypointChange(action);
            // The function is kept rather than disposed after each call because it fires once per
            // waypoint; an earlier one for the same transform is disposed before it is replaced.
            if (!dic_func.ContainsKey(transform))
            {
                dic_func.Add(transform, func);
            }
            else
            {
                dic_func[transform].Dispose();
                dic_func[transform] = func;
            }
        }
    }
    /// <summary>
    /// DOTWeen的缓动效果
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="ease"></param>
    public static void SetEase(Transform transform, int ease)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            // The integer from Lua is cast straight to DOTween's Ease enum.
            Ease _ease = (Ease)ease;
            dic_Tween[transform].SetEase(_ease);
        }
    }


    public static void SetAutoKill(Transform transform, bool isAutokill)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            dic_Tween[transform].SetAutoKill(isAutokill);
        }
    }

    public static void Stop(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            // The tween is killed but stays registered; IsActive then returns false until Remove
            // is called. Its stored waypoint callback is disposed, as completion would.
            dic_Tween[transform].Kill();
            if (dic_func.ContainsKey(transform))
            {
                dic_func[transform].Dispose();
                dic_func.Remove(transform);
            }
        }


    }

    public static void Pause(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            dic_Tween[transform].Pause();
        }
    }

    public static void Restart(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            dic_Tween[transform].Play();
        }
    }

    public static void ClearAll()
    {
        dic_Tween.Clear();
        foreach (LuaFunction func in dic_func.Values)
        {
            // Disposing the stored waypoint functions releases their Lua references before every
            // tween is cleared.
            func.Dispose();
        }
        dic_func.Clear();
        DOTween.Clear(true);
    }

    public static Sequence Sequence()
    {
        return DOTween.Sequence();
    }
    public static void Append(Sequence se, Tween t)
    {
        se.Append(t);
    }
    /// <summary>
    /// 序列动作执行完毕之后执行的回调
    /// </summary>
    /// <param name="se"></param>
    /// <param name="func"></param>
    public static void AppendCallback(Sequence se, LuaFunction func)
    {
        // The Lua function is disposed right after its first call, and InsertCallback and
        // PrependCallback do the same.
        se.AppendCallback(()
             =>
        {
            func.Call();
            func.Dispose();
        });
    }

    public static void AppendInterval(Sequence se, float interval)
    {
        se.AppendInterval(interval);
    }
    public static void Insert(Sequence se, float atPositon, Tween t)
    {
        // atPositon is a time in seconds from the start of the sequence.
        se.Insert(atPositon, t);
    }

    public static void InsertCallback(Sequence se, float atPositon, LuaFunction func)
    {
        se.InsertCallback(atPositon, () =>
        {
            func.Call();
            func.Dispose();
        });
    }

    public static void Join(Sequence se, Tween t)
    {
        se.Join(t);
    }
    public static void Prepend(Sequence se, Tween t)
    {
        se.Prepend(t);
    }

    public static void PrependCallback(Sequence se, LuaFunction func)
    {
        se.PrependCallback(() =>
        {
            func.Call();
            func.Dispose();
        });
    }
    public static void PrependInterval(Sequence se, float interval)
    {
        se.PrependInterval(interval);
    }

    public static void Remove(Transform transform)
    {
        if (dic_Tween.ContainsKey(transform))
        {
            // Only unregisters the transform, and a running tween keeps playing, so call Stop
            // first to halt it.
            dic_Tween.Remove(transform);
        }
    }
}
