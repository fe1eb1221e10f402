/*
 * Appends error entries to one HTML file per day under the given folder, creating the folder and a
 * page heading on first use. Both public Writer overloads go through one private method that holds
 * a shared lock while writing.
 */
using System;
using System.IO;
using System.Web;
using System.Net;
using System.Text;
using System.Drawing.Drawing2D;
using System.Web.SessionState;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace Com.EVMEFEN.Common
{
    public class Logger
    {
        public static void Writer(string logPath, string userInfo, string methodName, string errInfo)
        {
            SaveLog(logPath, userInfo, methodName, errInfo, null);
        }

        public static void Writer(string logPath, string userInfo, string methodName, string errInfo, Exception ex)
        {
            SaveLog(logPath, userInfo, methodName, errInfo, ex);
        }

        private static readonly object _lock = new object();

        private static void SaveLog(string logPath, string userInfo, string methodName, string errInfo, Exception ex)
        {
            // One entry at a time, so two threads never open the day's file together.
            lock (_lock)
            {
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                // The name is log_ followed by the local date as yyyyMMdd and then .html, so each
                // calendar day starts a new file.
                string file = logPath + "\\log_" + DateTime.Now.ToString("yyyyMMdd") + ".html";
                // Checked before the writer opens the file, because opening in append mode creates
                // it, and the heading would then never be written.
                bool first = !File.Exists(file);
                using (StreamWriter sw = new StreamWriter(file, true, Encoding.UTF8))
                {
                    if (first)
                    {
                        sw.WriteLine("<H2>错误日志信息</H2>");
                        sw.WriteLine("<hr style=\"color:red;\" /><br />");
                    }
                    // User info, method name and message are HTML-encoded, so any markup in them
                    // shows as text rather than altering the page.
                    sw.WriteLine("[" + WebUtility.HtmlEncode(userInfo) + "]<br/>" + WebUtility.HtmlEncode(methodName) + "--[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] ： <br /><span style=\"blue;\">" + WebUtility.HtmlEncode(errInfo) + "</span><br />");
                    if (ex != null)
                    {
                        // The stack trace is written as-is, without encoding or a line-break tag;
                        // a null trace writes an empty line.
                        sw.WriteLine(ex.StackTrace);
                    }
                    sw.WriteLine("<hr style=\"color:red;\" /><br />");
                }
            }
        }
    }
}
