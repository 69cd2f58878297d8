/*
 * Turns NGUI widget callbacks and iTween callbacks on its own GameObject into EventUtil
 * notifications keyed by that GameObject and an event type. Nothing is hooked until a Register
 * method is called. Each Register method looks up the matching component and attaches one of the
 * private handlers, which only forward to EventUtil.Notify. When the object is destroyed, every
 * EventUtil entry for it is removed, so listeners do not outlive it.
 */
using UnityEngine;

public class GameObjectEventNotify : MonoBehaviour {
	private void OnDestroy() {
		EventUtil.RemoveAllByGameObject(gameObject);
	}

	/// <summary>
	/// UISlider的OnChange响应函数，名字是固定的 不能随便写
	/// </summary>
	private void OnSliderChange() {
		EventUtil.Notify(gameObject, EEventType.T_ONSLIDERCHANGE);
	}

	public void RegisterSliderChangeDelegate() {
		UISlider slider = gameObject.GetComponent<UISlider>();
		if (slider != null) {
			// NGUI finds the handler by this string, so renaming the method breaks the binding
			// without a compile error.
			EventDelegate.Add(slider.onChange, new EventDelegate(this, "OnSliderChange"));
		}
	}

	private void OnScrollEnd() {
		UIScrollView scrollView = gameObject.GetComponent<UIScrollView>();
		if (scrollView != null && scrollView.panel != null) {
			scrollView.UpdateScrollbars(true);
			// Both arguments are bounds.min, and the event fires only if the resulting y offset is
			// at most 1, so an offset of 0.5 notifies and 3 does not.
			Vector3 currentOffset = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.min);
			if (currentOffset.y <= 1) {
				EventUtil.Notify(gameObject, EEventType.T_ONSCROLL_END);
			}
		}
	}

	public void RegisterOnStopScroll() {
		UIScrollView scrollView = gameObject.GetComponent<UIScrollView>();
		// Assignment replaces any existing onStoppedMoving callback rather than adding to it, and
		// UnRegisterOnStopScroll clears it the same way.
		scrollView.onStoppedMoving = OnScrollEnd;
	}

	public void UnRegisterOnStopScroll() {
		UIScrollView scrollView = gameObject.GetComponent<UIScrollView>();
		scrollView.onStoppedMoving = null;
	}


	/// <summary>
	/// UIToggle的OnChange的响应函数，不是OnClick响应函数，名字是固定的 不能随便写
	/// </summary>
	private void OnToggleChange() {
		EventUtil.Notify(gameObject, EEventType.T_ONTOGGLECHANGE);
	}

	public void RegisterToggleChangeDelegate() {
		UIToggle toggle = gameObject.GetComponent<UIToggle>();
		if (toggle != null) {
			EventDelegate.Add(toggle.onChange, new EventDelegate(this, "OnToggleChange"));
		}
	}

	/// <summary>
	/// UIInput的OnSubmit的响应函数,输入完成，名字是固定的 不能随便写
	/// </summary>
	private void OnInputSubmit() {
		EventUtil.Notify(gameObject, EEventType.T_ONSUBMIT);
	}

	/// <summary>
	/// ITween的OnComplete的响应函数
	/// </summary>
	private void OnITweenComplete() {
		EventUtil.Notify(gameObject, EEventType.T_ONITWEEN_COMPLETE);
	}

	private void OnITweenCompleteByParam(object param) {
		EventUtil.Notify(gameObject, EEventType.T_ONITWEEN_COMPLETE, param);
	}

	/// <summary>
	/// ITween的OnUpdate的响应函数
	/// </summary>
	private void OnITweenUpdate() {
		EventUtil.Notify(gameObject, EEventType.T_ONITWEEN_UPDATE);
	}

	private void OnITweenUpdateByParam(object param) {
		EventUtil.Notify(gameObject, EEventType.T_ONITWEEN_UPDATE, param);
	}

	/// <summary>
	/// ITween的OnPathTurn的响应函数
	/// </summary>
	private void OnITweenPathTurn(object index) {
		EventUtil.Notify(gameObject, EEventType.T_ONITWEEN_PATH_TURN, index);
	}

	private iTween GetActiveItween() {
		iTween[] itweens = gameObject.GetComponents<iTween>();
		if (itweens == null || itweens.Length <= 0) {
			return null;
		}
		int count = itweens.Length;
		iTween result = null;
		// Picks the first iTween that is active and enabled; if none is, the loop ends on the last
		// one and that component is returned.
		for (int i = 0; i < count; i++) {
			result = itweens[i];
			if (result.isActiveAndEnabled) {
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// 注册ITween的OnComplete的响应函数代理
	/// </summary>
	public void RegisterOnITweenComplete() {
		iTween itween = GetActiveItween();
		if (itween != null) {
			// When oncompleteparams is set, the one-argument handler is attached so that value is
			// forwarded with the notification; otherwise the parameterless one is used. Call this
			// after the iTween component has been added to the object.
			object param = itween.GetArg("oncompleteparams");
			if (param != null) {
				itween.SetArg("oncomplete", new System.Action<object>(OnITweenCompleteByParam));
			} else {
				itween.SetArg("oncomplete", new System.Action(OnITweenComplete));
			}
		}
	}
	/// <summary>
	/// 注册ITween的OnUpdate的响应函数代理
	/// </summary>
	public void RegisterOnITweenUpdate() {
		iTween itween = GetActiveItween();
		if (itween != null) {
			object param = itween.GetArg("onupdateparams");
			if (param != null) {
				itween.SetArg("onupdate", new System.Action<object>(OnITweenUpdateByParam));
			} else {
				itween.SetArg("onupdate", new System.Action(OnITweenUpdate));
			}
		}
	}

	/// <summary>
	/// 注册ITween的OnPathTurn的响应函数
	/// </summary>
	public void RegisterOnITweenTurn() {
		iTween itween = GetActiveItween();
		if (itween != null) {
			// Path turns always use the one-argument handler, which forwards the value it receives
			// as the notification parameter.
			itween.SetArg("onpathturn", new System.Action<object>(OnITweenPathTurn));
		}
	}


	public void RegisterInputSubmitDelegate() {
		UIInput input = gameObject.GetComponent<UIInput>();
		if (input != null) {
			EventDelegate.Add(input.onSubmit, new EventDelegate(this, "OnInputSubmit"));
		}
	}
}
