/*
 * Forwards slider and toggle changes to Lua. Each handler reads the current value from a component
 * on the same GameObject and calls a Lua function named after LuaCallBackPanelName, passing the
 * component and its value. The script manager and both components are looked up on first use and
 * then cached.
 */
using UnityEngine;

public class BaseLuaUISliderChangeCallLua : MonoBehaviour {
    LuaScriptMgr umgr;
    protected LuaScriptMgr uluaMgr
    {
        get
        {
            if (umgr == null)
            {
                umgr = ioo.gameManager.uluaMgr;
            }
            return umgr;
        }
    }
    public string LuaCallBackPanelName;
    UISlider target;
    public UISlider Target
    {
        get
        {
            if (target == null)
            {
                // A UISlider is needed on this GameObject; while none is found, the lookup repeats
                // on every access.
                target = GetComponent<UISlider>();
            }
            return target;
        }
    }
    protected void OnSliderChange()
    {
        float value = Target.value;
        // With LuaCallBackPanelName "Shop", this calls "Shop.OnSliderChange".
        string sliderchangefuncname = LuaCallBackPanelName + ".OnSliderChange";
        uluaMgr.CallLuaFunction(sliderchangefuncname, Target, value);
    }

    UIToggle toggletarget;
    public UIToggle Toggletarget
    {
        get
        {
            if (toggletarget == null)
            {
                toggletarget = GetComponent<UIToggle>();
            }
            return toggletarget;
        }
    }
    protected void OnToggleValueChange()
    {
        bool value = Toggletarget.value;
        string togglechangefuncname = LuaCallBackPanelName + ".OnToggleValueChange";
        uluaMgr.CallLuaFunction(togglechangefuncname, Toggletarget, value);
    }

}
