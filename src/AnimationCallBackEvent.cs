/*
 * Forwards animation events raised on this object to AnimationEventUtil.NativeAnimationEvent,
 * passing the owning GameObject plus the int, float, string or Object value of the overload used,
 * and calls AnimationEventUtil.RemoveAllByGameObject for it when the component is destroyed.
 */
using UnityEngine;

public class AnimationCallBackEvent : MonoBehaviour
{
	public void CallbackDefine()
	{
        AnimationEventUtil.NativeAnimationEvent(gameObject);
    }

    public void CallbackInt(int value)
    {
        AnimationEventUtil.NativeAnimationEvent(gameObject, value);
    }

    public void CallbackFloat(float value)
    {
        AnimationEventUtil.NativeAnimationEvent(gameObject, value);
    }

    public void CallbackString(string value)
    {
        AnimationEventUtil.NativeAnimationEvent(gameObject, value);
    }

    public void CallbackObject(Object value)
    {
        AnimationEventUtil.NativeAnimationEvent(gameObject, value);
    }

    void OnDestroy()
    {
        // The object's Lua handlers go with it.
        AnimationEventUtil.RemoveAllByGameObject(gameObject);
    }
}
