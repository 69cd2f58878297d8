/*
 * Holds the string constants that identify dialogs and surfaces, grouped into common dialogs, hall
 * dialogs, in-game dialogs, surfaces and surface-manager names. Because they are const, their
 * values are copied into calling code at compile time, so changing one means rebuilding every
 * assembly that uses it.
 */
namespace PrinoTor.Obnonex.MJ
{
	public class CommonDialogName{
		public const string Advice = "Dialog_Advice";
		public const string Prompt = "Dialog_Prompt";
		public const string StrongBox = "Dialog_StrongBox";
		public const string Wait = "Dialog_Wait";
		public const string Tip = "Dialog_Tip";
	}

	public class HallDialogName{
		public const string RoomInfo = "Dialog_RoomInfo";
		public const string HallBind = "Dialog_Bind";
	}

	public class IngameDialogName
	{
        public const string Card = "Dialog_Ingame_Card";
        public const string Card_Buy = "Dialog_Ingame_Card_Buy";
        public const string Chat = "Dialog_Ingame_Chat";
		public const string Options = "Dialog_Ingame_Options";
		public const string Ready = "Dialog_Ingame_Ready";
		public const string Summary = "Dialog_Ingame_Summary";
        public const string Marquee = "Dialog_Ingame_Marquee";
        public const string MarqueeAward = "Dialog_Ingame_Marquee_Award";
        public const string Liuju = "Dialog_Ingame_Liuju";
    }

	/// <summary>
	/// Keys here share names with SurfaceManagerName but often not values: Hall is "Surface_Hall"
	/// here and "Hall" there, and Room differs in its middle segment, so the two classes are not
	/// interchangeable.
	/// </summary>
	public class SurfaceName{
		public const string MainLoad = "Surface_MainLoad";
		public const string Login = "Surface_Login";
        public const string Login_Vew_Version = "Surface_Login_ForUU_Review";

        public const string Hall = "Surface_Hall";
        public const string Room = "Surface_GameLKPY_Room";
		public const string Ingame = "Surface_Ingame";
		public const string Service = "Surface_Service";
		public const string Shop = "Surface_Shop";
		public const string UserCenter = "Surface_User";
		public const string Honor = "Surface_Honor";
        public const string Game_LKPY = "Surface_LKPY_Game";
        public const string LKPY_Hall = "Surface_LKPY_Hall";
        public const string LKPY_Hall_Vew_Version = "Surface_LKPY_Hall_ForUU_Review";
        public const string Competition = "Surface_GameLKPY_CompetitionRoom";

        public const string Background = "Surface_LKPY_Game_Background";
    }

	/// <summary>
	/// Of the keys both classes share, only Game_LKPY, LKPY_Hall, Background and the competition
	/// room carry identical strings, while Commond and LKPY_Hall_Platform have no counterpart in
	/// SurfaceName.
	/// </summary>
	public class SurfaceManagerName{
		public const string Commond = "Commond";
		public const string MainLoad = "MainLoad";
		public const string Login = "Login";
		public const string Hall = "Hall";
		public const string Room = "Surface_LKPY_Room";
		public const string Ingame = "Ingame";
		public const string Service = "Service";
		public const string Shop = "Shop";
		public const string UserCenter = "User";
		public const string Honor = "Honor";
        public const string Game_LKPY = "Surface_LKPY_Game";
		public const string LKPY_Hall = "Surface_LKPY_Hall";
		public const string LKPY_Hall_Platform = "LKPY_Hall_98Platform";
        public const string CompetitionRoom = "Surface_GameLKPY_CompetitionRoom";

        public const string Background = "Surface_LKPY_Game_Background";
    }
}
