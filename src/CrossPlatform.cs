/*
 * Implements eight ICP interfaces in one class whose members are virtual, so a platform subclass
 * replaces only what it supports and inherits the rest. Several of these defaults also serve as
 * fallbacks, because the Android subclass returns them when its Java call throws. Only
 * GetCustImage is non-virtual; it builds a texture from the bytes given by the protected virtual
 * GetImageByteData, so a subclass changes avatar data by overriding that method alone. The GB18030
 * conversions here run in managed code through StringHelper.
 */
using UnityEngine;
using Object = System.Object;
using System.IO;
using System.Text;


/// <summary>
/// Avatar size in pixels.
/// </summary>
public class CrossPlatformDefine{
  /// <summary>
  /// Sets the texture size GetCustImage allocates, which it then shrinks to 8x8 before loading, so
  /// these values do not fix the final avatar size.
  /// </summary>
  public const int HEAD_WIDTH = 128;
  public const int HEAD_HEIGHT = 128;
}

/// <summary>
/// Default platform layer for editor and desktop: most members do nothing or return fixed values,
/// and the Android subclass overrides them.
/// </summary>
public class CrossPlatform:ICPAccountManager, ICPExtentsion,ICPGameController, ICPInit, ICPLogin, ICPPurchase, ICPSpeakChat,ICPTools {
  #region 初始化方法
  public virtual void OnSetReciverName(string gameobjectName) {
  }

  public virtual void OnSetSpliteTag(string spliteTag) {
  }

  public virtual void OnInitUnitedPlatform() {
  }

  /// <summary>
  /// Fixed device id so editor runs all share one identity.
  /// </summary>
  public virtual string OnAchivePlatformUDID() {
    return "0EA9EAEF99188213D156308B8F112D75";
  }

  public virtual void OnSetNativePlatformInfo(int userID, int kindID) {
  }
  
  public virtual void OnInAppleReview(bool result) {
  }
  #endregion

  #region 初始化Setting（已经读取对应配置了）
  public virtual string OnAchivePlatformUMengKey() {
    // Placeholder value; AndroidCrossPlatform also returns it when its Java lookup throws.
    return "YOUR_UMENG_APP_KEY";
  }

  public virtual string OnAchivePlatformSource() {
    // Fixed source id, also the Android fallback when the Java call fails.
    return "a_01";
  }
  
  public virtual string OnAchivePlatformDeviceType() {
    // The default reports iOS regardless of the host.
    return "ios";
  }

  /// <summary>
  /// false here, whereas the Android override answers true when its Java call fails.
  /// </summary>
  public virtual bool OnPlatFormReview() {
    return false;
  }
  
  public virtual string OnAchivePlatformVersion() {
    // Logs each call; the Android override returns an empty string, not this value, when its call
    // fails.
    Debug.Log ("OnAchivePlatformVersion   2.0.0");
    return "2.0.0";
  }
  
  /// <summary>
  /// A folder under persistentDataPath, created if absent. File.Exists is false for a directory, so
  /// CreateDirectory always runs, which is harmless when the folder already exists.
  /// </summary>
  public virtual string OnAchivePlatformFileDir() {
    string canUsePath = Application.persistentDataPath + "/tempNativeDir/";
    if (!File.Exists(canUsePath))
    {
      Directory.CreateDirectory(canUsePath);
    }
    return canUsePath;
  }
  #endregion
  
  #region 初始化计费点
  public virtual void OnInitCmmmPay() {
  }

  public virtual void OnInitEGamePay() {
  }

  /// <summary>
  /// AndroidCrossPlatform does not override this, so only the log line runs there too.
  /// </summary>
  public virtual void OnRequestPlatformOnLineSetting() {
    Debug.Log ("OnRequestPlatformOnLineSetting");
  }

  public virtual void OnApplicationExit() {
    Debug.Log ("OnApplicationExit");
  }
  
  public virtual void FreeCounter(ulong userID) {
    // Only logs the id; the Android override forwards it to Java instead.
    Debug.LogError ("FreeCounter   userID:" + userID);
  }

  /// <summary>
  /// Empty and not overridden by AndroidCrossPlatform, so the id is ignored there as well.
  /// </summary>
  public virtual void OnExchange(ulong userID) {
    
  }
  
  public virtual void OnUserFeedBack() {
    
  }
  
  public virtual void OnGotoPlatformActivity() {
    
  }
  #endregion

  public virtual void OnSavePhotoToPhone(byte[] imagebytes, int bytesLength ) {
  }

  #region 平台处理方法 
  public virtual void OnAllowGuest(bool isAllow) {
  }

  public virtual void OnLoginAccount(string account, string password) {
  }

  public virtual void OnLoginAcountByUserID(int UserID) {
  }
  
  public virtual void OnLoginGuest() {
  }

  public virtual void OnThirdSdkLogin () {
		// Logs at error level and does nothing else; Android forwards to ThirdSdkLogin instead.
		Debug.LogError ("CrossPlatform  OnThirdSdkLogin");
  }
  public virtual void OnLoginAuto(bool isSurportGuest) {
  }

