/*
 * Maps a HallType to its logo sprite name, returning an empty string for any value outside the
 * four named halls.
 */
namespace PrinoTor.Obnonex.MJ
{
    /// <summary>
    /// 房间名称
    /// </summary>
	public class RoomSpriteName
	{

		public static string GetSpriteName(HallType t){
			switch (t) {
			case HallType.DiaoYu:
                return "ico_logo_dyd";

			case HallType.LiaoNing:
                return "ico_logo_lnj";

			case HallType.SanTang:
                return "ico_logo_ssyy";

			case HallType.WuShi:
                return "ico_logo_ws";

			default:
				return string.Empty;
			}
		}

	}
}
