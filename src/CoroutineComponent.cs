using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Runs Lua callbacks as coroutines on this object, each tagged with an id so it can be stopped
/// early, and disposes the Lua function when done.
/// </summary>
public class CoroutineComponent : MonoBehaviour
{
  public int coroutId;
  public int activeCount;
  private List<LuaCall> CoroutineTaskList = new List<LuaCall> ();
  private static int seed = 0;

  void Start ()
  {
    // Each instance gets its own block of ids: instance 0 starts at 0, instance 1 at 1000, so ids
    // stay apart until one instance issues more than 1000 calls. Added, so ids issued before Start
    // are not issued again.
    coroutId += seed * 1000;
    seed++;
  }


  /// <summary>
  /// 运行协程，并添加一个协程序列号
  /// </summary>
  /// <param name="func"></param>
  /// <param name="loop"></param>
  /// <param name="delayed"></param>
  /// <param name="args"></param>
  /// <returns></returns>
  public int PushLuaFunctionCallRunInDelay (LuaFunction func, int loop, float delayed, params object[] args)
  {
    // A null function returns 0, which never matches a real id because ids are pre-incremented
    // before use.
    if (func == null) {
      return 0;
    }
    // The id is bumped before the coroutine is built, so the first call on instance 1 returns
    // 1001.
    IEnumerator task = WorkTask (coroutId += 1, func, loop, delayed, args);
    CoroutineTaskList.Add (new LuaCall (coroutId, task, func));
    StartCoroutine (task);
    activeCount++;
    return coroutId;
  }

  /// <summary>
  /// 运行协程，并添加一个协程序列号
  /// </summary>
  /// <param name="func"></param>
  /// <param name="loop"></param>
  /// <param name="args"></param>
  /// <returns></returns>
  public int PushLuaFunctionCallRunInFrame (LuaFunction func, int loop, params object[] args)
  {
    if (func == null) {
      return 0;
    }
    // The callback receives two arguments: this frame counter, which is always 0, and the caller's
    // args packed as one array.
    int frameCount = 0;
    IEnumerator task = WorkFrameTask (coroutId += 1, func, loop, new object[]{ frameCount, args });
    CoroutineTaskList.Add (new LuaCall (coroutId, task, func));
    StartCoroutine (task);
    activeCount++;
    return coroutId;
  }

  IEnumerator WorkFrameTask (int id, LuaFunction callfunc, int loop, params object[] args)
  {
    // A loop of 0 means run forever; such a task ends only through RemoveCall, a Pop method or the
    // object being destroyed.
    if (loop == 0) {
      while (true) {
        yield return new WaitForEndOfFrame ();
        callfunc.Call (args);
      }
    } else {
      while (loop > 0) {
        yield return new WaitForEndOfFrame ();
        callfunc.Call (args);
        loop--;
      }
      // Finite tasks remove themselves after the last call, so the id must still be in the list at
      // that point.
      RemoveCall (id);
    }
  }


  /// <summary>
  /// 运行协程
  /// </summary>
  /// <param name="callfunc"></param>
  /// <param name="loop"></param>
  /// <param name="delayed"></param>
  IEnumerator WorkTask (int id, LuaFunction callfunc, int loop, float delayed, params object[] args)
  {
    if (loop == 0) {
      while (true) {
        yield return new WaitForSeconds (delayed);
        callfunc.Call (args);
      }
    } else {
      while (loop > 0) {
        yield return new WaitForSeconds (delayed);
        callfunc.Call (args);
        loop--;
      }
      RemoveCall (id);
    }
  }

  /// <summary>
  /// Returns false when the id is unknown or already removed, so removing twice does no harm.
  /// </summary>
  public bool RemoveCall (int id)
  {
    int size = CoroutineTaskList .Count;
    LuaCall call = null;
    bool isSuccess = false;
    for (int i = 0; i < size; i++) {
      call = CoroutineTaskList[i];
      if (call.id == id) {
        // Stopping the coroutine that is currently running is what ends a finite task once its
        // loop is done.
        StopCoroutine (call.task);
        call.Dispose ();
        CoroutineTaskList.RemoveAt (i);
        isSuccess = true;
        activeCount--;
        break;
      }
    }
    return isSuccess;
  }

  public void PopLuaFunctionCallRunInDelay ()
  {
    int size = CoroutineTaskList.Count;
    if (size == 0) {
      return;
    }
    // Stops the oldest task still pending and disposes its Lua function, as RemoveCall does.
    LuaCall firstTask = CoroutineTaskList [0];
    StopCoroutine (firstTask.task);
    firstTask.Dispose ();
    CoroutineTaskList.RemoveAt (0);
    activeCount--;
  }

  public void PopAllLuaFunctionRunInDelay ()
  {
    // All coroutines are stopped before the functions are disposed, so none can call a disposed
    // function.
    StopAllCoroutines ();
    int size = CoroutineTaskList.Count;
    LuaCall currCoroutine = null;
    for (int i = size - 1; i >= 0; i--) {
      currCoroutine = CoroutineTaskList [i];
      currCoroutine.Dispose ();
      CoroutineTaskList.RemoveAt (i);
    }
    activeCount = 0;
  }
}


/// <summary>
/// Pairs an id with its coroutine and the Lua function it calls, so both can be released together.
/// </summary>
class LuaCall
{
  public int id;
  public LuaFunction func;
  public IEnumerator task;

  public LuaCall (int id, IEnumerator task, LuaFunction func)
  {
    this.id = id;
    this.task = task;
    this.func = func;
  }

  public void Dispose ()
  {
    if (func != null) {
      func.Dispose ();
      func = null;
    }
    task = null;
  }
}
