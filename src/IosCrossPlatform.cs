/*
 * Implements the CrossPlatform overrides for iOS by forwarding each call to a native function
 * bound with DllImport("__Internal"), the form Unity uses for native code linked into the app
 * itself. Most overrides pass their arguments straight through and convert types only where the
 * native signature differs: IDs are narrowed or made unsigned, numeric codes become decimal
 * strings, and share arguments are unpacked from an object array. A few overrides have no native
 * counterpart here: several have empty bodies, GetAccountCount returns a constant, and the GB18030
 * conversions run in managed code. Login, purchase and similar calls return void, so their outcome
 * is not visible to the caller of these methods.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Runtime.InteropServices;

public sealed class IosCrossPlatform : CrossPlatform {
 
	/// <summary>
	/// Each extern below is resolved against a native symbol of the same name inside the app binary
	/// instead of a separate library.
	/// </summary>
	[DllImport("__Internal")]   //根据背包鸡数量进入不同的分钱场    
	private static extern void  GotoFreeCounter(int userID);

	[DllImport("__Internal")]     //语音转金币     
	private static extern void GotoExchange(int userID);

	[DllImport("__Internal")]       //反馈  大厅用好评来代替
	private static extern void GotoUserCallBack(int userID);

	/// <summary>
	/// String results from native code are turned into managed strings by the runtime, as for every
	/// string-returning extern in this class.
	/// </summary>
	[DllImport("__Internal")]     //获取平台uuid
	private static extern string AchivePlatformUDID();

	/// <summary>
	/// Takes an unsigned user ID, which OnSetNativePlatformInfo produces by casting from int.
	/// </summary>
	[DllImport("__Internal")]     //初始化平台
	private static extern void Init_IOS_Platform(uint userID, int kindID);

	[DllImport("__Internal")]     //应用审核
	private static extern void Init_IOS_InAppleReview(bool result);

	[DllImport("__Internal")]     // 获取获取平台友盟交易号
	private static extern string AchivePlatformUMengKey();

	[DllImport("__Internal")]    //  获取获取平台渠道号
	private static extern string AchivePlatformSource();

	[DllImport("__Internal")]    // 获取获取平台设备类型
	private static extern string AchivePlatformDeviceType();

	[DllImport("__Internal")]    // 获取获取平台平台路径目录
	private static extern string AchivePlatformFileDir();

	[DllImport("__Internal")]    // 平台获取服务器配置
	private static extern void RequestPlatformOnLineSetting();

	/// <summary>
	/// Read through OnPlatFormReview and returned unchanged.
	/// </summary>
	[DllImport("__Internal")]
	private static extern bool PlatFormReview();

	[DllImport("__Internal")]    // 获取获取平台平台版本
	private static extern string AchivePlatformVersion();

	/// <summary>
	/// Login externs return void, so nothing about success or failure comes back through these
	/// declarations.
	/// </summary>
	[DllImport("__Internal")]     //账户登录
	private static extern void PlatformLoginAcount(string account, string password);

	[DllImport("__Internal")]	//账户ID登录
	private static extern void PlatformLoginAcountByUserID(int UserID);

	[DllImport("__Internal")]     //游客登录
	private static extern void PlatformLoginGuest();

	[DllImport("__Internal")]  //qq登录
	private static extern void PlatformPLoginQQ();

	[DllImport("__Internal")]     //自动登录
	private static extern void PlatformLoginAuto(bool isSurportGuest);

	[DllImport("__Internal")]     //手机登录
	private static extern void PlatformLoginPhone(string phone, string authCode, string password);

	//手机获取验证码
	[DllImport("__Internal")]     
	private static extern void PlatformPhoneRegCheckCode(string phone);

	//通过短信验证码修改密码 --- 获取验证码
	[DllImport("__Internal")]
	private static extern void PlatformFindPasswordSmsAuth(string phone);

	//通过短信验证码修改密码
	[DllImport("__Internal")]     
	private static extern void PlatformFindPasswordSms(string phone, string code, string newpassword);

	//绑定手机_获取验证码
	[DllImport("__Internal")]     
	private static extern void PlatformBindPhoneAuth(string phone);

	//绑定手机
	[DllImport("__Internal")]     
	private static extern void PlatformBindPhone(string code);

	//检查用户名
	[DllImport("__Internal")]     
	private static extern void PlatformCheckUserName(string username);
	
	//重置密码
	[DllImport("__Internal")]     
	private static extern void PlatformResetUserName(string username, string  pwd);
	
	//修改密码 (账号，原始密码，新密码)
	[DllImport("__Internal")]
	private static extern void PlatformChangePassward(string username, string rawpwd, string newpwd);

	/// <summary>
	/// Takes the old and new passwords joined into one string, unlike PlatformChangePassward, which
	/// takes them separately.
	/// </summary>
	[DllImport("__Internal")]     //修改密码
	private static extern void PlatformIOSChangePassward(string username, string oldAndNewPwd);

	[DllImport("__Internal")]     //获取账户列表Json
	private static extern string GetPlatformAccountList();

	[DllImport("__Internal")]     //购买游戏套餐
	private static extern void BuyAppleAppPurchase(int AppPurchaseNumber);

	[DllImport("__Internal")]     //打开游戏购买页面
	private static extern void OnWebMobilePay();

	[DllImport("__Internal")] //升级应用
	private static extern void AppUpdate(string appUpdateContent);
	
	[DllImport("__Internal")]		//购买套餐(商城道具，打赏)
	private static extern void PurchasePacketID(int packetID ,int type);
	
	[DllImport("__Internal")]		//苹果支付
	private static extern void PurchaseApplePacketID(string appleKey, string PacketID);
	
	[DllImport("__Internal")]     //购买
	private static extern void PurchaseMakesUpByIndex(int index);
	
	[DllImport("__Internal")]     //购买
	private static extern void PurchaseMakesUp();

	[DllImport("__Internal")]     //购买列表
	private static extern string AchivePurchaseMakesUpList();

	//保存图片
	[DllImport("__Internal")]
	private static extern void SavePhotoToIOSDevice(string photoFilePath);

	[DllImport("__Internal")]     //统计游戏上线
	private static extern void EnterGame();

	[DllImport("__Internal")]	//统计推出平台
	private static extern void ExitGame();

	[DllImport("__Internal")]	//聊天录音启动
	private static extern void SpeakChatStart();

	[DllImport("__Internal")]	//聊天录音结束
	private static extern void SpeakChatStop();

	[DllImport("__Internal")]	//播放聊天录音， url
	private static extern void PlayChatSpeak(string chatURL);
	
	[DllImport("__Internal")]	//播放录音，控制音量
	private static extern void PlaySpeakVolume(float volume);

	/// <summary>
	/// The byte count is passed separately because a marshalled array carries no length on the
	/// native side.
	/// </summary>
	[DllImport("__Internal")]	//保存图片
	private static extern void SavePhotoToPhone(byte[] imagebytes, int bytesLength);
	
	[DllImport("__Internal")]//从手机相册获取头像
	private static extern void ChooseAvatarFromPhotoAlbum();
	
	[DllImport("__Internal")]//用相机拍照获取头像
	private static extern void ChooseAvatarFromTakePhoto();

	[DllImport("__Internal")]	//生成头像路径，给头像本地缓存
	private static extern string ImagePathWithUidAndMd5(int userID, string md5Str);
	
	[DllImport("__Internal")]	//在手机中生成WebView
	private static extern void ShowPortraitWebview(string url);

	[DllImport("__Internal")]	//平台中打开商城
	private static extern void GotoPlatformActivity();
	
	[DllImport("__Internal")]	//判断平台中是否支持某个功能， 功能名字
	private static extern bool SupportFunction(string typeName);
	
	[DllImport("__Internal")]	//获取账户资料
	private static extern string AchiveUserInfo();
	
	[DllImport("__Internal")]	//获取绑定的手机号码
	private static extern string AchivePhoneNumber();
	
	[DllImport("__Internal")]	//是否绑定了手机号
	private static extern bool IsBindPhoneNumber();
	
	[DllImport("__Internal")]	//是否是以游客账号登录
	private static extern bool IsGuestAccount();
	
	[DllImport("__Internal")]	//获取当前设备型号
	private static extern string  AchiveCurrentDeviceModel();
	
	
	[DllImport("__Internal")]	//平台APK推荐
	private static extern void PlartformSelectRecommond(string pkg, string pkg_url);

	/// <summary>
	/// The two underscore-prefixed externs are wrapped by OnPurchaseSurpport and OnPurchasePackage,
	/// which pass channel through unchanged.
	/// </summary>
	[DllImport("__Internal")]	//是否支持充值
	private static extern bool _PurchaseSurpport(int channel);

	[DllImport("__Internal")]	//充值
	private static extern void _PurchasePackage(int package, int channel,string message);
	
	/// <summary>
	/// Takes three strings, which OnShared takes from its object array.
	/// </summary>
	[DllImport("__Internal")]	//分享
	private static extern void Shared(int channel, string url, string title, string content);

	[DllImport("__Internal")]	//判断应用是否安装了
	private static extern bool PlatformCanOpenApplication(string pkg);
	
	[DllImport("__Internal")]	//打开应用
	private static extern void PlatformOpenApplication(string pkg,string pkg_url);
	
	/// <summary>
	/// An extern despite the On prefix used by the overrides; GetIPAddressType wraps it.
	/// </summary>
	[DllImport("__Internal")]	//得到是否为IPV6地址
	private static extern string OnGetIPAddressType(string mHost, string mPort);
	
	/// <summary>
	/// Also an extern with the On prefix, wrapped by ChangedIconAddrs.
	/// </summary>
	[DllImport("__Internal")]	//变更大图标和小图标的路径
	private static extern void OnChangedIconAddrs(string upAddrs, string downAddrs);
	public static string auto = string.Empty ;

	//根据背包鸡数量进入不同的分钱场  
	public override void FreeCounter (ulong userID)
	{
		// The ulong ID is cast to int to match the native parameter.
		GotoFreeCounter((int)userID);
	}

	//语音转金币   'exchange'
	public override void OnExchange (ulong userID)
	{
		GotoExchange((int)userID);
	}

	//反馈  大厅用好评来代替
	public override void OnUserFeedBack ()
	{
	}

	//登录平台提供接口
	public override void OnSetReciverName (string gameobjectName)
	{
	}

	//平台解析登录数据的分割符号
	public override void OnSetSpliteTag (string spliteTag)
	{
	}

	//初始化平台
	public override void OnInitUnitedPlatform ()
	{
	}

	//获取平台UDID,在LOBGIN场景中使用 作为账号自动登录依据    'getUDID'
	public override string OnAchivePlatformUDID ()
	{
		return AchivePlatformUDID();
	}
	
	//设置主游戏信息     platform.Init_setAppInfo
	public override void OnSetNativePlatformInfo (int userID, int kindID)
	{
		// The int ID is reinterpreted as uint for the native initialiser, so a negative ID arrives
		// as a large value, for example -1 becomes 4294967295.
		Init_IOS_Platform((uint)userID, kindID);
	}

	// IOS提审
	public override void OnInAppleReview (bool result)
	{
		Init_IOS_InAppleReview(result);
	}

	//获取平台友盟交易号    
	public override string OnAchivePlatformUMengKey ()
	{
		return AchivePlatformUMengKey();
	}

	//获取获取平台渠道号    
	public override string OnAchivePlatformSource ()
	{
		return AchivePlatformSource();
	}

	//获取获取平台设备类型    
	public override string OnAchivePlatformDeviceType ()
	{
		return AchivePlatformDeviceType();
	}

	//获取获取平台平台路径目录
	public override string OnAchivePlatformFileDir ()
	{
		return AchivePlatformFileDir();
	}

	//设置服务器配置     (商品道具，失败发送消息，冻结金额， 管理端口, 是否拒绝游客登录)
	public override void OnRequestPlatformOnLineSetting ()
	{
		// Returns nothing, so the settings are not available as a result of this call.
		RequestPlatformOnLineSetting();
	}

	// 平台版本号是否在审核范围      应用审核返回真 ，否则返回假
	public override bool OnPlatFormReview ()
	{
		return PlatFormReview();
	}

	//获取获取平台平台版本     
	public override string OnAchivePlatformVersion ()
	{
		return AchivePlatformVersion();
	}



	//登录账号
	public override void OnLoginAccount (string account, string password)
	{
		 // Account and password go to the native login as plain strings, with no result returned
		 // here.
		 PlatformLoginAcount(account, password);
	}
	
	//通过UserID账户
	public override void OnLoginAcountByUserID (int UserID)
	{
		PlatformLoginAcountByUserID(UserID);
	}
	
	//登录游客账号
	public override void OnLoginGuest ()
	{
		PlatformLoginGuest();
	}
	
	//登录QQ
	public override void OnLoginQQ ()
	{

		PlatformPLoginQQ();
	}
	
	//登录自动登录
	public override void OnLoginAuto (bool isSurportGuest)
	{

		 PlatformLoginAuto(isSurportGuest);
	}
	
	//登录手机
	public override void OnLoginPhone (string phone, int authCode, string password)
	{
        // The phone number is logged at error level first; authCode is then sent as decimal text,
        // for example 4321 becomes "4321".
        GameDebug.LogError("OnLoginPhone............" + phone);
	    PlatformLoginPhone(phone, authCode.ToString(), password);
	}
	
	//手机获取验证码
	public override void OnLoginPhoneAuth (string phone)
	{
		PlatformPhoneRegCheckCode(phone);
	}
	
	//获取账号数
	public override int GetAccountCount ()
	{
		// Returns 0 without asking the native side; the account data itself comes as JSON from
		// OnGetPlatformAccountList.
		return 0;
	}
	
	
	//手机短信修改密码
	public override void OnFindPasswordSmsAuth (string phone)
	{
		PlatformFindPasswordSmsAuth(phone);
	}
	
	//手机短信修改密码
	public override void OnFindPasswordSms (string phone, int code, string newpassword)
	{
		// code is converted the same way as the login auth code, for example 987654 becomes
		// "987654".
		PlatformFindPasswordSms(phone, code.ToString(), newpassword);
		
	}
	
	//绑定手机_获取验证码    标记 手动还是自动
	public override void OnBindPhoneAuth (string phone)
	{
		PlatformBindPhoneAuth(phone);
	}
	
	//绑定手机    标记 手动还是自动
	public override void OnBingPhone (string code)
	{
		// Only the code is forwarded; the phone number reaches the native side through
		// OnBindPhoneAuth.
		PlatformBindPhone(code);
	}
	
	//检查用户名(游戏账号)
	public override void OnCheckUserName (string username)
	{
		PlatformCheckUserName(username);
	}
	
	//重置密码(游戏账号)
	public override void OnResetAccount (string username, string pwd)
	{
		PlatformResetUserName(username, pwd);
	}

	//修改密码
	public override void OnChangePassward (string username, string rawpwd, string newpwd)
	{

		PlatformChangePassward(username, rawpwd, newpwd);

	}
	
	//IOS修改密码
	public void OnIOSChangePassward (string username, string oldAndNewPwd)
	{

		// Not an override, so it can be reached only through an IosCrossPlatform reference and not
		// through the base type.
		PlatformIOSChangePassward(username, oldAndNewPwd);

	}
	
	//获取帐号_Json表
	public override string  OnGetPlatformAccountList ()
	{
		// The native JSON text is returned unparsed, and parsing is left to the caller.
		return GetPlatformAccountList();
	}
	
	//购买ios游戏道具
	public override void OnPurchaseCount (int  count)
	{

		BuyAppleAppPurchase(count);
	}
	
/**
	购买平台道具(其他支付)
*/
	public override void OnPurchaseOther ()
	{

		// Forwards to the native OnWebMobilePay, an entry named differently from this override.
		OnWebMobilePay();
	}
	
	///是否更新apk和游戏是否停用
	public override void OnAppUpdate (string appUpdateContent)
	{

		AppUpdate(appUpdateContent);
	}
		
		/// <summary>
		/// 购买套餐(商品道具，打赏)
		/// </summary>
		/// <param name='packetID'>
		/// Packet I.
		/// </param>
		/// <param name='type'>
		/// Type.
		/// </param>
	public override void OnPurchasePacketID (int packetID, int type)
	{
			// Both values are forwarded unchanged to the native purchase.
			PurchasePacketID(packetID, type);
		
	}
		

	
		/// <summary>
		/// 苹果套餐内购
		/// </summary>
		/// <param name='appleKey'>
		/// Product A.
		/// </param>
		/// <param name='PacketID'>
		/// Packet I.
		/// </param>
	public override void OnPurchaseApplePacketID (string appleKey, string PacketID)
	{
		PurchaseApplePacketID(appleKey, PacketID);

	}
		
		//购买
		/// <summary>
		/// Raises the purchase makes up by index event.
		/// </summary>
		/// <param name='index'>
		/// Index.
		/// </param>
	public override void OnPurchaseMakesUpByIndex (int index)
	{
		// The index-based and plain variants below both return nothing; the offer list is read
		// through OnAchivePurchaseMakesUpList.
		PurchaseMakesUpByIndex(index);
		
	}
		
		/// <summary>
		/// Raises the purchase makes up event.
		/// </summary>
	public override void OnPurchaseMakesUp ()
	{
		PurchaseMakesUp();
		
	}
		

	
		/// <summary>
		/// Raises the achive purchase makes up list event.
		/// </summary>
		/// <returns>
		/// The achive purchase makes up list.
		/// </returns>
	public override string OnAchivePurchaseMakesUpList ()
	{
		return AchivePurchaseMakesUpList();
		
	}

	//华为平台转码的的自写的外部实现
	public override string OnDecodeGB18030 (byte[] code)
	{
			// Runs in managed code through StringHelper, with no native call.
			return prinotor.lib.utils.StringHelper.ByteArray2GBKString(code);
	}

	//华为平台转码的的自写的外部实现
	public override byte[] OnEncodeGB18030 (string content)
	{
		// The reverse conversion, from text to bytes, also stays in managed code.
		return prinotor.lib.utils.StringHelper.Strint2GBKByteArray(content);

	}

	public override void OnSavePhotoToNaviteDevice (string photoFilePath)
	{
		SavePhotoToIOSDevice (photoFilePath);
	}
	
	// 统计游戏上线
	public override void OnEnterGame ()
	{
		EnterGame();
	}
	
	//退出游戏
	public override void OnExitGame ()
	{
		ExitGame();
	}
	
	//语音聊天- 启动语音录制
	public override void OnSpeakChatStart ()
	{
		SpeakChatStart();
		
	}
	
	//语音聊天- 停止语音录制
	public override void OnSpeakChatStop ()
	{
		SpeakChatStop();
		
	}
	
	
	public override void OnPlayChatSpeak (string chatURL)
	{
	

		PlayChatSpeak(chatURL);

		Debug.Log("OnPlayChatSpeak");

	}
	

	
	/// <summary>
	/// 设置播放语音的音量
	/// </summary>
	public override void  SetPlaySpeakVolume(float volume)
	{
		// volume is forwarded as given, and nothing here limits it to 0 to 1.
		PlaySpeakVolume(volume);
	}
	
	/// <summary>
	/// 保存手机截图
	/// </summary>
	public override void OnSavePhotoToPhone (byte[] imagebytes, int bytesLength)
	{
		// bytesLength is passed as given and is not checked against imagebytes.Length here.
		SavePhotoToPhone(imagebytes, bytesLength);
		GameDebug.Log("OnSavePhotoToPhone");
		
	}

	/// <summary>
	///    从手机相册获取头像
	/// </summary>
	public override void OnChooseAvatarFromPhotoAlbum ()
	{
		// The chosen image is not returned by this call, which returns void; the same holds for
		// the camera variant below.
		ChooseAvatarFromPhotoAlbum();
		GameDebug.Log("OnSavePhotoToPhone");
	}

	/// <summary>
	///    用相机拍照获取头像
	/// </summary>
	public override void OnChooseAvatarFromTakePhoto ()
	{
		ChooseAvatarFromTakePhoto();
		GameDebug.Log("OnSavePhotoToPhone");
	}



	/// <summary>
	/// 得到本地保存头像时路径.
	/// </summary>
	/// <returns>The with uid and GE.</returns>
	/// <param name="userID">User I.</param>
	public override string OnImagePathWithUidAndMd5 (int userID, string md5Str)
	{
		// Returns the native path built from the user ID and MD5 string without checking it for
		// null or empty.
		return ImagePathWithUidAndMd5(userID, md5Str);
	}

	/// <summary>
	/// 打开WebView页面.
	/// </summary>
	/// <param name="url">URL.</param>
	public override void OnShowPortraitWebview (string url)
	{
		ShowPortraitWebview(url);
	}

	


	/// 
	///  平台商城.
	/// 
	public override void OnGotoPlatformActivity ()
	{
		GotoPlatformActivity();
	}

	///
	/// 平台是否支持某功能
	/// 

	public override bool OnSupportFunction (string typeName)
	{
		
		// typeName is forwarded as given; the feature names the native side accepts are not listed
		// in this class.
		return  SupportFunction(typeName);
	}

	public override string OnAchiveUserInfo ()
	{
		return AchiveUserInfo();
	}

	public override string OnAchivePhoneNumber ()
	{
		
		return AchivePhoneNumber();
	}

	public override bool OnIsBindPhoneNumber ()
	{
		return IsBindPhoneNumber();
	}
	
	public override bool OnIsGuestAccount ()
	{

		return IsGuestAccount();

	}
	
	public override string OnAchiveCurrentDeviceModel (){
			return AchiveCurrentDeviceModel();
	}
	
	public override void OnPlatformSelectRecommond (string pkg, string pkg_url)
	{
		PlartformSelectRecommond(pkg, pkg_url);
	}

	public override bool OnPurchaseSurpport (int channel)
	{
		return _PurchaseSurpport (channel);
	}

	public override void OnPurchasePackage (int package, int channel,string message)
	{	
		_PurchasePackage(package,channel,message);
	}

	public override void OnShared (int channel, params object[] args)
	{
		// args must hold at least three strings, used as url, title and content in that order;
		// fewer elements throw IndexOutOfRangeException, a non-string element throws
		// InvalidCastException, and args[0] is logged at error level first.
		GameDebug.LogError("OnShared........................."+(string) args[0]);
		Shared (channel,(string) args[0],(string) args[1],(string) args[2]);
	}
	
	/// <summary>
	///   判断应用是否安装了
	/// </summary>
	/// <param name="pkg">pkg.</param>
	public override bool OnPlatformCanOpenApplication (string pkg)
	{
		return PlatformCanOpenApplication (pkg);
	}

	/// <summary>
	///打开应用
	/// </summary>
	/// <param name="pkg">pkg.</param>
	/// <param name="pkg_url">url.</param>
	public override void OnPlatformOpenApplication (string pkg, string pkg_url)
	{
		PlatformOpenApplication (pkg,pkg_url);
	}
	
	/// <summary>
	///   得到是否IPV6地址
	/// </summary>
	/// <param name="mHost">host.</param>
	public override string GetIPAddressType (string mHost, string mPort)
	{
		// Host and port go to the native check as strings, and its text result is returned
		// unchanged.
		return OnGetIPAddressType (mHost,mPort);
	}

	public override void ChangedIconAddrs (string upAddrs, string downAddrs)
	{
		OnChangedIconAddrs(upAddrs, downAddrs);
	}
}
