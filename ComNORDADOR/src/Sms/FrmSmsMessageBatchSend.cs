/*
 * Lets a user build a list of mobile numbers and send one SMS text to all of them, or to a single
 * test number. Numbers come from the constructor, the customer picker or a text or Excel file;
 * each import keeps only distinct numbers that pass IsMobile, then either replaces or extends the
 * number box after asking. The send buttons check the numbers and the text length, then pass the
 * work to SendSms. SendSms appends the signature and calls the SMS service. If the service answers
 * "OK", it lowers the cached quota and writes one log row per number in a single transaction.
 * Shared state: _smsNameLen is set at load and used by every length check, and _tblFileInfo plus
 * lblFileInfo.Tag are filled by an import and read by the file viewer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;

using Com.NORDADOR.FormBase;
using Com.NORDADOR.Other;
using Com.NORDADOR.Global;

using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace Com.NORDADOR.Sms
{
    /// <summary>
    /// 发送短信
    /// </summary>
    public class FrmSmsMessageBatchSend : FrmBase
    {
        /// <summary>
        /// 发送的目标手机号码
        /// </summary>
        public string SendMobiles
        {
            get { return _sendMobiles; }
            set { _sendMobiles = value; }
        }

        /// <summary>
        /// Defaults to empty, so with the parameterless constructor the load handler writes an
        /// empty string into the number box.
        /// </summary>
        private string _sendMobiles = "";

        /// <summary>
        /// 短信签名文本长度
        /// </summary>
        private int _smsNameLen = 0;

        /// <summary>
        /// 文件导入的Excel文件或者文本文件数据表
        /// </summary>
        private DataTable _tblFileInfo = null;

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Winform Control

        /// <summary>
        /// memMobiles holds the comma-separated recipients, memSmsContent the body without
        /// signature, txtSmsName the read-only signature, and lblFileInfo shows the imported file
        /// name while carrying its full path in Tag.
        /// </summary>
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private MemoEdit memMobiles;
        private MemoEdit memSmsContent;
        private LabelControl lblWordNum;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private TextEdit txtTestMobile;
        private SimpleButton btnTestSend;
        private LabelControl labelControl6;
        private SimpleButton btnSend;
        private SimpleButton btnClose;
        private LabelControl labelControl7;
        private TextEdit txtSmsName;
        private LabelControl labelControl8;
        private LabelControl lblCusImport;
        private LabelControl labelControl9;
        private SimpleButton btnLookSmsBill;
        private LabelControl lblFileImport;
        private LabelControl labelControl11;
        private LabelControl lblFileInfo;
        /// <summary>
        /// Its filter offers .xls, .txt and all files; the chosen path's extension decides which
        /// reader lblFileImport_Click calls.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofdOpenFile;

        #endregion

        /// <summary>
        /// Leaves SendMobiles empty, so the number box starts blank.
        /// </summary>
        public FrmSmsMessageBatchSend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pre-fills the recipient list as given, without validation; the numbers are only checked
        /// when the user presses Send.
        /// </summary>
        public FrmSmsMessageBatchSend(string sendMobiles)
        {
            InitializeComponent();

            // The numbers are shown only when the form loads.
            SendMobiles = sendMobiles;
        }

        #region Events

        /// <summary>
        /// Fills the number box, the signature from the cached user and the counter, then wires the
        /// three clickable labels.
        /// </summary>
        private void FrmSmsMessageBatchSend_Load(object sender, EventArgs e)
        {
            memMobiles.Text = SendMobiles;
            // The signature box is read-only in the designer, so its length cannot change after
            // this point.
            txtSmsName.Text = Global.Cache.User.SmsName;
            // The signature length is read once at load, so later counts use this value.
            _smsNameLen = txtSmsName.Text.Length;
            // Called here so the counter includes the signature before any content is typed,
            // replacing the designer's initial text.
            CalculateSmsLen();

            // These handlers are attached here, not in InitializeComponent.
            lblCusImport.Click += new EventHandler(lblCusImport_Click);
            lblFileImport.Click += new EventHandler(lblFileImport_Click);
            lblFileInfo.Click += new EventHandler(lblFileInfo_Click);
        }

        /// <summary>
        /// 从客户信息中导入手机号码
        /// </summary>
        private void lblCusImport_Click(object sender, EventArgs e)
        {
            // Shown modally, so DrSelectRows is read only after the picker closes; a null or empty
            // selection leaves the box unchanged.
            FrmSelectCustomer dlg = new FrmSelectCustomer();
            dlg.ShowDialog(this);
            if (dlg.DrSelectRows == null || dlg.DrSelectRows.Length == 0) return;

            StringBuilder sb = new StringBuilder();
            // mobiles tracks numbers already added in this import, so each number enters sb once
            // even if several rows share it.
            List<string> mobiles = new List<string>();

            string mobile = "";//手机号

            foreach (DataRow dr in dlg.DrSelectRows)
            {
                // DBNull becomes an empty string so Convert never receives a database null.
                mobile = dr["Mobile"] == DBNull.Value ? "" : Convert.ToString(dr["Mobile"]);
                // A Mobile that is invalid or already listed is left out; the Phone is still checked.
                if (Com.EVMEFEN.Common.Validate.IsMobile(mobile) && !mobiles.Contains(mobile))
                {
                    sb.Append(mobile).Append(",");
                    mobiles.Add(mobile);
                }

                // Phone passes the same test as Mobile, so one row can add up to two numbers; a
                // row whose Mobile and Phone are both A adds A once.
                mobile = dr["Phone"] == DBNull.Value ? "" : Convert.ToString(dr["Phone"]);
                if (!Com.EVMEFEN.Common.Validate.IsMobile(mobile) || mobiles.Contains(mobile)) continue;//也添加Phone
                sb.Append(mobile).Append(",");
                mobiles.Add(mobile);
            }

            // If no selected row gave a valid number, nothing changes and no question is asked.
            if (sb.Length > 0)
            {
                // Drops the trailing comma left by the loop.
                sb.Remove(sb.Length - 1, 1);

                // Trimmed, so a box holding only whitespace counts as empty and is replaced
                // without asking.
                mobile = memMobiles.Text.Trim();
                if (!string.IsNullOrEmpty(mobile))//如果手机文本框不为空，询问是否清除原有数据
                {
                    //如果确定清除，文本框置空，否则在原有基础上面添加
                    if (Global.Common.ShowMsg("是否清除以上手机号码文本框中原有的手机号码？", EMsgType.QuestionYesNo) 
                        == DialogResult.Yes)
                    {
                        mobile = "";
                    }
                    else
                    {
                        // Appended numbers are not checked against the ones already in the box.
                        // btnSend_Click removes repeats later.
                        mobile += ",";
                    }
                }

                // With A in the box and B and C imported, choosing No gives "A,B,C" and choosing
                // Yes gives "B,C".
                memMobiles.Text = mobile + sb.ToString();
            }
        }

        /// <summary>
        /// 从文件导入手机号码
        /// </summary>
        private void lblFileImport_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the previous file label and table.
            if (ofdOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                // The wait dialog is closed in finally, so it goes away whether reading succeeds
                // or throws.
                DevExpress.Utils.WaitDialogForm dlg = new DevExpress.Utils.WaitDialogForm("正在从文件中导入手机号码，请稍候……", null);
                try
                {
                    string fileName = ofdOpenFile.FileName;
                    // Tag is set before reading, which is why the catch block clears it again on
                    // failure.
                    lblFileInfo.Tag = fileName;
                    // Shows only the file's name. The full path stays in Tag for the viewer.
                    lblFileInfo.Text = Path.GetFileName(fileName);

                    string mobiles = "";
                    // The extension test ignores case. Any file not ending in .txt, including one
                    // picked through the all-files filter, goes to the Excel reader.
                    if (fileName.ToLower().EndsWith(".txt"))//文本文件
                    {
                        // Both readers return a comma-joined list of distinct valid numbers, or an
                        // empty string, and both replace _tblFileInfo.
                        mobiles = ReadTxtFile(fileName);
                    }
                    else
                    {
                        mobiles = ReadExcelFile(fileName);
                    }
                    

                    // An empty result leaves the box untouched, but the label and table still
                    // point at this file, so the viewer can show why nothing was found.
                    if (!string.IsNullOrEmpty(mobiles))
                    {
                        string mobile = memMobiles.Text.Trim();
                        if (!string.IsNullOrEmpty(mobile))//如果手机文本框不为空，询问是否清除原有数据
                        {
                            //如果确定清除，文本框置空，否则在原有基础上面添加
                            if (Global.Common.ShowMsg("是否清除以上手机号码文本框中原有的手机号码？", EMsgType.QuestionYesNo)
                                == DialogResult.Yes)
                            {
                                mobile = "";
                            }
                            else
                            {
                                mobile += ",";
                            }
                        }

                        // Same replace-or-append rule as the customer import.
                        memMobiles.Text = mobile + mobiles;
                    }
                }
                catch (Exception exc)
                {
                    // Clearing Tag makes lblFileInfo_Click ignore the failed file.
                    Common.ShowMsg(exc);
                    lblFileInfo.Tag = null;
                    lblFileInfo.Text = "";
                }
                finally
                {
                    dlg.Close();
                    dlg.Dispose();
                }
            }
        }

        /// <summary>
        /// 读取Excel文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string ReadExcelFile(string fileName)
        {
            // The loaded table is kept in _tblFileInfo for the viewer, even when no cell holds a
            // valid number.
            ImpExcel excel = new ImpExcel();
            _tblFileInfo = excel.ExcelToDataTable(fileName);
        
            StringBuilder sb = new StringBuilder();
            List<string> mobiles = new List<string>();

            string rawData = "";//原始内容
            string[] arrData;//原始单元分隔内容
            // Every column of every row is scanned, so numbers are found in any column; output
            // order is row order, then column order.
            int rows = _tblFileInfo.Rows.Count;//行数
            int cols = _tblFileInfo.Columns.Count;//列数
            for (int i = 0; i < rows; i++)
            {
                for (int n = 0; n < cols; n++)
                {
                    // Null cells become empty strings and are skipped by the next check.
                    rawData = _tblFileInfo.Rows[i][n] == DBNull.Value ? "" : Convert.ToString(_tblFileInfo.Rows[i][n]).Trim();
                    // A cell is skipped when its whole value is already a listed number, before
                    // any splitting.
                    if (string.IsNullOrEmpty(rawData) || mobiles.Contains(rawData)) continue;

                    // Full-width comma, full-width semicolon, full-width period and pipe all act
                    // as separators. For example, "A|B；C" yields A, B and C.
                    rawData = rawData.Replace("，", ",").Replace("；", ",").Replace("。", ",").Replace("|", ",");
                    // Empty pieces from adjacent separators go through the same IsMobile and
                    // duplicate checks as the other pieces.
                    arrData = rawData.Split(new char[] { ',' });
                    foreach (var item in arrData)
                    {
                        var m = item.Trim();//手机号
                        if (!Com.EVMEFEN.Common.Validate.IsMobile(m) || mobiles.Contains(m)) continue;
                        sb.Append(m).Append(",");
                        mobiles.Add(m);
                    }
                }
            }

            // Removes the trailing comma; with nothing found the empty string tells the caller
            // nothing was imported.
            if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }

        /// <summary>
        /// 读取文本文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string ReadTxtFile(string fileName)
        {
            // The table keeps every trimmed line as read, including empty and repeated ones, for
            // FrmImpFileInfo to show.
            _tblFileInfo = new DataTable("tblName");
            // A single string column holds one trimmed line per row.
            _tblFileInfo.Columns.Add("文件内容", typeof(string));

            // Opened with the default StreamReader settings, which read UTF-8 unless a byte order
            // mark says otherwise.
            StreamReader sr = new StreamReader(fileName);

            StringBuilder sb = new StringBuilder();
            List<string> mobiles = new List<string>();

            string rawData = "";//原始内容
            string[] arrData;//原始单元分隔内容
            // The do-while reads at least once. An empty file still yields one empty row, because
            // a null ReadLine becomes "".
            do
            {
                rawData = (sr.ReadLine() ?? "").Trim();
                // Each line is stored before the empty and duplicate checks, so the viewer shows
                // the file line for line.
                _tblFileInfo.LoadDataRow(new object[] { rawData }, true);//保存所读数据到DataTable

                // continue in a do-while jumps to the EndOfStream test, so a skipped line does not
                // stop reading.
                if (string.IsNullOrEmpty(rawData) || mobiles.Contains(rawData)) continue;
                
                rawData = rawData.Replace("，", ",").Replace("；", ",").Replace("。", ",").Replace("|", ",");
                // Same separator handling as the Excel reader, so both file types accept the same
                // line formats.
                arrData = rawData.Split(new char[] { ',' });
                foreach (var item in arrData)
                {
                    var m = item.Trim();//手机号
                    if (!Com.EVMEFEN.Common.Validate.IsMobile(m) || mobiles.Contains(m)) continue;
                    sb.Append(m).Append(",");
                    mobiles.Add(m);
                }
            }
            while (!sr.EndOfStream);
            sr.Close();

            // Trailing comma removed as in the other import paths.
            if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
            // Marks the loaded rows as unchanged before the viewer receives the table.
            _tblFileInfo.AcceptChanges();

            return sb.ToString();
        }

        /// <summary>
        /// 点击文件导入信息，弹出查看以导入文件界面
        /// </summary>
        private void lblFileInfo_Click(object sender, EventArgs e)
        {
            // Tag is set before reading and _tblFileInfo is set by the reader, so both are needed
            // before the viewer can open.
            if (lblFileInfo.Tag == null || _tblFileInfo == null) return;

            // A new viewer is created on each click, so several can be open at once.
            var dlg = new FrmImpFileInfo(lblFileInfo.Tag.ToString(), _tblFileInfo);
            // Opened modeless, so it can stay open beside this form.
            dlg.Show(this);
        }

        /// <summary>
        /// 计算短信字数
        /// </summary>
        private void CalculateSmsLen()
        {
            // Counts include the signature. For example, 60 characters of content with an
            // 8-character signature shows 68 used and 232 remaining.
            int smsContentLen = memSmsContent.Text.Length + _smsNameLen;
            // The remaining count goes negative once content plus signature exceed 300, a state
            // both send buttons then reject.
            lblWordNum.Text = string.Format("输入 {0} 个字，剩余 {1} 个字。", smsContentLen, 300 - smsContentLen);
        }

        /// <summary>
        /// 短信内容编辑事件
        /// </summary>
        private void memSmsContent_EditValueChanged(object sender, EventArgs e)
        {
            // Raised on every edit, so the counter follows typing and pasting alike.
            CalculateSmsLen();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 测试发送
        /// </summary>
        private void btnTestSend_Click(object sender, EventArgs e)
        {
            // The test number is passed through GetSqlParamVal before it is checked, so the checks
            // see the rewritten value.
            string mobile = GetSqlParamVal(txtTestMobile.Text);
            // The empty check runs first so the user sees a clearer message than a format error.
            if (string.IsNullOrEmpty(mobile))
            {
                Common.ShowMsg("测试手机号码不允许为空，请输入");
                txtTestMobile.Focus();
                return;
            }

            if (!Com.EVMEFEN.Common.Validate.IsMobile(mobile))
            {
                Common.ShowMsg("测试手机号码格式不正确，请重新输入");
                txtTestMobile.Focus();
                return;
            }

            // Content is rewritten by GetSqlParamVal before its length is measured, so the checks
            // below use the rewritten length.
            var smsContent = GetSqlParamVal(memSmsContent.Text);
            if (string.IsNullOrEmpty(smsContent))
            {
                Common.ShowMsg("短信内容不允许为空，请输入");
                memSmsContent.Focus();
                return;
            }

            // The 300 cap covers content plus signature. The box allows 300 characters of content
            // alone, so a full box still fails here once a signature exists.
            if (smsContent.Length + _smsNameLen > 300)
            {
                Common.ShowMsg("短信内容太长，长度不允许超过300个字符，请重新输入");
                memSmsContent.Focus();
                return;
            }

            try
            {
                // Declining here returns before SendSms, so neither the quota nor the log changes.
                if (Common.ShowMsg("是否继续测试发送短信？", EMsgType.QuestionYesNo) == DialogResult.No)
                {
                    return;
                }
                // Over 70 characters with the signature, the user must confirm a multi-part send.
                // Declining cancels without sending.
                if (smsContent.Length + _smsNameLen > Cache.FIRST_SMS_CONTENT_LEN)//短信长度超过70个字符，自动为多条短信
                {
                    if (Common.ShowMsg("短信内容长度超过70个字符，系统将会自动截断为多条短信发送，每条长度为65个字符，是否继续发送？",
                        EMsgType.QuestionYesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The test send stores a remark on its log row. The plain overload stores an empty
                // remark, which becomes DB null.
                SendSms(mobile, smsContent, "测试短信");

                // Shown whenever SendSms returns without throwing.
                Common.ShowMsg("测试短信发送成功！");
            }
            catch (Exception exc)
            {
                Common.ShowMsg(exc);
            }
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            //要发送的手机号码
            string mobiles = "";

            // Full-width commas become commas and all spaces are removed. Only the comma separates
            // numbers afterwards.
            mobiles = GetSqlParamVal(memMobiles.Text).Replace("，", ",").Replace(" ", "");
            // Checked after the space removal, so a box holding only spaces is also caught here.
            if (string.IsNullOrEmpty(mobiles))
            {
                Common.ShowMsg("手机号码不允许为空，请输入！");
                memMobiles.Focus();
                return;
            }

            // For example, "A,B,A" splits into three entries; the second A is skipped and "A,B" is
            // sent.
            var arrMobile = mobiles.Split(new char[] { ',' });
            var sbMobile = new StringBuilder();
            var mobileList = new List<string>();

            foreach (var item in arrMobile)
            {
                // Repeats are skipped before validation, so each distinct entry is checked once.
                // The first invalid entry stops the whole send, and nothing is sent. An empty
                // entry from a doubled or trailing comma also reaches IsMobile.
                if (mobileList.Contains(item)) continue;

                if (!Com.EVMEFEN.Common.Validate.IsMobile(item))
                {
                    Common.ShowMsg(string.Format("手机号码【{0}】格式不正确！", item));
                    memMobiles.Focus(); return;
                }

                sbMobile.Append(item).Append(",");
                mobileList.Add(item);
            }
            // Trailing comma removed so the joined list splits back into exactly the kept numbers.
            if (sbMobile.Length > 0) sbMobile.Remove(sbMobile.Length - 1, 1);
            // The field itself is not rewritten; only the de-duplicated list is sent.
            mobiles = sbMobile.ToString();

            //要发送的短信内容
            var smsContent = GetSqlParamVal(memSmsContent.Text);
            if (string.IsNullOrEmpty(smsContent))
            {
                Common.ShowMsg("短信内容不允许为空，请输入");
                memSmsContent.Focus();
                return;
            }

            // Same 300 limit as the test send, measured against content plus the signature length
            // read at load.
            if (smsContent.Length + _smsNameLen > 300)
            {
                Common.ShowMsg("短信内容太长，长度不允许超过300个字符，请重新输入");
                memSmsContent.Focus();
                return;
            }

            // Unlike the test send, this confirmation sits outside the try; either way declining
            // sends nothing.
            if (Common.ShowMsg("是否继续发送短信？", EMsgType.QuestionYesNo) == DialogResult.No) return;

            try
            {
                // The multi-part warning uses the same threshold as SendSms's part count, so the
                // user is warned exactly when more than one part per number will be charged.
                if (smsContent.Length + _smsNameLen > Cache.FIRST_SMS_CONTENT_LEN)//短信长度超过70个字符，自动为多条短信
                {
                    if (Common.ShowMsg("短信内容长度超过70个字符，系统将会自动截断为多条短信发送，每条长度为65个字符，是否继续发送？",
                        EMsgType.QuestionYesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

                // mobiles is the de-duplicated list built above, so each distinct number gets one
                // log row.
                SendSms(mobiles, smsContent);

                Common.ShowMsg("短信发送成功！");

                // Only the content is cleared after a send; the number list is kept.
                memSmsContent.Text = "";
            }
            catch (Exception exc)
            {
                Common.ShowMsg(exc);
            }
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSms(string mobiles, string smsContent)
        {
            // Passes an empty remark, which the logging step turns into NULL.
            SendSms(mobiles, smsContent, "");
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSms(string mobiles, string smsContent, string remark)
        {
            // WdfMask belongs to the base form; a new one is created for each send and disposed in
            // finally.
            WdfMask = new DevExpress.Utils.WaitDialogForm("正在发送短信，请稍候……", null);
            try
            {
                // The trimmed signature is sent and logged as part of the content. This is why
                // every length check adds _smsNameLen.
                smsContent += txtSmsName.Text.Trim();//加上签名，最好不要首尾有空格

                //发送短信
                string result = SendMessage.Send(mobiles, smsContent, "", "", Global.Cache.User.Code.ToString());
                // Quota and log rows change only when the service returns exactly "OK". Any other
                // result leaves both untouched and raises nothing here.
                if (result == "OK")
                {
                    // Split from the same list given to the service, so the quota change and the
                    // row count match the recipients sent.
                    string[] mobileList = mobiles.Split(new char[] { ',' });//要发送的手机号码列表

                    // Used only to throttle the progress caption.
                    int count = 0;//已经执行数

                    // The part count uses the text as sent, with the signature already appended.
                    // Up to FIRST_SMS_CONTENT_LEN characters it is one part. Above that it is the
                    // length divided by MORE_SMS_CONTENT_LEN, rounded up by Ceiling. For example,
                    // with limits of 70 and 65, a 130-character text counts as 2 parts per number.
                    int smsNum = smsContent.Length <= Global.Cache.FIRST_SMS_CONTENT_LEN ? 1
                        : Convert.ToInt32(Math.Ceiling(smsContent.Length / Global.Cache.MORE_SMS_CONTENT_LEN));//短信条数
                    // Only the locally cached quota changes here, by parts × numbers. For example,
                    // 2 parts sent to 100 numbers subtracts 200.
                    Cache.User.SmsNum = Cache.User.SmsNum - (smsNum * mobileList.Length);//重新计算剩余短信条数，给客户端本地使用
                    // The part count is taken before this rewrite, so the logged SmsNum matches
                    // the sent text and not the stored one.
                    smsContent = GetSqlParamVal(smsContent);//防SQL注入/HTML注入数据
                    // The remark gets the same rewrite as the content before it is stored.
                    remark = GetSqlParamVal(remark);//防SQL注入/HTML注入数据

                    // CreateTime is taken from the database server clock through GETDATE(), not
                    // from the client.
                    var sql = "Insert Into Sms_SendBill(UserCode,CreateTime,Mobile,SmsContent,SmsNum,Remark) " +
                              "Values (@UserCode,GETDATE(),@Mobile,@SmsContent,@SmsNum,@Remark)";

                    DbTransaction tran = null;
                    DbCommand cmd = null;
                    // The using block disposes the connection even where the success and failure
                    // paths have already closed it.
                    using (var conn = DataBase.GetDbConnection())
                    {
                        try
                        {
                            // Opens only when GetDbConnection hands back a connection that is not
                            // already open.
                            if (conn.State != ConnectionState.Open) conn.Open();
                            cmd = conn.CreateCommand();
                            
                            // All log rows are committed together or not at all. A failure on any
                            // number rolls back every row of this send.
                            tran = conn.BeginTransaction();//事务 -- 保证数据完整性
                            cmd.Transaction = tran;

                            cmd.CommandText = sql;
                            // The same user code passed to the service is stored on each row.
                            AddParameter(cmd, "@UserCode", Global.Cache.User.Code);
                            AddParameter(cmd, "@SmsContent", smsContent);
                            AddParameter(cmd, "@SmsNum", smsNum);
                            AddParameter(cmd, "@Remark", string.IsNullOrEmpty(remark) ? null : remark);
                            // One command and one @Mobile parameter are reused, and only the value
                            // changes per row. The other parameters stay the same for every
                            // number.
                            DbParameter mobileParam = AddParameter(cmd, "@Mobile", "");

                            // One insert per number inside one transaction; 100 numbers give 100
                            // inserts and a single commit.
                            foreach (var mobile in mobileList)
                            {
                                mobileParam.Value = mobile;
                                cmd.ExecuteNonQuery();//每个执行
                                // count is checked before it is incremented, so the caption shows
                                // 0, 10, 20 and so on. DoEvents lets the wait dialog repaint
                                // during the loop.
                                if ((count % 10) == 0)//改进的限制 -- 每10条记录显示一次
                                {
                                    this.WdfMask.SetCaption(string.Format("正在保存发送记录，请稍候({0})……", count));//设置标题
                                    Application.DoEvents();
                                }
                                count++;
                            }

                            // Reached only after every insert succeeded.
                            tran.Commit();//提交

                            conn.Close();
                            conn.Dispose();
                        }
                        catch (Exception exc)
                        {
                            // tran is still null if opening the connection or creating the command
                            // failed.
                            if (null != tran) tran.Rollback();//回滚
                            // Closed only when still open, since the failure may have come before
                            // or after Open.
                            if (conn.State == ConnectionState.Open)
                            {
                                conn.Close();
                                conn.Dispose();
                            }

                            // Rethrown so the outer finally closes the wait dialog and the button
                            // handler's catch shows the error.
                            throw exc;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // The wait dialog is closed on success and on failure alike.
                this.WdfMask.Close();
                this.WdfMask.Dispose();
            }
        }

        /// <summary>
        /// 添加命令参数
        /// </summary>
        private static DbParameter AddParameter(DbCommand cmd, string name, object value)
        {
            // Created through the command, so the helper works with whatever provider DataBase
            // returns.
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            // A null value becomes DBNull, so an empty Remark is stored as NULL.
            param.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(param);
            // Returned so the caller can change its Value later, as the @Mobile loop does.
            return param;
        }

        /// <summary>
        /// 查看短信帐单
        /// </summary>
        private void btnLookSmsBill_Click(object sender, EventArgs e)
        {
            // Opened modeless and owned by this form; each click creates a new bill window.
            new FrmSmsBill().Show(this);
        }
        #endregion

        #region Component Destory

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSmsMessageBatchSend));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.memMobiles = new DevExpress.XtraEditors.MemoEdit();
            this.memSmsContent = new DevExpress.XtraEditors.MemoEdit();
            this.lblWordNum = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtTestMobile = new DevExpress.XtraEditors.TextEdit();
            this.btnTestSend = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtSmsName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblCusImport = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnLookSmsBill = new DevExpress.XtraEditors.SimpleButton();
            this.lblFileImport = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lblFileInfo = new DevExpress.XtraEditors.LabelControl();
            this.ofdOpenFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memMobiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memSmsContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmsName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcons
            // 
            this.imgIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgIcons.ImageStream")));
            this.imgIcons.Images.SetKeyName(0, "0-add.png");
            this.imgIcons.Images.SetKeyName(1, "0-delete.png");
            this.imgIcons.Images.SetKeyName(2, "0-edit.png");
            this.imgIcons.Images.SetKeyName(3, "0-export.png");
            this.imgIcons.Images.SetKeyName(4, "0-look.gif");
            this.imgIcons.Images.SetKeyName(5, "0-page_white_magnify.png");
            this.imgIcons.Images.SetKeyName(6, "0-printer.png");
            this.imgIcons.Images.SetKeyName(7, "0-refresh.png");
            this.imgIcons.Images.SetKeyName(8, "0-save.gif");
            this.imgIcons.Images.SetKeyName(9, "0-audit.png");
            this.imgIcons.Images.SetKeyName(10, "0-unAudit.png");
            this.imgIcons.Images.SetKeyName(11, "0-reject.png");
            this.imgIcons.Images.SetKeyName(12, "0-drop-add.gif");
            this.imgIcons.Images.SetKeyName(13, "0-drop-no.gif");
            this.imgIcons.Images.SetKeyName(14, "0-drop-yes.gif");
            this.imgIcons.Images.SetKeyName(15, "0-stop.png");
            this.imgIcons.Images.SetKeyName(16, "0-folder.gif");
            this.imgIcons.Images.SetKeyName(17, "0-folder-open.gif");
            this.imgIcons.Images.SetKeyName(18, "0-leaf.gif");
            this.imgIcons.Images.SetKeyName(19, "qq.png");
            this.imgIcons.Images.SetKeyName(20, "cog.png");
            this.imgIcons.Images.SetKeyName(21, "cog_edit.png");
            this.imgIcons.Images.SetKeyName(22, "computer_add.png");
            this.imgIcons.Images.SetKeyName(23, "computer_delete.png");
            this.imgIcons.Images.SetKeyName(24, "computer_edit.png");
            this.imgIcons.Images.SetKeyName(25, "computer_error.png");
            this.imgIcons.Images.SetKeyName(26, "computer_go.png");
            this.imgIcons.Images.SetKeyName(27, "computer_key.png");
            this.imgIcons.Images.SetKeyName(28, "key.png");
            this.imgIcons.Images.SetKeyName(29, "key_add.png");
            this.imgIcons.Images.SetKeyName(30, "key_delete.png");
            this.imgIcons.Images.SetKeyName(31, "key_go.png");
            this.imgIcons.Images.SetKeyName(32, "lock.png");
            this.imgIcons.Images.SetKeyName(33, "lock_break.png");
            this.imgIcons.Images.SetKeyName(34, "lock_delete.png");
            this.imgIcons.Images.SetKeyName(35, "lock_edit.png");
            this.imgIcons.Images.SetKeyName(36, "lock_go.png");
            this.imgIcons.Images.SetKeyName(37, "lock_open.png");
            this.imgIcons.Images.SetKeyName(38, "popedom.png");
            this.imgIcons.Images.SetKeyName(39, "0-ok.png");
            this.imgIcons.Images.SetKeyName(40, "0-del.png");
            this.imgIcons.Images.SetKeyName(41, "0-wait.png");
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "手机号码:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 168);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "短信内容:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Location = new System.Drawing.Point(464, 115);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(218, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "手机号码列表，多个用英文逗号“,”分开。";
            // 
            // memMobiles
            // 
            this.memMobiles.Location = new System.Drawing.Point(78, 9);
            this.memMobiles.Name = "memMobiles";
            this.memMobiles.Size = new System.Drawing.Size(604, 100);
            this.memMobiles.TabIndex = 3;
            // 
            // memSmsContent
            // 
            this.memSmsContent.Location = new System.Drawing.Point(78, 165);
            this.memSmsContent.Name = "memSmsContent";
            this.memSmsContent.Properties.MaxLength = 300;
            this.memSmsContent.Size = new System.Drawing.Size(604, 100);
            this.memSmsContent.TabIndex = 4;
            this.memSmsContent.EditValueChanged += new System.EventHandler(this.memSmsContent_EditValueChanged);
            // 
            // lblWordNum
            // 
            this.lblWordNum.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblWordNum.Location = new System.Drawing.Point(502, 280);
            this.lblWordNum.Name = "lblWordNum";
            this.lblWordNum.Size = new System.Drawing.Size(164, 14);
            this.lblWordNum.TabIndex = 5;
            this.lblWordNum.Text = "输入 0 个字，剩余 300 个字。";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Location = new System.Drawing.Point(78, 325);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(588, 28);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "短信发送前请先进行测试，以测试手机号码正常收到信息为准，以保证当前短信可以正常发送。短信正常将会在\r\n2至10分钟左右收到！";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl5.Location = new System.Drawing.Point(78, 359);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(84, 14);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "测试手机号码：";
            // 
            // txtTestMobile
            // 
            this.txtTestMobile.Location = new System.Drawing.Point(168, 356);
            this.txtTestMobile.Name = "txtTestMobile";
            this.txtTestMobile.Size = new System.Drawing.Size(148, 20);
            this.txtTestMobile.TabIndex = 8;
            // 
            // btnTestSend
            // 
            this.btnTestSend.ImageIndex = 7;
            this.btnTestSend.ImageList = this.imgIcons;
            this.btnTestSend.Location = new System.Drawing.Point(322, 354);
            this.btnTestSend.Name = "btnTestSend";
            this.btnTestSend.Size = new System.Drawing.Size(80, 23);
            this.btnTestSend.TabIndex = 9;
            this.btnTestSend.Text = "测试发送";
            this.btnTestSend.Click += new System.EventHandler(this.btnTestSend_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Location = new System.Drawing.Point(78, 395);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(592, 28);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "注：每条短信长度为70个汉字，单个数字或字母也计算为一个汉字，超过70个汉字时，将会自动截断为多条短信\r\n(每条为65个汉字)发送。短信内容最长不超过300个汉字。短信正常将会在2至10分钟左右收到！";
            // 
            // btnSend
            // 
            this.btnSend.ImageIndex = 7;
            this.btnSend.ImageList = this.imgIcons;
            this.btnSend.Location = new System.Drawing.Point(268, 457);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 26);
            this.btnSend.TabIndex = 11;
            this.btnSend.Text = "发送";
            this.btnSend.ToolTip = "提示：短信发送时间请在： 08:00 至 22:00 之间发送！";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImageIndex = 1;
            this.btnClose.ImageList = this.imgIcons;
            this.btnClose.Location = new System.Drawing.Point(362, 457);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl7.Location = new System.Drawing.Point(234, 280);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(252, 14);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "注：不允许修改，自动添加到短信内容的结尾！";
            // 
            // txtSmsName
            // 
            this.txtSmsName.Location = new System.Drawing.Point(78, 277);
            this.txtSmsName.Name = "txtSmsName";
            this.txtSmsName.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.txtSmsName.Properties.Appearance.Options.UseForeColor = true;
            this.txtSmsName.Properties.ReadOnly = true;
            this.txtSmsName.Size = new System.Drawing.Size(150, 20);
            this.txtSmsName.TabIndex = 17;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 280);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(52, 14);
            this.labelControl8.TabIndex = 16;
            this.labelControl8.Text = "短信签名:";
            // 
            // lblCusImport
            // 
            this.lblCusImport.Appearance.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblCusImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCusImport.Location = new System.Drawing.Point(78, 115);
            this.lblCusImport.Name = "lblCusImport";
            this.lblCusImport.Size = new System.Drawing.Size(120, 14);
            this.lblCusImport.TabIndex = 19;
            this.lblCusImport.Text = "从客户中导入手机号码";
            this.lblCusImport.ToolTip = "从客户(客户资料)中导入手机号码";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl9.Location = new System.Drawing.Point(78, 463);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(162, 14);
            this.labelControl9.TabIndex = 21;
            this.labelControl9.Text = "发送时间： 08:00 至 22:00";
            // 
            // btnLookSmsBill
            // 
            this.btnLookSmsBill.ImageIndex = 4;
            this.btnLookSmsBill.ImageList = this.imgIcons;
            this.btnLookSmsBill.Location = new System.Drawing.Point(577, 457);
            this.btnLookSmsBill.Name = "btnLookSmsBill";
            this.btnLookSmsBill.Size = new System.Drawing.Size(105, 26);
            this.btnLookSmsBill.TabIndex = 22;
            this.btnLookSmsBill.Text = "查看短信帐单";
            this.btnLookSmsBill.Click += new System.EventHandler(this.btnLookSmsBill_Click);
            // 
            // lblFileImport
            // 
            this.lblFileImport.Appearance.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblFileImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileImport.Location = new System.Drawing.Point(78, 135);
            this.lblFileImport.Name = "lblFileImport";
            this.lblFileImport.Size = new System.Drawing.Size(120, 14);
            this.lblFileImport.TabIndex = 23;
            this.lblFileImport.Text = "从文件中导入手机号码";
            this.lblFileImport.ToolTip = "从(Excel文件或者文本文件)中导入手机号码";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl11.Location = new System.Drawing.Point(498, 135);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(184, 14);
            this.labelControl11.TabIndex = 24;
            this.labelControl11.Text = "最多不允许超过5000个手机号码！";
            // 
            // lblFileInfo
            // 
            this.lblFileInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lblFileInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblFileInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileInfo.Location = new System.Drawing.Point(220, 135);
            this.lblFileInfo.Name = "lblFileInfo";
            this.lblFileInfo.Size = new System.Drawing.Size(0, 14);
            this.lblFileInfo.TabIndex = 25;
            this.lblFileInfo.ToolTip = "点击处，查看文件详细信息";
            // 
            // ofdOpenFile
            // 
            this.ofdOpenFile.Filter = "Excel文件|*.xls|文本文件|*.txt|所有文件|*.*";
            // 
            // FrmSmsMessageBatchSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 492);
            this.Controls.Add(this.lblFileInfo);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.lblFileImport);
            this.Controls.Add(this.btnLookSmsBill);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.lblCusImport);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnTestSend);
            this.Controls.Add(this.txtTestMobile);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lblWordNum);
            this.Controls.Add(this.memSmsContent);
            this.Controls.Add(this.memMobiles);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSmsName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSmsMessageBatchSend";
            this.ShowInTaskbar = false;
            this.Text = "发送短信";
            this.Load += new System.EventHandler(this.FrmSmsMessageBatchSend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memMobiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memSmsContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmsName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