  public virtual void OnLoginQQ() {
  }

  public virtual void OnLoginWX() {
  }
  
  public virtual void OnFindPasswordPhoneAuth(string phone) {
  }
  
  public virtual void OnLoginPhoneAuth(string phone) {
  }

  public virtual void OnLoginPhone(string phone, int authCode, string password) {
		// Only the phone number is logged; authCode and password are not written to the log.
		GameDebug.LogError ("OnLoginPhone............"+phone, "Normal");
  }
  #endregion

  /// <summary>
  /// Not overridden by AndroidCrossPlatform, so deleting an account does nothing there either.
  /// </summary>
  public virtual void OnDeleteAccount(string account) {
  }

  public virtual int GetAccountCount() {
    // With a count of 0, a caller looping from 0 to GetAccountCount never reaches
    // GetAccountBeanByIndex, which would return null here.
    return 0;
  }
  
  public virtual AccountBean GetAccountBeanByIndex(int index) {
    Debug.LogError ("Return Null AccountBean");
    return null;
  }

  public virtual void OnRegisteAccount(string account, string password) {
  }

  public virtual void OnModifyPassword(string newpassword) {
  }

  public virtual void OnBindPhoneAuth(string phone) {
  }
  
  public virtual void OnBingPhone(string code) {
  }

  public virtual void OnFindPasswordSmsAuth(string phone) {
  }

  public virtual void OnFindPasswordSms(string phone, int code, string newpassword) {
  }

  public virtual void OnFindPasswwordEmail(string email) {
  }

  public virtual void OnCheckUserName(string username) {
    
  }

  public virtual void OnResetAccount(string username, string pwd) {
  }
  
  public virtual void OnChangePassward(string username, string oldpwd, string newpwd) {
    Debug.Log (username);
    
  }
  
  public virtual string OnGetPlatformAccountList() {
    // A fixed sample list; AndroidCrossPlatform returns it when its Java call throws, so code
    // parsing the list sees this value there too.
    return "1665199@PKPK@demo_user_a@PKPK@demo_user_a@PKPK@http://static.example/avatar/50_50/unknown.png@PKPK@true@9898@1117163@PKPK@demo_user_b@PKPK@demo_user_b@PKPK@http://static.example/avatar/50_50/unknown.png@PKPK@true@9898@";
  }
  #region 计费处理方法
  public virtual void OnPurchaseCount(int count) {
  }

  public virtual void OnPurchaseOther() {
    Debug.Log ("OnPurchaseOther");
    
  }

  public virtual void OnPurchaseMobileMarket(string count) {
  }

  public virtual void OnPurchasePacketID(int count, int type) {
  }

  public virtual void OnPurchaseApplePacketID(string appleKey, string PacketID) {
    // Only logs the key and packet id; AndroidCrossPlatform does not override this.
    GameDebug.Log ("OnPurchaseApplePacketID:" + appleKey + "    " + PacketID, "Normal");
  }

  public virtual void OnPurchaseMobileEgameStand(string itemMark, string orderID) {
  }
  #endregion
  #region 计费造假处理方法
  public virtual void OnPurchaseMakesUpByIndex(int index) {
    Debug.Log ("OnPurchaseApplePacketID:  " + index);
  }
  
  public virtual void OnPurchaseMakesUp() {
    Debug.Log ("All  OnPurchaseMakesUp ");
  }
  
  public virtual string OnAchivePurchaseMakesUpList() {
    Debug.Log ("OnAchivePurchaseMakesUpList");
    // Returns a fixed sample string instead of querying anything.
    return "@9898@2015-05-14 10:53:30@9898@2015-05-14 10:01:45";
  }
  #endregion
  
  #region 头像显示
  /// <summary>
  /// The texture is created at 128x128 and shrunk to 8x8; LoadImage then sets the final size from
  /// the image data, or leaves the texture unchanged if the bytes cannot be decoded.
  /// </summary>
  public UnityEngine.Texture2D GetCustImage(int userID) {
    Texture2D tex2D = new Texture2D (CrossPlatformDefine.HEAD_WIDTH,CrossPlatformDefine.HEAD_HEIGHT);
    tex2D.Resize (8, 8);
    byte[] bytes = GetImageByteData (userID);
    tex2D.LoadImage (bytes);
    // Logs the pixel count: 64 while the texture is still 8x8, or 16384 after a 128x128 image
    // loads.
    Debug.LogError ("Texture Size : " + tex2D.GetPixels32 ().Length);
    return tex2D;
  }
  
