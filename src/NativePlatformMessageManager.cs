/*
 * Holds handlers for messages that native platform code sends with a single string argument, plus
 * Unity's application focus, pause and quit events. Most handlers forward to Lua functions under
 * LuaNativePlatform through the game manager's Lua script manager. Payloads with several fields
 * are split on Split_Tag and passed on as separate strings. A few handlers set values on Const or
 * PlayerPrefs instead. Each forwarding handler first checks that the Lua manager exists, so
 * messages that arrive without it are dropped. The lifecycle handlers also wait until
 * gameManager.isRequire is true.
 */
using UnityEngine;
using System;
using LuaInterface;
using System.Text.RegularExpressions;
using Look;

/// <summary>
/// OnUnityMessage.
/// 接收ios native 返回的消息列表
/// 
/// </summary>
public class NativePlatformMessageManager : MonoBehaviour
{
    /// <summary>
    /// This is the field separator in payloads. Regex.Split treats it as a case-insensitive
    /// pattern, and because it has no regex metacharacters, it matches the literal text.
    /// </summary>
    public const string Split_Tag = "@PKPK@";

    #region 登录
    // 接收ios native消息通知登录消息
    void LoginPlatformSuccess(string accountInfo)
    {
        Debug.LogError("doPlatformLogin");
        // Expects at least five fields; with fewer, the index reads below throw
        // IndexOutOfRangeException before Lua is called.
        string[] strs = Regex.Split(accountInfo, Split_Tag, RegexOptions.IgnoreCase);
        string AccountID = strs[0];
        string Account = strs[1];
        string headURL = strs[2];
        string Sex = strs[3];
        string Token = strs[4];

        LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;
        if (luaMgr != null)
        {
            // The arguments are reordered relative to the payload, with headURL (field 2) and Sex
            // (field 3) swapping places. For example, "7@PKPK@bob@PKPK@h@PKPK@1@PKPK@t" reaches
            // Lua as ("7", "bob", "1", "h", "t").
            luaMgr.CallLuaFunction("LuaNativePlatform.PlatformLoginSuccess", AccountID, Account, Sex, headURL, Token);
        }
    }
    // 使用微信登录成功后，微信游戏模式则因使用游戏中心,偏需要进行中心的GameLogon
    void LoginPlatformSuccessPlatformWait(string accountInfo)
    {
    }
    // 现实等待界面
    void LoginPlatformShowWaitUIView()
    {
    }
    void NewVersion()
    {
        LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;
        // Only sets the flag; nothing is sent to Lua.
        Const.newVersion = true;
    }
    // 登录中心失败
    void LoginPlatformResultFailure(String message)
    {
        Debug.Log("LoginPlatformResultFailure");
        // Expects at least two fields, a code and a message. They go to the same Lua failure
        // handler that PlatformResultFailure uses.
        string[] strs = Regex.Split(message, Split_Tag, RegexOptions.IgnoreCase);
        string Code = strs[0];
        string Message = strs[1];

        LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;

        if (luaMgr != null)
        {
            luaMgr.CallLuaFunction("LuaNativePlatform.NativePlatformFailure", Code, Message);
        }
    }
    void PlatformResultSuccess(String message)
    {
        Debug.Log("PlatformResultSuccess");
        // Uses the same two-field code and message format as the failure handlers, but calls the
        // Lua success handler.
        string[] strs = Regex.Split(message, Split_Tag, RegexOptions.IgnoreCase);
        string Code = strs[0];
        string Message = strs[1];

        LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;

        if (luaMgr != null)
        {
            luaMgr.CallLuaFunction("LuaNativePlatform.NativePlatformSucces", Code, Message);
        }
    }
    void PlatformResultFailure(String message)
    {
        Debug.Log("PlatformResultFailure");
        string[] strs = Regex.Split(message, Split_Tag, RegexOptions.IgnoreCase);
        string Code = strs[0];
        string Message = strs[1];

        LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;

        if (luaMgr != null)
        {
            luaMgr.CallLuaFunction("LuaNativePlatform.NativePlatformFailure", Code, Message);
        }
    }
    #endregion

