/*
 * Bridges HTTP requests from Lua to GameHttpRequest and routes responses back to Lua callbacks.
 * GET and texture requests are merged by URL in requestDic: a request for a URL already in flight
 * only adds its callback to the existing LuaHttpRequestBox, and one response calls every callback.
 * Form posts are not merged; each gets its own LuaHttpRequestFunc in formReqeustList. LateUpdate
 * prunes answered or timed-out entries. The static instance, set in Awake, receives every
 * response, so the component must be awake before the first request.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using LuaInterface;
using MiniJSON;

public class LuaHttpMediator : MonoBehaviour , IGameHttp 
{
	static LuaHttpMediator instance = null;
	
	static Dictionary<string, LuaHttpRequestBox> requestDic = new Dictionary<string, LuaHttpRequestBox>();

	static List<LuaHttpRequestFunc> formReqeustList = new List<LuaHttpRequestFunc>();
		
	/// <summary>
	/// The box is removed before its callbacks run, so a callback that requests the same URL again
	/// starts a fresh request. Of the form entries, only the first one with this URL is answered
	/// per response.
	/// </summary>
	public void OnResponse(GameHttp sender, object resoult ,string err)
	{
		LuaHttpRequestBox box = null;
		string url = sender.Url;
		
		if(isUrlRequesting(url))
		{
			box = requestDic[url];
			requestDic.Remove(url);
			box.OnResponse(resoult,err);
			box.Dispose();
		}
		int length = formReqeustList.Count;
		for (int i = 0; i < length; i++) {
			if(formReqeustList[i].url==url)
			{
				formReqeustList[i].OnResponse(resoult,err);
				break;
			}
		}
	}
	
	public static LuaHttpMediator Instance
	{
		get
		{
			return instance;
		}
	}

	
	
	public static bool isUrlRequesting(string url)
	{
		return requestDic.ContainsKey(url);
	}
	
	/// <summary>
	/// A URL already pending only gains this callback with no new network call; otherwise a box is
	/// registered and a string request is sent.
	/// </summary>
	public static void AddRequest(string url , LuaFunction func ,params object[] args)
	{
		LuaHttpRequestBox box = null;
		if(isUrlRequesting(url))
		{
			box = requestDic[url];
		}
		
		if(box != null)
		{
			box.AddFunc(func,args);
		}
		else
		{
			box = new LuaHttpRequestBox();
			box.url = url;
			box.RequestTime = Time.realtimeSinceStartup;
			box.AddFunc(func ,args);
			requestDic.Add(url, box);					
			GameHttpRequest.Request<string>(url , instance);
		}
	}
	
	public static void AddFormRequest(string url ,LuaTable table, LuaFunction func ,params object[] args)
	{
		WWWForm form = new WWWForm ();
		// Byte-array values become binary form parts; any other value is sent as its string form,
		// and a null value throws on GetType.
		foreach (DictionaryEntry item in table) {
			if(item.Value.GetType()==typeof(byte[]))
			{
				form.AddBinaryData(item.Key.ToString(),(byte[])item.Value);
			}
			else
			{
				form.AddField(item.Key.ToString(),item.Value.ToString());
			}
		}
		LuaHttpRequestFunc box = new LuaHttpRequestFunc ();
		box.url = url;
		box.RequestTime = Time.realtimeSinceStartup;
		box.func = func;
		box.args = args;
		formReqeustList.Add (box);
		GameHttpRequest.RequestForm(url , form , instance);
	}
	/// <summary>
	/// Shares requestDic with AddRequest, so a text and a texture request for the same URL merge
	/// into whichever request was sent first.
	/// </summary>
	public static void AddTexture2DRequest(string url , LuaFunction func ,params object[] args)
	{
		LuaHttpRequestBox box = null;
		if(isUrlRequesting(url))
		{
			box = requestDic[url];
		}
		
		if(box != null)
		{
			box.AddFunc(func,args);
		}
		else
		{
			box = new LuaHttpRequestBox();
			box.url = url;			
			box.RequestTime = Time.realtimeSinceStartup;
			box.AddFunc(func ,args);
			requestDic.Add(url, box);					
			GameHttpRequest.Request<Texture2D>(url , instance);
		}
	}
	
	void Start()
	{
		instance = this;
	}
	
	void Awake()
	{
		instance = this;
	}

	
	//管理一下缓存中的Request
	void LateUpdate()
	{
		foreach(KeyValuePair<string, LuaHttpRequestBox> kvp in requestDic)
		{
			// At most one box and one form entry are removed per frame, and breaking right after
			// Remove keeps the enumeration from continuing over a changed dictionary. Entries
			// older than 40 s of real time are disposed without their callbacks being called.
			if(kvp.Value.isResponsed || Time.realtimeSinceStartup - kvp.Value.RequestTime > 40)
			{
				requestDic.Remove(kvp.Key);
				kvp.Value.Dispose();
				break;
			}
		}
		int length = formReqeustList.Count;
		LuaHttpRequestFunc box = null;
		for (int i = 0; i < length; i++) {
			box = formReqeustList[i];
			if(box.isResponsed ||  Time.realtimeSinceStartup - box.RequestTime > 40)
			{	
				box.Dispose();
				formReqeustList.RemoveAt(i);
				break;
			}
		}
	}	
}

/// <summary>
/// Holds every Lua callback waiting on one URL.
/// </summary>
class LuaHttpRequestBox
{			
	public float RequestTime = 0f;
	public float LatestUpdateTime = 0f;

	public string url;	
	List<LuaHttpRequestFunc> list;
		
	public bool isResponsed { get; set;}

	/// <summary>
	/// A function already present by Equals only has its args replaced, so registering the same Lua
	/// function twice calls it once, with the latest args.
	/// </summary>
	public void AddFunc(LuaFunction func ,params object[] args)
	{	
		if(list != null)
		{
			foreach (LuaHttpRequestFunc f in list)
			{
				if(f.func.Equals(func))
				{
					f.args = args;
					return;
				}
			}
		}

		LuaHttpRequestFunc box = new LuaHttpRequestFunc();
		box.func = func;
		box.args = args;
		box.url = url;
		if(list == null)
			list = new List<LuaHttpRequestFunc>();
		list.Add(box);
		LatestUpdateTime = Time.realtimeSinceStartup;
	}
	
	public void RemoveFunc(LuaFunction func)
	{
		if(list == null) return;
		int length = list.Count;
		for (int i = 0; i < length; i++) {
			if(list[i].func.Equals(func))
			{
				list.RemoveAt(i);
				LatestUpdateTime = Time.realtimeSinceStartup;
				break;
			}	
		}
	}
	
	public void OnResponse(object result , string err)
	{
		if(list == null) return;
		int length = list.Count;
		for (int i = 0; i < length; i++) {
			list[i].OnResponse(result, err);
		}
		
		isResponsed = true;
	}
	
	/// <summary>
	/// Walks backwards so RemoveAt does not shift entries not yet visited.
	/// </summary>
	public void Dispose()
	{
		if(list == null) return;
		int length = list.Count;
		for (int i = length-1; i >=0; --i) {
			list[i].Dispose();
			list.RemoveAt(i);
		}
		list = null;
	}
}

class LuaHttpRequestFunc
{
	public float RequestTime = 0f;
	public LuaFunction func;
	
	public object[] args;
	
	public string url;
	
	public bool isResponsed { get; set;}
	/// <summary>
	/// The Lua function receives url, result and err, then the caller's args; e.g. args {5, "a"}
	/// gives the call (url, result, err, 5, "a").
	/// </summary>
	public void OnResponse(object result , string err)
	{
		object[] items = null;
		if(args != null)
		{
			items = new object[args.Length + 3];
			items[0] = url;
			items[1] = result;
			items[2] = err;
			for (int i = 0; i < args.Length; i++) {
				items[i+3] = args[i];
			}
			func.Call(items);
		}
		else
		{
			items = new object[3];
			items[0] = url;
			items[1] = result;
			items[2] = err;
			func.Call(items);
		}
		isResponsed = true;
	}
	/// <summary>
	/// Releases the Lua function reference; OnResponse after this would throw on the null func.
	/// </summary>
	public void Dispose()
	{
        
        args = null;
		func.Dispose();
		func = null;
	}
}
