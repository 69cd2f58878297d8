/*
 * Maps an avatar number to a sprite name of the form "head" plus that number: numbers 1 to 24 map
 * directly, while 0 or anything above 24 falls back to a random avatar.
 */
using System;

namespace PrinoTor.Obnonex.MJ
{
    /// <summary>
    /// 头像工具类
    /// </summary>
    public class Face
    {

        public static string FaceSpriteName(ushort id)
        {
            if (id == 0)
            {
                // Random.Next excludes its upper bound, so the fallback picks from 1 to 23 and
                // never yields head24.
                return "head" + new System.Random().Next(1,24);  
            }
            else
            {
                if (id > 24)
                {
                    return "head" + new System.Random().Next(1, 24);
                }
                else
                {
                    return "head" + id;
                }
            }

        }
        /// <summary>
        /// 获取头像名称
        /// </summary>
        /// <param name="id">头像编号</param>
        /// <returns></returns>
        public static string FaceSpriteName(string id)
        {
            // int.Parse throws on text that is not an integer before any fallback runs, and the
            // returned name reuses the original text rather than nid.
            int nid = int.Parse(id);
            if ("0".Equals(id))
            {
                return "head" + new System.Random().Next(1, 24);
            }
            else
            {
                if (nid > 24)
                {
                    return "head" + new System.Random().Next(1, 24);
                }
                else
                {
                    return "head" + id;
                }
            }
        }

    }
}
