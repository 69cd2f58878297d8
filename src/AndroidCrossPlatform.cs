/*
 * Bridges the game's platform calls to Java on Android: each override names a Java method on a
 * lazily fetched singleton and invokes it through AndroidJavaObject.Call, passing the C# arguments
 * mostly unchanged, sometimes converted to strings or int. Both Java handles live in static
 * fields, so all instances share them, and a failed lookup is retried on the next access. Apart
 * from the two GB18030 conversions, each forwarding call sits in a try block. That block logs the
 * exception and returns nothing, a fixed fallback value or the base class result, so a missing or
 * broken Java side is logged rather than thrown to the caller.
 */
using System;
using UnityEngine;

public class AndroidCrossPlatform : CrossPlatform {

  /// <summary>
  /// Cached Java singleton; it stays null if lookup fails, so the next access tries again.
  /// </summary>
  private static AndroidJavaObject mUnitedPlatform = null;

  /// <summary>
  /// Every call on the platform singleton reads this property inside its own try block, so a failed
  /// lookup is logged twice: once here, and once by the caller when Call on the returned null
  /// throws.
  /// </summary>
  private static AndroidJavaObject UnitedPlatform {
    get { 
      // The lookup runs only once it has succeeded; a failure leaves the field null and the
      // caller's Call then throws and is caught.
      if (mUnitedPlatform == null) {
        try {
          AndroidJavaClass classPlatform = new AndroidJavaClass ("cn._bradarex.platform.Platform");
          // getInstance is a static Java method; keeping its result avoids repeating the JNI class
          // lookup on every forwarded call.
          AndroidJavaObject platformObj = classPlatform.CallStatic<AndroidJavaObject> ("getInstance");
          mUnitedPlatform = platformObj;
          GameDebug.Log ("    unity   UnitedPlatform=" + mUnitedPlatform, "Normal");
        } catch (Exception ex) {
          mUnitedPlatform = null;
          GameDebug.LogError (ex, "Normal");
        }
      }
      return mUnitedPlatform;
    }
  }

  /// <summary>
  /// Shared by all instances through the static field and read only by the two GB18030 conversions.
  /// </summary>
  private static AndroidJavaObject mStringNativeIconV;

  private static AndroidJavaObject StringNatvieIconV {
    get { 
      // Created on first use; a failure is logged and the next access retries.
      if (mStringNativeIconV == null) {
        try {
          // Built with the Java class's no-argument constructor; both users call static methods,
          // so the instance only serves to reach its class.
          mStringNativeIconV = new AndroidJavaObject ("cn.lanteren.nanive.StringNativeIconv");
        } catch (Exception ex) {
          mStringNativeIconV = null;
          GameDebug.LogError (ex, "Normal");
        }
      }
      return mStringNativeIconV;
    }
  }

