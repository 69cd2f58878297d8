namespace PrinoTor.Obnonex.MJ
{
	/// <summary>
	/// Editor is 0 and is the default value for an unset field of this type.
	/// </summary>
	public enum DevelopmentPhase
	{
		Editor,
		Debug,
		Release
	}

	/// <summary>
	/// 性别
	/// </summary>
	public enum Sex{
		Man,
		Women
	}

	//机器平台
	public enum MJRuntimePlatform
	{
		Android,
		Ios,
		Window,
		Mac,
	}
	//房间，这个类型要与服务器端TYPE_MAX对应
	public enum HallType
	{
		/// <summary>
		/// LiaoNing is 0, which is also the value of default(HallType).
		/// </summary>
		LiaoNing,
		WuShi,
		DiaoYu,
		SanTang
	}

	/// <summary>
	/// 头像显示模式
	/// </summary>
	public enum HeadDispalyMode
	{
		/// <summary>
		/// 圆型
		/// </summary>
		Circle,
		/// <summary>
		/// 正方形
		/// </summary>
		Square,
	}

	/// <summary>
	/// 牌桌颜色
	/// </summary>
	public enum MJDeskColor
	{
		/// <summary>
		/// 幻金色
		/// </summary>
		Huan,
		/// <summary>
		/// 绿色
		/// </summary>
		Lv,
		/// <summary>
		/// 蓝色
		/// </summary>
		Lan,
		/// <summary>
		/// 橙色
		/// </summary>
		Cheng,
		/// <summary>
		/// 荷色
		/// </summary>
		He,
	}
	/// <summary>
	/// 麻将牌颜色
	/// </summary>
	public enum MJMahjongColor
	{
		/// <summary>
		/// 幻金色
		/// </summary>
		Huan,
		/// <summary>
		/// 荷色
		/// </summary>
		He,
		/// <summary>
		/// 蓝色
		/// </summary>
		Lan,
		/// <summary>
		/// 绿色
		/// </summary>
		Lv,
	}

	/// <summary>
	/// 网络模块通讯
	/// 头像模式
	/// </summary>
	public enum HeadMode
	{
		/// <summary>
		/// 固定在游戏里
		/// </summary>
		FixedInGame,
		/// <summary>
		/// 从服务器获取头像
		/// </summary>
		DynamicFromServer,
	}
}
