// Stand-in for the SMS provider's client (Com.NORDADOR.ModalOrm.Message), which is not available
// here. It checks the request like the provider would and "sends" by appending each message to an
// outbox file: app setting "smsOutboxFile" (relative paths are taken from the application folder),
// default "outbox.txt" in the application folder. UTF-8, one line per number:
// mobile<TAB>content<TAB>ext<TAB>time, time = the fixed (scheduled) time if given, else the time of
// submission; tabs, line breaks and backslashes in fields are written as \t \r \n \\.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Com.NORDADOR.ModalOrm
{
    public class Message
    {
        static readonly object Sync = new object();

        /// <summary>Returns "OK" when the messages were accepted, otherwise an error text.</summary>
        public string SendMessage(string user, string pwd, string mobiles, string content, string ext, string fixedTime, string seventh)
        {
            string[] numbers = (mobiles ?? "").Split(',');
            string bad = numbers.FirstOrDefault(m => !Regex.IsMatch(m, @"^1\d{10}$"));
            if (bad != null) return "ERROR: invalid mobile number '" + bad + "'";
            if (string.IsNullOrEmpty(content)) return "ERROR: empty content";
            DateTime when;
            if (!string.IsNullOrEmpty(fixedTime) && !DateTime.TryParse(fixedTime, out when))
                return "ERROR: invalid fixed time '" + fixedTime + "'";
            string time = string.IsNullOrEmpty(fixedTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : fixedTime;
            var sb = new StringBuilder();
            foreach (string m in numbers)
                sb.Append(m).Append('\t').Append(Esc(content)).Append('\t').Append(Esc(ext)).Append('\t').Append(Esc(time)).Append('\n');
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["smsOutboxFile"] ?? "outbox.txt");
            lock (Sync)
            {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.AppendAllText(path, sb.ToString(), new UTF8Encoding(false));
            }
            return "OK";
        }

        static string Esc(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
