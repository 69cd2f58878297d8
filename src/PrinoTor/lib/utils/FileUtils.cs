/*
 * Static helpers that append a line to a text file, read a whole file back into one string, and
 * delete a file, each joining the directory and file name with "//".
 */
using System;
using System.IO;
using System.Text;

namespace prinotor.lib.utils {
    public class FileUtils {

        /// <summary>
        /// 创建文件
        /// </summary>
        public static void CreateFile(string path, string name, string info) {
            //文件流信息
            StreamWriter sw;
            FileInfo t = new FileInfo(path + "//" + name);
            // A missing file is created and an existing one is appended to, so repeated calls add
            // one line each.
            if (!t.Exists) {
                //如果此文件不存在则创建
                sw = t.CreateText();
            } else {
                //如果存在则打开
                sw = t.AppendText();
            }
            //以行的形式写入信息
            sw.WriteLine(info);
            //关闭流
            sw.Close();
            //销毁流
            sw.Dispose();
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        public static string LoadFile(string path, string name) {
            //使用流的形式读取
            StreamReader sr = null;
            try {
                sr = File.OpenText(path + "//" + name);
            } catch (Exception e) {
                UnityEngine.Debug.LogException(e);
                return null;
            }
            StringBuilder sb = new StringBuilder();
            string line;
            while ((line = sr.ReadLine()) != null) {
                // Line breaks are dropped, so a file holding "a" and "b" on two lines returns
                // "ab"; open failures are logged and yield null.
                sb.Append(line);
            }
            //关闭流
            sr.Close();
            sr.Dispose();
            return sb.ToString();
        }

        /// <summary>
        /// 删除一个文件
        /// </summary>
        public static void DeleteFile(string path, string name) {
            File.Delete(path + "//" + name);
        }
    }
}