  /// <summary>
  /// 头像字节码
  /// 玩家自定义实现需要获取的，玩家的ID, 系统指定的大小格式
  /// </summary>
  /// <returns>The image byte data.</returns>
  /// <param name="userID">User I.</param>
  protected virtual byte[] GetImageByteData(int userID) {
    string data = "7777888866665555555511112222666677778888666655555555111122226666";
    // Encoding.Default maps each ASCII digit to one byte, so the 64-character string yields 64
    // bytes; these are not PNG or JPG data, so GetCustImage keeps its 8x8 texture.
    byte[] bytes = Encoding.Default.GetBytes (data);
    
    Debug.LogError ("Byte Lenth" + bytes.Length);
    return bytes;
  }
  #endregion
  public virtual string OnDecodeGB18030(byte[] code) {
    // Managed conversion through StringHelper; the Android override calls a Java converter
    // instead.
    return prinotor.lib.utils.StringHelper.ByteArray2GBKString (code);
  }

  public virtual byte[] OnEncodeGB18030(string content) {
    return prinotor.lib.utils.StringHelper.Strint2GBKByteArray (content);
  }

  public virtual void OnSavePhotoToNaviteDevice(string photoFilePath) {
    GameDebug.Log ("OnSavePhotoToNaviteDevice  photoFilePath:" + photoFilePath, "Normal");
  }

  public virtual void OnAppUpdate(string appUpdateContent) {
    Debug.Log ("OnAppUpdate  appUpdateContent:" + appUpdateContent);
  }

  public virtual void OnUpZipFile(string inZipFile, string folderPath) {
    // Only logs; AndroidCrossPlatform does not override this.
    GameDebug.Log ("OnUpZipFile  inZipFile:" + inZipFile + "   folderPath:" + folderPath, "Normal");
  }

  public virtual bool OnCheckNetConnect() {
    // true by default, while the Android override reports false when its Java call throws.
    return true;
  }
  #region 进入游戏或者退出游戏的时候使用
  public virtual void OnEnterGame() {
  }

  public virtual void OnExitGame() {
  }
  #endregion

  public virtual void OnSpeakChatStart () {
    Debug.Log ("OnSpeakChatStart");
  }
  public virtual void OnSpeakChatStop () {
    Debug.Log ("OnSpeakChatStop");
  }

  public virtual void OnPlayChatSpeak (string chatURL) {
    Debug.Log ("OnPlayChatSpeak");
  }

  public virtual void SetPlaySpeakVolume(float volume) {
    Debug.Log ("SetPlaySpeakVolume");
  }

  public virtual void OnChooseAvatarFromPhotoAlbum ()
  {
    Debug.Log ("OnSavePhotoToPhone");
  }

  public virtual void OnChooseAvatarFromTakePhoto ()
  {
    Debug.Log ("OnSavePhotoToPhone");
  }

  public virtual string OnImagePathWithUidAndMd5(int userID, string md5Str) {
		
		// Empty string, the same value the Android override returns on failure.
		return string.Empty;
	}

	public virtual void OnShowPortraitWebview(string url) {
		
	}

  public virtual bool OnSupportFunction(string typeName) {
    // Reports every feature name as supported, including unknown or null names.
    return true;
  }

  public virtual string OnAchiveUserInfo() {
    return string.Empty;
  }

  public virtual string OnAchivePhoneNumber() {
    return string.Empty;
  }
  
  /// <summary>
  /// Both this and OnIsGuestAccount return true, and neither is overridden by AndroidCrossPlatform,
  /// so the account counts as phone-bound and as a guest at once.
  /// </summary>
  public virtual bool OnIsBindPhoneNumber() {
    return true;
  }
  
  public virtual bool OnIsGuestAccount() {
		
    return true;
  }
  
  public virtual string OnAchiveCurrentDeviceModel() {
    return string.Empty;
  }

	public virtual void OnPlatformSelectRecommond(string pkg, string pkg_url) {
	}

  public virtual bool OnPlatformCanOpenApplication(string pkg) {
    // Reports any package as openable; OnPlatformOpenApplication then does nothing.
    return true;
  }

  public virtual void OnPlatformOpenApplication(string pkg, string pkg_url) {
  }

  /// <summary>
  /// 根据当前运营商和网络制式,返回类型~host~port(android专用)
  /// </summary>
  /// <returns>The IP address type.</returns>
  /// <param name="mHost">M host.</param>
  /// <param name="mPort">M port.</param>
  public virtual string GetIPAddressType(string mHost, string mPort) {
    // Appends "&&ipv4" to the host and ignores the port: host "srv" and port "80" give
    // "srv&&ipv4".
    return mHost+"&&ipv4";
  }

  /// <summary>
  /// Change the icon adds.
  /// </summary>
  /// <param name="upAddrs">Up adds.</param>
  /// <param name="downAddrs">Down adds.</param>
  public virtual void ChangedIconAddrs(string upAddrs,string downAddrs) {
  }

  public virtual bool OnPurchaseSurpport(int channel) {
    // Every channel is reported as supported.
    return true;
  }

  public virtual void OnPurchasePackage(int package, int channel, string message)
  {
  }

  /// <summary>
  /// Empty; the Android override needs at least three string arguments in args.
  /// </summary>
  public virtual void OnShared(int channel, params object[] args) 
  {
  }

} 
