/*
 * Static helpers that convert between strings and byte arrays and format values for display. The
 * conversions use Encoding.Default or UTF-8, and the two GBK-named methods also use UTF-8.
 * Nicknames are shortened, and unsigned amounts are rendered with the units 万 (ten thousand) and 亿
 * (hundred million). The methods share no state, so they can be called in any order.
 */
using System;
using System.Text;
namespace prinotor.lib.utils
{
    /// <summary>
    /// 编码
    /// </summary>
    public class StringHelper
    {
        public const string Encoding_GB18030 = "gb18030";

        [System.Runtime.InteropServices.DllImport("__Internal")]
        private static extern string IconvStringUsePlatform(byte[] source);

        /// <summary>
        /// Iconvs the strint2 GBK byte array use platform.
        /// </summary>
        /// <returns>The strint2 GBK byte array use platform.</returns>
        /// <param name="source">Source.</param>
        [System.Runtime.InteropServices.DllImport("__Internal")]
        private static extern IntPtr IconvStrint2GBKByteArrayUsePlatform(byte[] source);
        /// <summary>
        /// 将指定的字符串转换为byte数组，数组按照Default方式编码
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] Strint2DefaultByteArray(string s)
        {
            // Encoding.Default depends on the runtime and platform, so pair this with
            // ByteArray2DefaultString on the same runtime to get matching bytes.
            return Encoding.Default.GetBytes(s);
        }

        /// <summary>
        /// 将指定的byte数组转换为string，转换方式为byte数组时Default方式编码
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static String ByteArray2DefaultString(byte[] buffer)
        {
            return Encoding.Default.GetString(buffer);
        }

        /// <summary>
        /// 将指定的字符串转换为byte数组，数组按照UTF8方式编码
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] Strint2UTF8ByteArray(string s)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(s);
            return buffer;
        }

        /// <summary>
        /// 将指定的byte数组转换为string，转换方式为byte数组时UTF8方式编码
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static String ByteArray2UTF8String(byte[] buffer)
        {
            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// 将指定的字符串转换为byte数组，数组按照UTF8方式编码
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] Strint2GBKByteArray(string s)
        {
            // Encodes with UTF-8, giving the same bytes as Strint2UTF8ByteArray; for example "中"
            // becomes the three bytes E4 B8 AD.
            byte[] buffer = System.Text.Encoding.GetEncoding("utf-8").GetBytes(s);
            return buffer;
        }

        public static String ByteArray2GBKString(byte[] buffer)
        {
            // Treats the buffer as zero-terminated and counts the bytes before the first 0, so
            // padding in a fixed-size buffer is not decoded into trailing NUL characters. For
            // example {0x41,0x42,0,0x43} gives a length of 2 and decodes to "AB". With no zero
            // byte the whole buffer is used, and a leading zero yields an empty string.
            int totalLength = buffer.Length;
            int validateLength = 0;
            for (int i = 0; i < totalLength; i++)
            {
                if (buffer[i] != 0)
                {
                    validateLength++;
                }
                else
                {
                    break;
                }
            }
            byte[] validateByte = new byte[validateLength];
            // Copies only the counted prefix, because GetString(byte[]) decodes every byte of the
            // array it is given.
            Array.Copy(buffer, validateByte, validateLength);
            return System.Text.Encoding.GetEncoding("utf-8").GetString(validateByte);
        }



        /// <summary>
        /// 格式化昵称    超过6个
        /// </summary>
        /// <param name="nickname"></param>
        /// <returns></returns>
        public static String FormatNickname(String nickname)
        {
            // Only names longer than 6 characters are cut, to the first 5 plus "...": "abcdefg"
            // becomes "abcde...". A 6-character name or null is returned unchanged.
            if (nickname != null && nickname.Length > 6)
            {
                String val = nickname.Substring(0, 5) + "...";
                return val;
            }
            return nickname;
        }

        /// <summary>
        /// 格式化成多少万，多少亿的金额(金额类拿来用)
        /// </summary>
        /// <param name="score"></param>
        /// <returns></returns>
        public static String FormatScore(UInt64 score)
        {

            // The branches are checked from largest to smallest, and fewer decimals are shown as
            // the value grows. For example 12345678901 gives "123.5亿", 1234567890 gives "12.35亿"
            // and 123456789 gives "1.235亿". The N format rounds and inserts the current culture's
            // group separators.
            if (score >= 10000000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:N1}亿", value);
            }
            else if (score >= 1000000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:N2}亿", value);
            }
            else if (score >= 100000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:N3}亿", value);
            }
            else if (score >= 1000000)
            {
                // N0 rounds to whole 万, so 1234567 gives "123万". Likewise 123456 gives "12.3万" and
                // 12340 gives "1.23万".
                double value = score / 10000D;
                return string.Format("{0:N0}万", value);
            }
            else if (score >= 100000)
            {
                double value = score / 10000D;
                return string.Format("{0:N1}万", value);
            }
            else if (score >= 10000)
            {
                double value = score / 10000D;
                return string.Format("{0:N2}万", value);
            }
            else
            {
                // Amounts below 10000 are shown as plain digits with no unit.
                return string.Empty + score;
            }
        }

        /// <summary>
        /// 格式化成多少万，多少亿的金额(金额类拿来用)
        /// </summary>
        /// <param name="score"></param>
        /// <returns></returns>
        public static String FormatIntegerScore(UInt64 score)
        {

            // The tiers mirror FormatScore, but every 亿 branch and every 万 branch formats the same
            // way. With "g" there are no fixed decimals or group separators, so 150000000 gives
            // "1.5亿", 20000 gives "2万" and 123456 gives "12.3456万".
            if (score >= 10000000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:g}亿", value);
            }
            else if (score >= 1000000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:g}亿", value);
            }
            else if (score >= 100000000)
            {
                double value = score / 100000000D;
                return string.Format("{0:g}亿", value);
            }
            else if (score >= 1000000)
            {
                double value = score / 10000D;
                return string.Format("{0:g}万", value);
            }
            else if (score >= 100000)
            {
                double value = score / 10000D;
                return string.Format("{0:g}万", value);
            }
            else if (score >= 10000)
            {
                double value = score / 10000D;
                return string.Format("{0:g}万", value);
            }
            else
            {
                return string.Empty + score;
            }
        }


    }
}