  public override string OnAchivePlatformVersion()
  {
    // Starts empty, so a failed call returns an empty string rather than the base class's "2.0.0".
    string result=string.Empty;
    try {
      result = UnitedPlatform.Call<string> ("AchivePlatformVersion");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    return result;
  }
  
  public override void OnSetReciverName(string gameobjectName) {
    try {
      // The name is passed to Java unchanged; nothing here checks that a GameObject of that name
      // exists.
      UnitedPlatform.Call ("SetReciver", gameobjectName);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnSetSpliteTag(string spliteTag) {
    try {
      UnitedPlatform.Call ("SetSpliteTag", spliteTag);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnInitUnitedPlatform() {
    try {
      // Java method names are matched exactly, including case; this one starts lower-case unlike
      // its neighbours, and a mismatch only shows up as a logged exception.
      UnitedPlatform.Call ("initUnitedPlatform");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// Falls back to the base device id when the Java call fails.
  /// </summary>
  public override string OnAchivePlatformUDID() {
    try {
      // Only an exception triggers the fallback; whatever string Java returns, including an empty
      // one, is passed back unchecked.
      string udid=UnitedPlatform.Call<string> ("GetUUID");
      return udid;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
      return base.OnAchivePlatformUDID ();
    }
  }

  public override void OnSetNativePlatformInfo(int userID, int kindID) {
    try {
      // Both ints are boxed into the params array and passed as Java int arguments in this order.
      UnitedPlatform.Call ("SetNativePlatformInfo", userID, kindID);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
  
  /// <summary>
  /// Has no Java counterpart and does nothing, matching the empty base implementation.
  /// </summary>
  public override void OnInAppleReview(bool result) {
  }

  /// <summary>
  /// A failed call returns true, the opposite of the base default, so review mode is assumed when
  /// the platform cannot answer.
  /// </summary>
  public override bool OnPlatFormReview() {
    try {
      return UnitedPlatform.Call<bool> ("OnPlatFormReview");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
      return true;
    }
  }
  
  public override string OnAchivePlatformUMengKey() {
    try {
      string key=UnitedPlatform.Call<string> ("AchivePlatformUMengKey");
      return key;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
      // On an exception the base placeholder key is returned instead.
      return base.OnAchivePlatformUMengKey ();
    }
  }

  public override string OnAchivePlatformSource() {
    try {
			string source=UnitedPlatform.Call<string> ("AchivePlatformSource");
      return source;
    } catch (Exception ex) {
			// Logs the exception concatenated into a message string rather than passing the
			// exception object, unlike most handlers here.
			GameDebug.LogError ("OnAchivePlatformSource.....Error....." + ex, "Normal");
      return base.OnAchivePlatformSource ();
    }
  }
  
  public override string OnAchivePlatformDeviceType() {
    try {
      string deviceType=UnitedPlatform.Call<string> ("AchivePlatformDeviceType");
      return deviceType;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
      // The base fallback is "ios", so on a failed call this Android class reports an iOS device
      // type.
      return base.OnAchivePlatformDeviceType ();
    }
  }

  public override string OnAchivePlatformFileDir() {
    try {
      string dirPath=UnitedPlatform.Call<string>("AchivePlatformFileDir");
      return dirPath;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
      // The fallback creates tempNativeDir under persistentDataPath, so a usable path is still
      // returned without the Java side.
      return base.OnAchivePlatformFileDir ();
    }

  }

  public override void OnInitCmmmPay() {
    try {
      // No result comes back, so the C# side learns of a failed initialisation only through the
      // logged exception.
      UnitedPlatform.Call ("InitCmmmPay");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnInitEGamePay() {
    try {
      UnitedPlatform.Call ("InitEGamePay");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnApplicationExit() {
    try {
      // Nothing on the C# side, such as Application.Quit, is called here.
      UnitedPlatform.Call ("ApplicationExit");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// The id is cast to int; values above int.MaxValue wrap to negatives.
  /// </summary>
  public override void FreeCounter(ulong userID)
  {
    try {
      // Keeps only the low 32 bits: 3000000000 arrives as -1294967296 and 4294967301 as 5.
      UnitedPlatform.Call ("OnFreeCounter", (int)userID);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnUserFeedBack() {
    try {
      UnitedPlatform.Call ("OnUserFeed");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    
  }
  
  public override void OnAllowGuest(bool isAllow) {
    try {
      UnitedPlatform.Call ("OnAllowGuestLogin", isAllow);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnLoginAccount(string account, string password) {
    try {
      UnitedPlatform.Call ("OnLoginAccount", account, password);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnLoginAcountByUserID(int UserID) {
    try {
			// Logged before the call, so the id appears in the log even when the call then throws.
			GameDebug.Log ("OnLoginAcountByUserID==>" + UserID, "Normal");
      UnitedPlatform.Call ("OnLoginAccountByUserID", UserID);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnLoginGuest(){
    try {
      UnitedPlatform.Call ("LoginGuest");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
  
  public override void OnLoginAuto(bool isSurportGuest) {
    try {
      UnitedPlatform.Call ("OnLoginAuto", isSurportGuest);
    } catch (Exception ex) {
      // This catch reports through Unity's Debug.LogException instead of GameDebug, so it carries
      // no "Normal" channel tag.
      Debug.LogException (ex);
    }
  }

  public override void OnLoginQQ() {
    try {
      UnitedPlatform.Call ("OnLoginByQQ");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnLoginWX() {
    try {
      UnitedPlatform.Call ("OnLoginByWX");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnLoginPhoneAuth(string phone) {
    try {
      UnitedPlatform.Call ("GetPhoneCheckCode", phone);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
  
  /// <summary>
  /// The auth code is sent as a string; numeric conversion drops leading zeros, so a code of 0123
  /// goes out as "123".
  /// </summary>
  public override void OnLoginPhone(string phone, int authCode, string password) {
    try {
      UnitedPlatform.Call ("OnLoginByPhone", phone, authCode.ToString(), password);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnThirdSdkLogin () {
    try {
      UnitedPlatform.Call ("ThirdSdkLogin");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// A failed call reports no stored accounts.
  /// </summary>
  public override int GetAccountCount() {
    try {
      // The Java count is returned as is; only an exception yields the 0 below, the same as the
      // base default.
      int count=UnitedPlatform.Call<int>("GetAccountCount");
      return count;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    return 0;
  }
  
  /// <summary>
  /// Returns null when the Java call or the parsing fails; callers must check for it.
  /// </summary>
  public override AccountBean GetAccountBeanByIndex(int index) {
    try {
      string jsonString=UnitedPlatform.Call<string>("GetAccountBeanByIndex",index);
      // The index goes straight to Java without a range check against GetAccountCount; a bean is
      // built per call, and an exception in Inter also lands in the catch.
      AccountBean bean = new AccountBean ();
      bean.Inter(jsonString);
      return bean;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    return null;
  }
  
  public override void OnRegisteAccount(string account, string password) {
    try {
      UnitedPlatform.Call ("OnRegisteAccount", account, password);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnModifyPassword(string newpassword) {
    try {
      UnitedPlatform.Call ("OnModifyPassword", newpassword);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnBindPhoneAuth(string phone) {
    try {
      UnitedPlatform.Call ("OnBindPhoneStepGiveAuth", phone);
    } catch (Exception ex) {
      // Reports through Debug.LogError rather than GameDebug, unlike most handlers here.
      Debug.LogError (ex);
    }
  }
  
  public override void OnBingPhone(string code) {
    try {
      // The C# name OnBingPhone forwards to the Java OnBindPhone; the string code goes unchanged,
      // so leading zeros survive here, unlike the int codes in OnLoginPhone and OnFindPasswordSms.
      UnitedPlatform.Call ("OnBindPhone", code);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnFindPasswordSmsAuth(string phone) {
    try {
      UnitedPlatform.Call ("FindPasswordSmsStepAuth", phone);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// As with phone login, the code is converted with ToString, so leading zeros are lost.
  /// </summary>
  public override void OnFindPasswordSms(string phone, int code, string newpassword) {
    try {
      UnitedPlatform.Call ("FindPasswordSms", phone, code.ToString(), newpassword);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnFindPasswwordEmail(string email) {
    try {
      UnitedPlatform.Call ("OnFindPasswordEmail", email);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnCheckUserName(string username) {
    try {
      UnitedPlatform.Call ("OnCheckUserName", username);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnResetAccount(string username, string pwd) {
    try {
      UnitedPlatform.Call ("OnResetAccount", username, pwd);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnChangePassward(string username, string oldpwd, string newpwd) {
    try {
      UnitedPlatform.Call ("OnChangePassward", username, oldpwd, newpwd);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// Falls back to the base list only when the Java call fails.
  /// </summary>
  public override string OnGetPlatformAccountList() {
    try {
      string accountList=UnitedPlatform.Call<string> ("GetPlatformAccountList");
      return accountList;
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    // Reached only after the catch, since a successful try returns; the base returns its fixed
    // sample list.
    return base.OnGetPlatformAccountList ();
  }

  /// <summary>
  /// The amount is passed as its string form.
  /// </summary>
  public override void OnPurchaseCount(int count) {
    try {
      // For example 600 goes out as "600"; the Java method name differs from the C# one.
      UnitedPlatform.Call ("OnWebMobilePayBank", count.ToString());
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnPurchaseOther() {
    try {
      UnitedPlatform.Call ("OnWebMobilePay");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnPurchaseMobileMarket(string count) {
    try {
      // Already a string, so it is passed without conversion, unlike OnPurchaseCount.
      UnitedPlatform.Call ("OnPurchaseMobileMarket", count);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnPurchasePacketID(int count, int type) {
    try {
      // count and type go as two Java ints in that order; neither is checked here.
      UnitedPlatform.Call ("PurchasePacketID", count, type);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// Unlike the other members this call is not guarded; a missing Java class or a failed call
  /// throws to the caller.
  /// </summary>
  public override string OnDecodeGB18030(byte[] code) {
    // CallStatic on the instance invokes a static method of its Java class; the bytes are passed
    // as a Java byte array and the Java string comes back.
    string gbk = StringNatvieIconV.CallStatic<string> ("iconvStringUsePlatform", code);
    return gbk;
  }

  public override byte[] OnEncodeGB18030(string content) {
    // The reverse of OnDecodeGB18030, returning the Java byte array as a managed byte[]; like it,
    // it throws on failure.
    byte[] gbkByteArray = StringNatvieIconV.CallStatic<byte[]> ("iconvStrint2GBKByteArrayUsePlatform", content);
    return gbkByteArray;
  }

  public override void OnSavePhotoToNaviteDevice(string photoFilePath) {
    try {
      UnitedPlatform.Call ("SavePhotoToAndroidDevice", photoFilePath);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnAppUpdate(string appUpdateContent) {
    try {
      UnitedPlatform.Call ("AppUpdate", appUpdateContent);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  /// <summary>
  /// Reports no connection when the platform cannot be asked.
  /// </summary>
  public override bool OnCheckNetConnect() {
    bool isConnect = false;
    try {
      // false is kept when the call throws; a successful call returns Java's answer, whereas the
      // base always returns true.
      isConnect = UnitedPlatform.Call<bool> ("CheckNetConnect");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    return isConnect;
  }
  
  public override void OnSpeakChatStart () {
    try {
      // No state is kept here, so repeated start calls are all forwarded, and pairing them with
      // OnSpeakChatStop is left to the caller and Java.
      UnitedPlatform.Call ("SpeakChatStart");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }

  }
  public override void OnSpeakChatStop () {
    try {
      UnitedPlatform.Call ("SpeakChatStop");
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
  
  public override void OnPlayChatSpeak (string chatURL) {
    try {
      UnitedPlatform.Call ("PlayChatSpeak", chatURL);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
  
  public override void SetPlaySpeakVolume(float volume) {
    try {
      // The float is passed as a Java float; no range is enforced on this side.
      UnitedPlatform.Call ("SetPlaySpeakVolume", volume);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnSavePhotoToPhone(byte[] imagebytes, int bytesLength ) {
		try {
			GameDebug.Log ("------OnSavePhotoToPhone----", "Normal");
			// The array and the length travel as separate arguments; nothing here checks that
			// bytesLength matches imagebytes.Length.
			UnitedPlatform.Call ("SavePhotoBytesToPhone",imagebytes,bytesLength);
		} catch (Exception ex) {
			GameDebug.LogError (ex, "Normal");
		}
  }

  public override void OnChooseAvatarFromPhotoAlbum ()
  {
		try {
			GameDebug.Log ("------ChooseAvatarFromPhotoAlbum----", "Normal");
			// Only starts the Java flow; no result comes back through this call.
			UnitedPlatform.Call ("ChooseAvatarFromPhotoAlbum");
		} catch (Exception ex) {
			GameDebug.LogError (ex, "Normal");
		}
  }

  public override void OnChooseAvatarFromTakePhoto ()
  {
		try {
			GameDebug.Log ("------ChooseAvatarFromTakePhoto----", "Normal");
			UnitedPlatform.Call ("ChooseAvatarFromTakePhoto");
		} catch (Exception ex) {
			GameDebug.LogError (ex, "Normal");
		}
  }

  /// <summary>
  /// Returns an empty string when the call fails.
  /// </summary>
  public override string OnImagePathWithUidAndMd5(int userID, string md5Str) {
    string pathStr = string.Empty;
    try {
		GameDebug.Log ("------ImagePathWithUidAndMd5----", "Normal");
		 // Both the id and the md5 string are passed unchanged; a successful call replaces the
		 // empty default with whatever Java returns.
		 pathStr = UnitedPlatform.Call<string>("ImagePathWithUidAndMd5",userID,md5Str);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
    return pathStr;
  }

  public override void OnShowPortraitWebview(string url) {
    try {
		GameDebug.Log ("------OnShowPortraitWebview----", "Normal");
		// The url is forwarded unchecked; the log line is written before the call, so it appears
		// even if the call fails.
		UnitedPlatform.Call ("OnShowPortraitWebview",url);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }

  public override void OnPurchasePackage(int package, int channel, string message)
  {
    try{
		GameDebug.Log ("------OnPurchasePackage----", "Normal");
      // Arguments go in the order package, channel, message, as two Java ints and a string.
      UnitedPlatform.Call ("OnPurchasePackage",package,channel,message);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }

  }

  /// <summary>
  /// Expects at least three string arguments; fewer, or another type, throws and is only logged.
  /// </summary>
  public override void OnShared(int channel, params object[] args) 
  {
    try{
		GameDebug.Log ("------OnShared----", "Normal");
      // Arguments after the third are ignored, and a null element passes the string cast.
      UnitedPlatform.Call ("OnShared",channel,(string)args[0],(string)args[1],(string)args[2]);
    } catch (Exception ex) {
      GameDebug.LogError (ex, "Normal");
    }
  }
}