    #region 充值相关
    void AppleAppPurchaseSuccess(String content)
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  AppleAppPurchaseSuccess");
            luaScriptMr.CallLuaFunction("LuaNativePlatform.AppleAppPurchaseSuccess");
        }
    }
    void PurchaseSuccessQueryGift()
    {
    }
    void PurchaseSuccessQueryInsureInfo()
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  PurchaseSuccessQueryInsureInfo");
            luaScriptMr.CallLuaFunction("LuaNativePlatform.PurchaseSuccessQueryInsureInfo");
        }
    }
    void PurchaseSuccessQueryPayOrderItemConfig()
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  AppleAppPurchaseSuccess");
            luaScriptMr.CallLuaFunction("LuaNativePlatform.PurchaseSuccessQueryPayOrderItemConfig");
        }
    }
    #endregion

    #region 语音相关
    void OnSendSpeakChat(String url)
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  OnSendSpeakChat");
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnSendSpeakChat", url);
        }
    }
    void OnSendSpeakChatFail(String code)
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  OnSendSpeakChatFail" + code);
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnSendSpeakChatFail", code);
        }
    }
    void OnSpeakChatStop()
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            Debug.LogError("NativePlatformMessageManager  OnSpeakChatStop");
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnSpeakChatStop");
        }
    }
    #endregion

    #region 在线参数
    /// <summary>
    /// Turns review mode off in Const and stores 0 under the Apple_review key in PlayerPrefs.
    /// </summary>
    void PlatformOnlineConfigAppReview()
    {
        Debug.LogError("Not R ");
        Const.isReview = false;
        PlayerPrefs.SetInt("Apple_review", 0);
    }
    void PlatformForceUpdate()
    {
        Const.isForceUpdate = true;
    }
    void PlatformOnlineConfigOtnerPay() { }
    void PlatformOnlineConfigPayAll() { }
    /// <summary>
    /// The pay type string is stored exactly as received.
    /// </summary>
    void PlatformOnlineConfigPayType(String type)
    {
        Debug.LogError("NativePlatformMessageManager  PlatformOnlineConfigAppReview");
        Const.Pay_Type = type;
    }
    void WebNotifyGotoPayment()
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null)
        {
            luaScriptMr.CallLuaFunction("LuaNativePlatform.WebNotifyGotoPayment");
        }
    }
    #endregion

    #region CMMM相关
    void PurchaseCMMMSuccess(string orderid)
    {
        LuaScriptMgr luaScriptMgr = ioo.gameManager.uluaMgr;
        if (luaScriptMgr != null)
        {
        }
    }
    #endregion

    #region 高清头像
    public void AvatarUploadFailure(string msg)
    {
        LuaScriptMgr luaScriptMgr = ioo.gameManager.uluaMgr;
        if (luaScriptMgr != null)
        {
            luaScriptMgr.CallLuaFunction("LuaNativePlatform.AvatarUploadFailure");
        }
    }
    public void AvatarUploadSuccess(string md5Str)
    {
        LuaScriptMgr luaScriptMgr = ioo.gameManager.uluaMgr;
        if (luaScriptMgr != null)
        {
            luaScriptMgr.CallLuaFunction("LuaNativePlatform.AvatarUploadSuccess", md5Str);
        }
    }
    public void AvatarDownloadFailure(string tokenID)
    {
        LuaScriptMgr luaScriptMgr = ioo.gameManager.uluaMgr;
        if (luaScriptMgr != null)
        {
            luaScriptMgr.CallLuaFunction("LuaNativePlatform.AvatarDownloadFailure", tokenID);
        }
    }
    public void AvatarDownloadSuccess(string tokenID)
    {
        LuaScriptMgr luaScriptMgr = ioo.gameManager.uluaMgr;
        if (luaScriptMgr != null)
        {
            luaScriptMgr.CallLuaFunction("LuaNativePlatform.AvatarDownloadSuccess", tokenID);
        }
    }

    #endregion


    /// <summary>
    /// Logs the URL, then passes it to Application.OpenURL.
    /// </summary>
    public void OpenURL(string url)
    {
        GameDebug.Log("Unity-OpenURL:" + url, "Normal");
        Application.OpenURL(url);
    }

    /// <summary>
    /// Unity raises this on focus changes. It is forwarded to Lua only once
    /// ioo.gameManager.isRequire is true.
    /// </summary>
    public void OnApplicationFocus(bool isFocus)
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null && ioo.gameManager.isRequire)
        {
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnApplicationFocus", isFocus);
        }
    }

    public void OnApplicationPause(bool isPause)
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null && ioo.gameManager.isRequire)
        {
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnApplicationPause", isPause);
        }
    }

    /// <summary>
    /// Uses the same guard as the focus and pause handlers.
    /// </summary>
    public void OnApplicationQuit()
    {
        LuaScriptMgr luaScriptMr = ioo.gameManager.uluaMgr;
        if (luaScriptMr != null && ioo.gameManager.isRequire)
        {
            luaScriptMr.CallLuaFunction("LuaNativePlatform.OnApplicationQuit");
        }
    }

}
