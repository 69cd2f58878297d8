/*
 * Static properties that each read and write one PlayerPrefs entry whose key equals the property
 * name, so values persist between sessions. Integer entries default to 0, except
 * ForLastAppleReview, which defaults to 1, and string entries default to empty. Boolean entries
 * are stored as bool.ToString text, True or False, and are read back in one of two ways, described
 * at their getters. The class derives from MonoBehaviour, but every member is static, so no
 * instance is needed.
 */
using UnityEngine;
using System;
using LitJson;

public class GamePlayerPrefsDataManager : MonoBehaviour
{

    /// <summary>
    /// 是否显示绑定手机号
    /// </summary>
    public static int IsShowBind
    {

        get
        {
            int result = PlayerPrefs.GetInt("IsShowBind", 0);
            return result;
        }
        set
        {
            // Each set writes straight to PlayerPrefs and each get reads it again; nothing is
            // cached in this class.
            PlayerPrefs.SetInt("IsShowBind", value);
        }

    }

    /// <summary>
    /// 上次登录的账号
    /// </summary>
    public static string UserAccount
    {

        get
        {
            string result = PlayerPrefs.GetString("UserAccount", string.Empty);
            return result;
        }
        set
        {
            // Stores the value as given; writing an empty string makes the getter
            // indistinguishable from never having saved an account.
            PlayerPrefs.SetString("UserAccount", value);
        }

    }

