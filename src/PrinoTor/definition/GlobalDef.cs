/*
 * Packs product, main, sub and build versions into one int, one byte each, highest byte first.
 */
namespace prinotor.definition {
	public class GlobalDef {

		public static int BULID_VER = 0;//版本(10.19=10-19)

		// 版本校验 HorseRace
		public static int PRODUCT_VER = 6; 

		//产生版本函数
		public static int INTERFACE_VERSION(int cbMainVer,int cbSubVer)
		{
			// With PRODUCT_VER 6, main 1, sub 2 and build 0, this gives 0x06010200.
			return (((byte)(PRODUCT_VER)<<24)+((byte)(cbMainVer)<<16)+((byte)(cbSubVer)<<8)+(byte)(BULID_VER));
		}
		public static int PROCESS_VERSION(int cbMainVer,int cbSubVer,int cbBuildVer)
		{
			return (((byte)PRODUCT_VER<<24)+((byte)cbMainVer<<16)+((byte)cbSubVer<<8)+(byte)cbBuildVer);
		}
	};
};
