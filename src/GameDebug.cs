/*
 * Gates Unity console logging behind static switches and a filter string, and timestamps each
 * message it lets through. The component's inspector toggles are copied into the static switches
 * in Awake and again on every Update, so a scene instance can turn each level on or off at
 * runtime.
 */
using System;
using UnityEngine;


public class GameDebug : MonoBehaviour {

	public bool IsLog = true;
	public bool IsLogWarning = true;
	public bool IsLogError = true;

	void Update() {
		if (_IsLog != IsLog) {
			_IsLog = IsLog;
		}
		if (_IsWarning != IsLogWarning) {
			_IsWarning = IsLogWarning;
		}
		if (_IsError != IsLogError) {
			_IsError = IsLogError;
		}
	}

	void Awake() {
		_IsLog = IsLog;
		_IsWarning = IsLogWarning;
		_IsError = IsLogError;
		_Filter = "Normal";
	}

	/// <summary>
	/// A log call passes only when this string contains the call's filter tag, and Awake resets it
	/// to "Normal".
	/// </summary>
	static string _Filter = "Normal";
	static bool _IsDebug = true;
	static bool _IsLog = true;
	static bool _IsWarning = true;
	static bool _IsError = true;

	public static string Filter {
		get {
			if (string.IsNullOrEmpty(_Filter)) {
				_Filter = "Normal";
			}

			return _Filter;
		}
		set {
			_Filter = value;
		}
	}

	public static bool IsDebug {
		get {
			return _IsDebug;
		}
		set {
			_IsDebug = value;
		}
	}

	public static void Log(object message, string filter = "Normal") {
		// With Filter "Normal,Net", a call tagged "Net" logs and one tagged "UI" does not, while
		// an empty tag always passes.
		if (_IsLog && _IsDebug && Filter.Contains(filter)) {
			string tiemstr = DateTime.Now.ToString("HH:mm:ss:fff");
			Debug.Log(tiemstr + ":  " + message);
		}
	}

	public static void LogWarning(object message, string filter = "Normal") {
		if (_IsWarning && _IsDebug && Filter.Contains(filter)) {
			string tiemstr = DateTime.Now.ToString("HH:mm:ss:fff");
			Debug.LogWarning(tiemstr + ":  " + message);
		}
	}

	public static void LogError(object message, string filter = "Normal") {
		if (_IsError && _IsDebug && Filter.Contains(filter)) {
			string tiemstr = DateTime.Now.ToString("HH:mm:ss:fff");
			Debug.LogError(tiemstr + ":  " + message);
		}
	}
}