    /// <summary>
    /// 上次登录的账号密码
    /// </summary>
    public static string UserPassword
    {

        get
        {
            string result = PlayerPrefs.GetString("UserPassword", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("UserPassword", value);
        }

    }

    /// <summary>
    /// 记录上一次登录的账号信息(UserName 账号 UserPwd 密呀)
    /// </summary>
    public static string LastLoginAccountInfo
    {

        get
        {
            // Holds a single string; the layout of account name and password is decided by the
            // code that writes it.
            string result = PlayerPrefs.GetString("LastLoginAccountInfo", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("LastLoginAccountInfo", value);
        }

    }

    /// <summary>
    /// 注册过的账号（UserName 账号)
    /// </summary>
    public static string LoginAccountListInfo
    {

        get
        {
            // Same pass-through storage; how names are joined into one string is up to the
            // callers.
            string result = PlayerPrefs.GetString("LoginAccountListInfo", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("LoginAccountListInfo", value);
        }

    }

    /// <summary>
    /// 本地platform交互账户信息 (UserName 账户名 PassWord 账户密码 PlatformID  对应平台ID)
    /// </summary>
    public static string LocalPlatformInfo
    {

        get
        {
            // The layout of account name, password and platform ID is decided by the writers; this
            // property only stores the text.
            string result = PlayerPrefs.GetString("LocalPlatformInfo", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("LocalPlatformInfo", value);
        }

    }

    /// <summary>
    /// 最后一次的登陆platform注册账户 (UserName 账户名 PassWord 账户密码 PlatformID  对应平台ID)
    /// </summary>
    public static string LocalPlatformLastLoginPlatformID
    {

        get
        {
            string result = PlayerPrefs.GetString("LocalPlatformLastLoginPlatformID", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("LocalPlatformLastLoginPlatformID", value);
        }

    }

    /// <summary>
    /// 记录游戏鱼小贴士信息集合
    /// </summary>
    public static string GameFishTipListInfo
    {

        get
        {
            string result = PlayerPrefs.GetString("GameFishTipListInfo", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("GameFishTipListInfo", value);
        }

    }

    /// <summary>
    /// 进入游戏大厅提示
    /// </summary>
    public static bool GameEnterHallFist
    {

        get
        {
            // Any stored value, including True, reads as false; only a key that was never written
            // gives true, so writing either value makes every later read return false.
            string result = PlayerPrefs.GetString("GameEnterHallFist", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }
        set
        {
            // Stores True or False, but the getter only checks whether something was stored.
            PlayerPrefs.SetString("GameEnterHallFist", value.ToString());
        }

    }

    /// <summary>
    /// 进入游戏提示
    /// </summary>
    public static bool GameEnterGameFist
    {

        get
        {
            // Same rule as GameEnterHallFist: true only until anything is written.
            string result = PlayerPrefs.GetString("GameEnterGameFist", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }
        set
        {
            PlayerPrefs.SetString("GameEnterGameFist", value.ToString());
        }

    }

    /// <summary>
    /// 是否轻点自动开
    /// </summary>
    public static bool GameFistAutoGun
    {

        get
        {
            // Unset reads as true; after that only the exact text True, which the setter writes
            // for true, reads as true. Example: setting false stores False, and the next read
            // returns false.
            string result = PlayerPrefs.GetString("GameFistAutoGun", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return result == bool.TrueString;
        }
        set
        {
            PlayerPrefs.SetString("GameFistAutoGun", value.ToString());
        }

    }

    /// <summary>
    /// 是否游戏自动锁定BOSS鱼
    /// </summary>
    public static bool GameFistLockBoss
    {

        get
        {
            // Defaults to true when unset, by the same rule as GameFistAutoGun.
            string result = PlayerPrefs.GetString("GameFistLockBoss", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return result == bool.TrueString;
        }
        set
        {
            PlayerPrefs.SetString("GameFistLockBoss", value.ToString());
        }

    }

    /// <summary>
    /// 是否额外大于20倍的鱼
    /// </summary>
    public static bool GameFistLockFish
    {

        get
        {
            // Defaults to true when unset, by the same rule as GameFistAutoGun.
            string result = PlayerPrefs.GetString("GameFistLockFish", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return result == bool.TrueString;
        }
        set
        {
            PlayerPrefs.SetString("GameFistLockFish", value.ToString());
        }

    }

    /// <summary>
    /// 玩家是否是补炮玩家
    /// </summary>
    public static bool GameAddGun
    {

        get
        {
            // Defaults to true when unset, by the same rule as GameFistAutoGun.
            string result = PlayerPrefs.GetString("GameAddGun", string.Empty);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return result == bool.TrueString;
        }
        set
        {
            PlayerPrefs.SetString("GameAddGun", value.ToString());
        }

    }

    /// <summary>
    /// 记录初始化要获取的炮数
    /// </summary>
    public static int InitGunNumber
    {

        get
        {
            // Reads 0 when no count has been stored.
            int result = PlayerPrefs.GetInt("InitGunNumber", 0);
            return result;
        }
        set
        {
            PlayerPrefs.SetInt("InitGunNumber", value);
        }

    }

    /// <summary>
    /// 记录补炮需要发送的炮数
    /// </summary>
    public static int AddGunSendNumber
    {

        get
        {
            int result = PlayerPrefs.GetInt("AddGunSendNumber", 0);
            return result;
        }
        set
        {
            PlayerPrefs.SetInt("AddGunSendNumber", value);
        }

    }

    /// <summary>
    /// 记录读取系统消息集合
    /// </summary>
    public static string SystemMessageReadIDList
    {

        get
        {
            // The format of the string, such as how IDs are separated, is set by callers; this
            // property stores it unchanged.
            string result = PlayerPrefs.GetString("SystemMessageReadIDList", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("SystemMessageReadIDList", value);
        }

    }

    /// <summary>
    /// 最近一次玩家不通知个人消息的信息
    /// </summary>
    public static string PersionMessageReadIDList
    {

        get
        {
            string result = PlayerPrefs.GetString("PersionMessageReadIDList", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("PersionMessageReadIDList", value);
        }

    }

    /// <summary>
    /// 记录账户交易信息集合（处理轮询获取账户信息去重）
    /// </summary>
    public static string ExchangeMessageList
    {

        get
        {
            // Same pass-through storage as the other list properties; any removal of duplicates
            // happens in the callers.
            string result = PlayerPrefs.GetString("ExchangeMessageList", string.Empty);
            return result;
        }
        set
        {
            PlayerPrefs.SetString("ExchangeMessageList", value);
        }


    }

    public static int ForLastAppleReview
    {

        get
        {
            // Unlike the other integer entries, this one defaults to 1 when unset.
            int result = PlayerPrefs.GetInt("ForLastAppleReview", 1);
            return result;
        }
        set
        {
            PlayerPrefs.SetInt("ForLastAppleReview", value);
        }

    }

}
