/*
 * Shows the signed-in user's SMS send bill in a paged grid on the first tab and their SMS recharge
 * log in an unpaged grid on the second. The base query form calls QueryData with the date range
 * and condition. For the bill tab, QueryData only moves the paging toolbar to its first page. The
 * bill rows themselves are loaded by QuerySmsBill, which runs when the toolbar reports a page
 * change. Switching tabs hides or shows the condition controls, because only the bill query uses
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.NORDADOR.FormBase;
using Com.NORDADOR.Sms;
using Com.NORDADOR.Global;
using Com.NORDADOR.Business;
using Com.EVMEFEN.Entity;
using Com.EVMEFEN.Common;

namespace Com.NORDADOR.Sms
{
    public partial class FrmSmsBill : FrmBaseQuery
    {
        public FrmSmsBill()
        {
            InitializeComponent();
        }


        #region 窗体事件

        /// <summary>
        /// 窗体加载事件处理
        /// </summary>
        private void FrmSmsBill_Load(object sender, EventArgs e)
        {
            this.cboQueryCondition.Properties.Items.Add(new ComboBoxItem("手机", "Mobile"));
            this.cboQueryCondition.Properties.Items.Add(new ComboBoxItem("短信内容", "SmsContent"));
            this.cboQueryCondition.Properties.Items.Add(new ComboBoxItem("备注", "Remark"));
            // The page-change and button handlers are attached here on load, not in the designer
            // code.
            this.uclPagingToolBarSmsBill.PageIndexChanged += new Ucl.PageIndexChangeDelegate(uclPagingToolBarSmsBill_PageIndexChanged);
            this.btnLookSmsNum.Click += new EventHandler(btnLookSmsNum_Click);
        }

        private bool uclPagingToolBarSmsBill_PageIndexChanged(int oldPageIndex, int newPageIndex, int startRecordIndex)
        {
            // The toolbar's start record index is passed straight through as the query offset.
            this.QuerySmsBill(startRecordIndex);
            return true;
        }

        private void xtbcSmsBill_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            switch (this.xtbcSmsBill.SelectedTabPageIndex)
            {
                case 0:
                    this.lblQueryCondition.Visible = true;
                    this.cboQueryCondition.Visible = true;
                    this.txtQueryValue.Visible = true;
                    this.btnQuery.Location = new Point(596, 30);
                    this.btnLookSmsNum.Location = new Point(667, 30);
                    break;
                case 1:
                    this.lblQueryCondition.Visible = false;
                    this.cboQueryCondition.Visible = false;
                    // The value is cleared as well as hidden, so text typed earlier cannot
                    // silently filter the bill query after switching back to tab 0.
                    this.txtQueryValue.Text = "";
                    this.txtQueryValue.Visible = false;
                    this.btnQuery.Location = new Point(298, 30);
                    this.btnLookSmsNum.Location = new Point(369, 30);
                    break;
            }
        }

        #endregion

        #region 界面数据操作

        /// <summary>
        /// 查询短信帐单
        /// </summary>
        public void QuerySmsBill(int startIndex)
        {
            //获得查询参数
            string startTime = string.IsNullOrEmpty(this.dteStartTime.Text) ? "" : this.dteStartTime.Text + " 00:00:00.000";
            // The date text is widened to cover whole days. For example, an end date of 2012-07-21
            // becomes "2012-07-21 23:59:59.990", and the start date gets " 00:00:00.000" appended.
            // An empty date becomes an empty string.
            string endTime = string.IsNullOrEmpty(this.dteEndTime.Text) ? "" : this.dteEndTime.Text + " 23:59:59.990";
            string cboFieldName = "";
            string cboFieldVal = this.txtQueryValue.Text.Trim();
            // A filter applies only when a condition is selected and a value is typed. Otherwise
            // cboFieldName stays empty.
            if (this.cboQueryCondition.SelectedItem != null && !string.IsNullOrEmpty(cboFieldVal))
            {
                ComboBoxItem item = (ComboBoxItem)this.cboQueryCondition.SelectedItem;
                cboFieldName = item.Value;
                cboFieldVal = this.GetSqlParamVal(cboFieldVal);

                // The check runs on the value after GetSqlParamVal has converted it. On failure
                // the grid and record count are left unchanged.
                if (!item.ValidValue(cboFieldVal))
                {
                    Com.NORDADOR.Global.Common.ShowMsg("输入数据格式不正确！值必须为数字或区间值，如：10 或 10-20！");
                    return;
                }
            }

            //查询数据
            int rCount;
            SmsSendBill dal = new SmsSendBill();
            // Rows are limited to the cached user's code, and the toolbar's PageSize sets the page
            // length. The total count returned through rCount updates the toolbar's RecordCount.
            this.gclSmsBill.DataSource = dal.GetSmsSendBill(cboFieldName, cboFieldVal, Cache.User.Code, startTime, endTime, startIndex, this.uclPagingToolBarSmsBill.PageSize, out rCount);
            this.uclPagingToolBarSmsBill.RecordCount = rCount;
        }

        /// <summary>
        /// 查看剩余短信数量事件处理
        /// </summary>
        private void btnLookSmsNum_Click(object sender, EventArgs e)
        {
            Sms_User entity = new Sms_User();
            // The balance is read fresh for the current user and written back into the cached user
            // before it is shown.
            int num = Convert.ToInt32(entity.Get(Cache.User.Code.ToString(), "SmsNum"));
            Cache.User.SmsNum = num;
            Com.NORDADOR.Global.Common.ShowMsg(string.Format("剩余短信数量：{0} 条！", num));
        }
        #endregion


        #region 父类方法

        /// <summary>
        /// Add, edit, delete, look and print are hidden, so the form only offers querying.
        /// </summary>
        public override void InitMenuToolBar()
        {
            this.blbtnAdd.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnDel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnLook.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        public override void QueryData(string startTime, string endTime, string cboFieldName, string cboFieldVal)
        {
            switch (this.xtbcSmsBill.SelectedTabPageIndex)
            {
                case 0:
                    this.uclPagingToolBarSmsBill.MoveFirstPage();
                    break;
                case 1:
                    // The recharge log is loaded in full for the date range and user, with no
                    // paging. The condition arguments are not used here.
                    this.gclRechargeLog.DataSource = new SmsRechargeLog().GetSmsRechargeLog(startTime, endTime, Cache.User.Code);
                    break;
            }
        }

        #endregion

    }
}
