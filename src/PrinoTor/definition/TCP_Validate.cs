/*
 * Holds a fixed 64-byte validation key in a packed, sequential struct and writes all 64 bytes to a
 * ByteBuffer.
 */
using System;
using System.Runtime.InteropServices;

namespace prinotor.definition {
	/// <summary>
	/// 线上逻辑包
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	public struct TCP_Validate
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] szValidateKey;    //验证数据：如果是小游戏，就是session，如果是大游戏，就是32位md5.

		public TCP_Validate(byte[] validateKey){
			szValidateKey = new byte [64];
			// A shorter key is padded with zeros to 64 bytes; a key longer than 64 bytes makes
			// Array.Copy throw.
			Array.Copy(validateKey, szValidateKey, validateKey.Length);
		}
		
		public void	serialize( System.ByteBuffer.ByteBuffer buffer )
		{
			buffer.PushByteArray(szValidateKey);
		}
	};
}
