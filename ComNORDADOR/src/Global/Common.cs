/*
 * Supplies process-wide settings and helpers for a WinForms client: cached values read from the
 * app config, an INI file or the startup folder, plus logging, message boxes and an HTTP file
 * download. Each property fills its private backing field on first read and returns that field
 * afterwards. An empty string marks a value as not loaded, so an empty result is looked up again
 * on the next read. SysStartPath is the base for the version file, the log folder and
 * SysConfig.ini. ShowMsg(Exception) and InitSysConfigIni report failures through SaveLogger, which
 * writes under SysLogPath, so the first log write may create the log folders.
 */
using System;
using System.Configuration;
using System.Management;
using Com.EVMEFEN.Common;

namespace Com.NORDADOR.Global
{
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Security.Cryptography;

    public static class Common
    {
        private static string _sysVersion = string.Empty;
        /// <summary>
        /// 系统当前版本
        /// </summary>
        public static string SysVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_sysVersion))
                {
                    // Reads key VERSION in section UPGRADE of Version.ini beside the executable.
                    // When that comes back empty, the fixed fallback is cached instead, so the
                    // file is not read again.
                    _sysVersion = Com.EVMEFEN.Common.ConfigManager.IniReadValue("UPGRADE", "VERSION", Common.SysStartPath + "Version.ini");
                    if (string.IsNullOrEmpty(_sysVersion))
                        _sysVersion = "V2012";
                }
                return _sysVersion;
            }
        }

        /// <summary>
        /// Fixed colour (R 255, G 224, B 192) with no setter, so every caller gets the same value.
        /// </summary>
        private static System.Drawing.Color _sysControlFocusBgColor = System.Drawing.Color.FromArgb(255, 224, 192);
        /// <summary>
        /// 控件得到焦点时背景颜色
        /// </summary>
        public static System.Drawing.Color SysControlFocusBgColor
        {
            get { return _sysControlFocusBgColor; }
        }

        private static string _sysCacheSecretKey = "";
        /// <summary>
        /// 缓存配置文件夹的加密密匙
        /// </summary>
        public static string SysCacheSecretKey
        {
            get
            {
                if (string.IsNullOrEmpty(_sysCacheSecretKey))
                {
                    // The appSettings entry is passed through DataDecrypt once. The decrypted text
                    // is cached, so later reads skip both the config lookup and the decryption.
                    _sysCacheSecretKey = Com.EVMEFEN.Common.Security.DataDecrypt(ConfigurationManager.AppSettings["cacheSecretKey"]);
                }
                return _sysCacheSecretKey;
            }
        }

        private static string _sysSaveLogonSecretKey = "";
        /// <summary>
        /// 保存登录帐号密码的加密密匙
        /// </summary>
        public static string SysSaveLogonSecretKey
        {
            get
            {
                if (string.IsNullOrEmpty(_sysSaveLogonSecretKey))
                {
                    // Same load-once pattern as the cache key, reading the logonSecretKey entry.
                    _sysSaveLogonSecretKey = Com.EVMEFEN.Common.Security.DataDecrypt(ConfigurationManager.AppSettings["logonSecretKey"]);
                }
                return _sysSaveLogonSecretKey;
            }
        }
        private static string _sysSmsSecretKey = "";
        /// <summary>
        /// 短信系统配置文件夹的加密密匙
        /// </summary>
        public static string SysSmsSecretKey
        {
            get
            {
                if (string.IsNullOrEmpty(_sysSmsSecretKey))
                {
                    // Decrypted with DataDecrypt's default key. The result then serves as the key
                    // for comUser and comPwd below, so those two depend on this value loading
                    // first.
                    _sysSmsSecretKey = Com.EVMEFEN.Common.Security.DataDecrypt(ConfigurationManager.AppSettings["smsSecretKey"]);
                }
                return _sysSmsSecretKey;
            }
        }

        private static string _sysSmsComUser = "";
        /// <summary>
        /// 短信系统接口帐号
        /// </summary>
        public static string SysSmsComUser
        {
            get
            {
                if (string.IsNullOrEmpty(_sysSmsComUser))
                {
                    // Uses SysSmsSecretKey rather than the default key, so reading this property
                    // also loads and caches the SMS key.
                    _sysSmsComUser = Com.EVMEFEN.Common.Security.DataDecrypt(ConfigurationManager.AppSettings["comUser"], SysSmsSecretKey);
                }
                return _sysSmsComUser;
            }
        }

        private static string _sysSmsComPwd = "";
        /// <summary>
        /// 短信系统接口密码
        /// </summary>
        public static string SysSmsComPwd
        {
            get
            {
                if (string.IsNullOrEmpty(_sysSmsComPwd))
                {
                    // Same two-step decryption as the account name, reading the comPwd entry.
                    _sysSmsComPwd = Com.EVMEFEN.Common.Security.DataDecrypt(ConfigurationManager.AppSettings["comPwd"], SysSmsSecretKey);
                }
                return _sysSmsComPwd;
            }
        }

        private static string _sysStartPath = string.Empty;
        /// <summary>
        /// 系统启动目录
        /// </summary>
        public static string SysStartPath
        {
            get
            {
                if (string.IsNullOrEmpty(_sysStartPath))
                {
                    // Always ends with a backslash, so callers append a file or folder name
                    // directly, e.g. SysStartPath + "Version.ini".
                    _sysStartPath = Application.StartupPath + "\\";
                }
                return _sysStartPath;
            }
        }

        private static string _sysLogPath = string.Empty;
        /// <summary>
        /// 系统日志保存目录
        /// </summary>
        public static string SysLogPath
        {
            get
            {
                if (string.IsNullOrEmpty(_sysLogPath))
                {
                    // A configured logPath is treated as relative to the startup folder.
                    _sysLogPath = ConfigurationManager.AppSettings["logPath"];
                    if (string.IsNullOrEmpty(_sysLogPath))
                    {
                        // Without a configured path, the fallback is a "log" folder under the
                        // startup folder, created if missing; this value has no trailing
                        // backslash.
                        _sysLogPath = SysStartPath + "log";
                        if (!System.IO.Directory.Exists(_sysLogPath))
                        {
                            System.IO.Directory.CreateDirectory(_sysLogPath);
                        }
                    }
                    else
                    {
                        // Walks the configured path one segment at a time and creates each missing
                        // level. For example, "logs\app" creates <start>\logs\ and then
                        // <start>\logs\app\.
                        string[] folders = _sysLogPath.Split('\\');
                        string temPath = SysStartPath;
                        for (int i = 0; i < folders.Length; i++)
                        {
                            temPath = temPath + folders[i] + "\\";
                            if (!System.IO.Directory.Exists(temPath))
                            {
                                System.IO.Directory.CreateDirectory(temPath);
                            }
                        }
                        // The cached value is the startup folder followed by the configured text
                        // exactly as written.
                        _sysLogPath = SysStartPath + _sysLogPath;
                    }
                }
                return _sysLogPath;
            }
        }

        private static string _sysConfigFileFullName = string.Empty;
        /// <summary>
        /// 系统配置文件(包括绝对路径)
        /// </summary>
        public static string SysConfigFileFullName
        {
            get
            {
                if (string.IsNullOrEmpty(_sysConfigFileFullName))
                {
                    // Built once; the INI file sits beside the executable.
                    _sysConfigFileFullName = Common.SysStartPath + "SysConfig.ini";
                }
                return _sysConfigFileFullName;
            }
        }

        /// <summary>
        /// 初始化系统配置文件
        /// </summary>
        public static void InitSysConfigIni()
        {
            try
            {
                // The file is written only when it is absent, so an existing file with saved
                // values is never replaced.
                if (!File.Exists(SysConfigFileFullName))           //如果文件不存在执行新建方法
                {
                    // The false argument creates or overwrites rather than appends.
                    // Encoding.Default is the system's default code page.
                    StreamWriter sw = new StreamWriter(Common.SysConfigFileFullName, false, Encoding.Default);
                    sw.WriteLine(@"[USERINFO]");
                    sw.WriteLine(@"# #############登录的工号###############");
                    sw.WriteLine(@"# REMARK: 登录的工号");
                    // Section USERINFO starts with USER and PWD empty; lines starting with # carry
                    // the remarks.
                    sw.WriteLine(@"USER=");
                    sw.WriteLine(@"");
                    sw.WriteLine(@"# #############登录的密码###############");
                    sw.WriteLine(@"# REMARK: 登录的密码");
                    sw.WriteLine(@"PWD=");
                    sw.WriteLine(@"");
                    sw.WriteLine(@"");
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure to write the file is logged rather than thrown, so start-up continues
                // without it.
                Common.SaveLogger(ex, "Com.EVMEFEN.Global.Common.InitSysConfigIni");
            }
        }

        /// <summary>
        /// 将异常写到日志文件中
        /// </summary>
        /// <param name="ex">输出的异常</param>
        public static void SaveLogger(Exception ex)
        {
            // Delegates with an empty method name when the caller gives none.
            SaveLogger(ex, "");
        }

        /// <summary>
        /// 将异常写到日志文件中
        /// </summary>
        /// <param name="ex">输出的异常</param>
        /// <param name="methodName">方法名</param>
        public static void SaveLogger(Exception ex, string methodName)
        {
            // The message is passed separately from the exception itself. The first read of
            // SysLogPath here may create the log directories.
            Logger.Writer(SysLogPath, "", methodName, ex.Message, ex);
        }

        /// <summary>
        /// 系统提示信息显示
        /// </summary>
        /// <param name="info">提示信息</param>
        /// <returns>返回提示结果？确定，取消，中断，重试，忽略，是，否</returns>
        public static DialogResult ShowMsg(string info)
        {
            return ShowMsg(info, EMsgType.Info);
        }

        /// <summary>
        /// 系统提示信息显示并保存日志
        /// </summary>
        /// <param name="ex">异常</param>
        /// <returns>返回提示结果？确定，取消，中断，重试，忽略，是，否</returns>
        public static DialogResult ShowMsg(Exception ex)
        {
            // Logs first, then shows the exception message in an error box.
            SaveLogger(ex);
            return ShowMsg(ex.Message, EMsgType.Error);
        }

        /// <summary>
        /// 系统提示信息显示
        /// </summary>
        /// <param name="info">提示信息</param>
        /// <param name="msgType">提示样式</param>
        /// <returns>返回提示结果？确定，取消，中断，重试，忽略，是，否</returns>
        public static DialogResult ShowMsg(string info, EMsgType msgType)
        {
            // Maps each message type to its buttons and icon under the same caption. Question
            // returns OK or Cancel, QuestionYesNo returns Yes or No, and QuestionYesNoCancel can
            // also return Cancel. Any other value falls back to the Info style.
            switch (msgType)
            {
                case EMsgType.Info:
                    return System.Windows.Forms.MessageBox.Show(info, "提示", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                case EMsgType.Warn:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                case EMsgType.Question:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                case EMsgType.QuestionYesNo:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                case EMsgType.QuestionYesNoCancel:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                case EMsgType.Error:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                default:
                    return System.Windows.Forms.MessageBox.Show(info, "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 下载文件到本地
        /// </summary>
        /// <param name="url">http://203.0.113.1:8080/upgrade/v2012/xxx.txt</param>
        /// <param name="filename">d:\upgrade\xxx.txt</param>
        public static bool DownloadFile(string url, string filename)
        {
            // Declared outside try so that finally can close whatever was opened before a failure.
            HttpWebResponse WebResponseObject = null;
            Stream responseStreamObject = null, stream = null;
            try
            {
                HttpWebRequest WebRequestObject = (HttpWebRequest)WebRequest.Create(url);
                WebResponseObject = (HttpWebResponse)WebRequestObject.GetResponse();
                long totalBytes = WebResponseObject.ContentLength;
                // Size in megabytes to at most two decimals; e.g. 3,670,016 bytes gives "3.5".
                string sumLength = (totalBytes / 1024.00 / 1024.00).ToString("0.##");
                responseStreamObject = WebResponseObject.GetResponseStream();
                // FileMode.Create replaces any existing file at the target path.
                stream = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                // Copies in 1 KB chunks until Read returns 0, which marks the end of the response
                // stream.
                byte[] by = new byte[1024];
                int osize = responseStreamObject.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // The download runs on the calling thread; DoEvents pumps the UI message loop
                    // between chunks so the window keeps repainting.
                    System.Windows.Forms.Application.DoEvents();
                    stream.Write(by, 0, osize);
                    osize = responseStreamObject.Read(by, 0, by.Length);
                }
                stream.Close();
                responseStreamObject.Close();
                System.Windows.Forms.Application.DoEvents();
                // Success is the only path that returns a value. Every failure leaves as an
                // exception, so false is never returned.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closed on failure too, so the file is not left locked nor the connection held.
                if (stream != null) stream.Close();
                if (responseStreamObject != null) responseStreamObject.Close();
                // The response itself is closed only here, on both the success and the failure
                // path.
                if (WebResponseObject != null) WebResponseObject.Close();
            }
        }
    }
}
