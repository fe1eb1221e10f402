/*
 * Reads and writes key/value settings in two file formats. The first is XML files that hold add
 * elements with key and value attributes under a named section, which is appSettings unless
 * another is given. The second is INI files, handled through the Win32 private-profile functions.
 * Each XML call loads the whole file again, and each XML write saves the whole document back, so
 * nothing is cached between calls. The INI methods act only when the file already exists.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    /// 配置文件管理
    /// </summary>
    public static class ConfigManager
    {
        #region INI 配置文件操作方法,kernel32.dll

        /// <summary>
        /// Copies the value of key in section into retVal, at most size characters including the
        /// terminating null, and falls back to defVal when the section or key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key, string defVal,
            StringBuilder retVal,
            int size,
            string filePath);

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        #endregion INI 配置文件操作方法,kernel32.dll

        /// <summary>
        /// 获取配置信息值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetConfigValue(string key, string fileName)
        {
            try
            {
                return GetConfigValue(key, fileName, "appSettings");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取指定项目配置信息值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetConfigValue(string key, string fileName, string parentNode)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities that the
                // file refers to.
                doc.XmlResolver = null;
                doc.Load(fileName);
                // The "//" path matches the first element with this name anywhere in the document;
                // if there is none, node is null and the next line throws NullReferenceException,
                // which the catch rethrows.
                XmlNode node = doc.SelectSingleNode("//" + parentNode);
                // Matches the first add element below the section whose key attribute equals key
                // exactly, case included; for example key Timeout finds an add element with value
                // 30 and the method returns "30".
                XmlElement element = (XmlElement)node.SelectSingleNode(".//add[@key='" + key + "']");
                if (element != null)
                    return element.GetAttribute("value");
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 写入配置信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="fileName"></param>
        public static void SetConfigValue(string key, string val, string fileName)
        {
            try
            {
                SetConfigValue(key, val, fileName, "appSettings");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 写入指定项目配置信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="fileName"></param>
        public static void SetConfigValue(string key, string val, string fileName, string parentNode)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNode node = doc.SelectSingleNode("//" + parentNode);
                XmlElement element = (XmlElement)node.SelectSingleNode(".//add[@key='" + key + "']");
                // An existing entry is changed in place; otherwise a new add element carrying key
                // and val is appended as the last child of the section.
                if (element != null)
                    element.SetAttribute("value", val);
                else
                {
                    XmlElement ele = doc.CreateElement("add");
                    ele.SetAttribute("key", key);
                    ele.SetAttribute("value", val);
                    node.AppendChild(ele);
                }
                // Writes the whole document back over the file it came from; a missing section has
                // already thrown on the lookup above, so the file is left unchanged.
                doc.Save(fileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 写INI配置文件
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">Key</param>
        /// <param name="iValue">Value值</param>
        /// <param name="fileFullName">INI文件路径</param>
        public static void IniWriteValue(string section, string key, string iValue, string fileFullName)
        {
            // A missing file is not created and nothing is written; the function's result is
            // ignored, so a failed write is not reported.
            if (File.Exists(fileFullName))
            {
                WritePrivateProfileString(section, key, iValue, fileFullName);
            }
        }

        /// <summary>
        /// 读取INI配置文件
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">Key</param>
        /// <param name="fileFullName">配置文件路径</param>
        /// <returns></returns>
        public static string IniReadValue(string section, string key, string fileFullName)
        {
            if (File.Exists(fileFullName))
            {
                // The buffer holds 255 characters including the terminator, so longer values come
                // back cut to 254; a missing key yields the empty default.
                StringBuilder temp = new StringBuilder(255);
                GetPrivateProfileString(section, key, "", temp, 255, fileFullName);
                return temp.ToString();
            }
            else
                return "";
        }
    }
}
