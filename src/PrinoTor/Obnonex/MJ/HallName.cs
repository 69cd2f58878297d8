/*
 * Turns a HallType into its Chinese display name, returning "Error" for any value outside the four
 * named halls.
 */
namespace PrinoTor.Obnonex.MJ
{
	public class HallName
	{
		public HallName ()
		{
		}

		public static string GetName(HallType t){
			switch (t) {
			case HallType.DiaoYu:
				return "钓鱼馆";

			case HallType.LiaoNing:
				return "辽宁舰馆";

			case HallType.SanTang:
				return "三塘映月馆";

			case HallType.WuShi:
				return "舞狮馆";

			default:
				return "Error";
			}
		}
	}
}
