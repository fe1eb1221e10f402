/*
 * A base query window that subclasses fill in by overriding its empty virtual methods. On load it
 * calls InitMenuToolBar, seeds both date editors from the cached user's CreateTime, hooks up the
 * quick date selector and shows only the list panel. Once the form is shown, it clicks the query
 * button. btnQuery_Click turns the date editors, the filter combo and the value box into the four
 * QueryCondition strings, checks the value against the selected item and then calls QueryData
 * behind a wait dialog. Each toolbar button calls one virtual method inside a try/catch that
 * reports errors through ShowMsg. Delete, audit, unaudit, reject and finish ask for confirmation
 * first while IsShowAuditPromptInfo is true.
 */
using System;
using System.Windows.Forms;
using Com.NORDADOR.Global;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Com.EVMEFEN.Common;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;



namespace Com.NORDADOR.FormBase
{
    public partial class FrmBaseQuery : Com.NORDADOR.FormBase.FrmBase
    {
        /// <summary>
        /// 查询的时间格式
        /// </summary>
        public string DateTimeFormat
        {
            // btnQuery_Click formats both dates with this pattern. Only the exact value
            // "yyyy-MM-dd" makes it add an end-of-day time to the end date; any other pattern is
            // used as it is.
            get { return _dateTimeFormat; }
            set { _dateTimeFormat = value; }
        }
        /// <summary>
        /// 查询条件：查询开始时间
        /// </summary>
        public string QueryConditionStartTime
        {
            // Read-only. Only btnQuery_Click writes it, so it holds the dates of the latest query
            // click. It stays empty until the first click, and also when the start editor has no
            // value.
            get { return _queryConditionStartTime; }
        }
        /// <summary>
        /// 查询条件：查询结束时间
        /// </summary>
        public string QueryConditionEndTime
        {
            // Empty when the end editor has no value. With the default format it ends in "
            // 23:59:59.990" rather than being a bare date.
            get { return _queryConditionEndTime; }
        }
        /// <summary>
        /// 查询条件：筛选条件（下拉框选择的查询字段）
        /// </summary>
        public string QueryConditionCboFieldName
        {
            // Empty unless the combo has a selection and the value text is non-empty. It is set
            // before validation, so it can keep a field name from a click whose value then failed
            // the check.
            get { return _queryConditionCboFieldName; }
        }
        /// <summary>
        /// 查询条件：筛选内容（文本框输入的查询值）
        /// </summary>
        public string QueryConditionTxtFieldVal
        {
            // Cleared to empty whenever no combo item is selected, so QueryData gets either both
            // field name and value or neither.
            get { return _queryConditionTxtFieldVal; }
        }
        /// <summary>
        /// 是否显示审核或其它操作提示信息
        /// </summary>
        public bool IsShowAuditPromptInfo
        {
            // When false, the delete, audit, unaudit, reject and finish buttons skip their
            // confirmation dialogs and act right away.
            get { return _isShowAuditPromptInfo; }
            set { _isShowAuditPromptInfo = value; }
        }

        /// <summary>
        /// 查询的时间格式
        /// </summary>
        private string _dateTimeFormat = "yyyy-MM-dd";
        /// <summary>
        /// 查询条件：查询开始时间
        /// </summary>
        private string _queryConditionStartTime = "";
        /// <summary>
        /// 查询条件：查询结束时间
        /// </summary>
        private string _queryConditionEndTime = "";
        /// <summary>
        /// 查询条件：筛选条件（下拉框选择的查询字段）
        /// </summary>
        private string _queryConditionCboFieldName = "";
        /// <summary>
        /// 查询条件：筛选内容（文本框输入的查询值）
        /// </summary>
        private string _queryConditionTxtFieldVal = "";
        /// <summary>
        /// 是否显示审核或其它操作提示信息
        /// </summary>
        private bool _isShowAuditPromptInfo = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmBaseQuery()
        {
            // Builds the designer controls and wires every toolbar, combo, key and Load handler
            // used below.
            InitializeComponent();
        }
        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmBaseQuery_Load(object sender, EventArgs e)
        {
            // Runs first in Load, before the dates are seeded and before the first automatic
            // query, so an override can set up the toolbar that the query and buttons rely on.
            InitMenuToolBar();

            // With no cached user, both editors keep the null EditValue from the designer, and the
            // first automatic query sends empty start and end strings.
            if (Com.NORDADOR.Global.Cache.User != null)
            {
                dteStartTime.EditValue = Com.NORDADOR.Global.Cache.User.CreateTime;
                dteEndTime.EditValue = Com.NORDADOR.Global.Cache.User.CreateTime;
            }

            // Must run after the dates are set, because the selector's reference date comes from
            // the same cached user time.
            initDevDateBtnListQuickSelect();//加载快速选择时间控件

            // Shows only Panel2, the list area, and hides Panel1 of the split container.
            spcnlQueryBody.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;

            this.ChangeGridViewStyle();
            // Processes pending window messages, such as painting from the steps above, before
            // Load returns.
            System.Windows.Forms.Application.DoEvents();

            // Shown is subscribed inside Load, so the first automatic query waits until the form
            // is actually visible.
            this.Shown+=new EventHandler(FrmBaseQuery_Shown);
        }

        /// <summary>
        /// 窗口显示后执行方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmBaseQuery_Shown(object sender, EventArgs e)
        {
            //默认手动点击查询按钮事件
            btnQuery.PerformClick();
        }

        /// <summary>
        /// 加载快速时间选择框
        /// </summary>
        private void initDevDateBtnListQuickSelect()
        {
            // Replaces the fixed design-time value with the user's CreateTime, or with the local
            // clock when no user is cached.
            uclDevDateBtnListQuickSelect.SysCurrDateTime = Com.NORDADOR.Global.Cache.User != null ? Com.NORDADOR.Global.Cache.User.CreateTime : System.DateTime.Now;
            // The designer binds this selector to dteStartTime and dteEndTime. Any click on one of
            // its buttons re-runs the query.
            uclDevDateBtnListQuickSelect.UclDevDateBtnListButtonClick += new ButtonPressedEventHandler(uclDevDateBtnListQuickSelect_UclDevDateBtnListButtonClick);
        }
        /// <summary>
        /// 快速时间选择框单击按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uclDevDateBtnListQuickSelect_UclDevDateBtnListButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Goes through PerformClick, so quick-date queries get the same validation and wait
            // dialog as a manual click.
            btnQuery.PerformClick();//上方查询按钮模拟执行单击事件
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                #region 将查询条件赋值到属性
                // A null EditValue becomes DateTime.MinValue, which acts as the "no date" marker;
                // the next line turns it into an empty string.
                DateTime startTime = dteStartTime.EditValue == null ? DateTime.MinValue : Convert.ToDateTime(dteStartTime.EditValue);
                DateTime endTime = dteEndTime.EditValue == null ? DateTime.MinValue : Convert.ToDateTime(dteEndTime.EditValue);
                _queryConditionStartTime = startTime == DateTime.MinValue ? "" : startTime.ToString(DateTimeFormat);
                // Example: with the default "yyyy-MM-dd" and an end date of 2012-07-06, this gives
                // "2012-07-06 23:59:59.990", so the whole end day is included. With any other
                // format the end date is only formatted.
                _queryConditionEndTime = endTime == DateTime.MinValue ? "" : DateTimeFormat == "yyyy-MM-dd" ? endTime.ToString(DateTimeFormat) + " 23:59:59.990" : endTime.ToString(DateTimeFormat);
                // Reset on every click so that a field name from an earlier query does not carry
                // over when the combo has since been cleared.
                _queryConditionCboFieldName = "";
                // The raw text passes through GetSqlParamVal, and only its result is checked and
                // passed to QueryData.
                _queryConditionTxtFieldVal = GetSqlParamVal(txtQueryValue.Text);

                //当值为空时，也不必valid效验，避免提示出错
                if ((cboQueryCondition.SelectedItem != null) && (!string.IsNullOrEmpty(_queryConditionTxtFieldVal)))
                {
                    // Items in cboQueryCondition must be Com.EVMEFEN.Common.ComboBoxItem. Any other
                    // item type fails this cast and is reported by the outer catch.
                    Com.EVMEFEN.Common.ComboBoxItem cboItem = (Com.EVMEFEN.Common.ComboBoxItem)(cboQueryCondition.SelectedItem);
                    // Assigned before validation, so a rejected value still leaves this field name
                    // in QueryConditionCboFieldName.
                    _queryConditionCboFieldName = cboItem.Value;
                    // The selected item's ValidValue decides the format. The message says it
                    // expects a number or a range, e.g. 10 or 10-20.
                    if (!cboItem.ValidValue(_queryConditionTxtFieldVal))
                    {
                        // Validation is done with its own message and not an exception, so the
                        // outer catch is not involved here.
                        Global.Common.ShowMsg("输入数据格式不正确！值必须为数字或区间值，如：10 或 10-20！");
                        // Returns before the wait dialog is created, so QueryData is not called
                        // and the previous results stay on screen.
                        return;
                    }
                }
                else
                {
                    // With no selection, or with an empty value, the typed text is dropped so that
                    // no half-filled filter reaches QueryData.
                    _queryConditionTxtFieldVal = "";
                }
                #endregion

                // Created just before the query. The finally block closes and disposes it even if
                // QueryData throws. The inner catch shows query errors, so the outer catch only
                // sees failures while the conditions are built.
                WdfMask = new global::DevExpress.Utils.WaitDialogForm("正在查询数据，请稍候……");
                try
                {
                    // Passes the property QueryConditionCboFieldName, which returns the same field
                    // set above.
                    QueryData(_queryConditionStartTime, _queryConditionEndTime, QueryConditionCboFieldName, _queryConditionTxtFieldVal);
                }
                catch (Exception ex)
                {
                    Com.NORDADOR.Global.Common.ShowMsg(ex);
                }
                finally
                {
                    WdfMask.Close();
                    WdfMask.Dispose();
                }
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 查询筛选条件单击按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboQueryCondition_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 1 is the Delete ("清除") button and index 0 is the Combo ("选择") button, in the
            // order the designer adds them to Properties.Buttons.
            if (e.Button.Index == 1)//清除按钮
            {
                // Clearing the selection makes the next query drop the filter value as well.
                cboQueryCondition.EditValue = null;
            }
            else if (e.Button.Index == 0)//选择按钮
            {
                // Text editing is disabled in the designer, so opening the popup is the only way
                // to pick a filter field.
                cboQueryCondition.ShowPopup();
            }
        }
        /// <summary>
        /// 文本输入框的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQueryValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the value box runs the same query path as the button.
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery.PerformClick();
            }
        }
        /// <summary>
        /// 新增按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AddData();//新增数据
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                EditData();//修改数据
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnDel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only a Cancel result aborts; any other answer from ShowMsg goes on to DelData. The
            // same check guards audit, unaudit, reject and finish.
            if (_isShowAuditPromptInfo && Com.NORDADOR.Global.Common.ShowMsg("确定要继续删除吗？【注：删除后将无法恢复，请谨慎删除！】", EMsgType.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                DelData();//执行删除数据方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 选取按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SelectedData();//执行选择数据方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 查看按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnLook_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                LookData();//执行查看数据的方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }

        /// <summary>
        /// 审核按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnAudit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Asks for confirmation only while _isShowAuditPromptInfo is true; otherwise AuditData
            // runs at once.
            if (_isShowAuditPromptInfo && Com.NORDADOR.Global.Common.ShowMsg("确定要继续审核吗？", EMsgType.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                AuditData();//执行审核方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 反审按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnUnaudit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_isShowAuditPromptInfo && Com.NORDADOR.Global.Common.ShowMsg("确定要继续反审吗？", EMsgType.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                UnauditData();//执行反审方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 驳回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnReject_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_isShowAuditPromptInfo && Com.NORDADOR.Global.Common.ShowMsg("确定要继续驳回吗？", EMsgType.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                RejectData();//执行驳回方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 完成按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnFinished_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_isShowAuditPromptInfo && Com.NORDADOR.Global.Common.ShowMsg("确定要继续强制完成吗？", EMsgType.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                FinishedData();//执行完成方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 打印按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PrintData();//执行打印方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ExportData();//执行导出方法
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 刷新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // While the query panel and button are both visible, refresh re-runs the query
                // with the current conditions. RefreshData is reached only when either of them is
                // hidden.
                if (pnlQuery.Visible && btnQuery.Visible)
                {
                    btnQuery.PerformClick();
                    return;
                }

                // Same wait-dialog pattern as the query: the finally block closes and disposes it
                // whether RefreshData succeeds or throws.
                WdfMask = new global::DevExpress.Utils.WaitDialogForm("正在查询数据，请稍候……");
                try
                {
                    RefreshData();//执行刷新方法
                }
                catch (Exception ex)
                {
                    Com.NORDADOR.Global.Common.ShowMsg(ex);
                }
                finally
                {
                    WdfMask.Close();
                    WdfMask.Dispose();
                }
                
            }
            catch (Exception ex)
            {
                Com.NORDADOR.Global.Common.ShowMsg(ex);
            }
        }
        /// <summary>
        /// 关闭窗口按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blbtnClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing goes through the normal form close.
            this.Close();//关闭窗口
        }

        #region 虚方法，由使用类进行重写

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="cboFieldName">下拉框选择的字段名</param>
        /// <param name="cboFieldVal">输入的查询值</param>
        public virtual void QueryData(string startTime, string endTime, string cboFieldName, string cboFieldVal)
        {

        }
        /// <summary>
        /// 加载菜单栏和工具栏
        /// </summary>
        public virtual void InitMenuToolBar()
        {

        }

        /// <summary>
        /// 增加数据
        /// </summary>
        public virtual void AddData()
        {

        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public virtual void EditData()
        {

        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual void DelData()
        {

        }
        /// <summary>
        /// 查看数据
        /// </summary>
        public virtual void LookData()
        {

        }
        /// <summary>
        /// 选中列表项数据
        /// </summary>
        public virtual void SelectedData()
        {

        }

        /// <summary>
        /// 审核方法
        /// </summary>
        public virtual void AuditData()
        {

        }
        /// <summary>
        /// 反审方法
        /// </summary>
        public virtual void UnauditData()
        {

        }
        /// <summary>
        /// 驳回方法
        /// </summary>
        public virtual void RejectData()
        {

        }
        /// <summary>
        /// 强制完成方法
        /// </summary>
        public virtual void FinishedData()
        {

        }

        /// <summary>
        /// 打印
        /// </summary>
        public virtual void PrintData()
        {

        }

        /// <summary>
        /// 导出
        /// </summary>
        public virtual void ExportData()
        {

        }

        /// <summary>
        /// 刷新
        /// </summary>
        public virtual void RefreshData()
        {

        }

        /// <summary>
        /// 样式设置
        /// </summary>
        public virtual void ChangeGridViewStyle()
        {

        }
        /// <summary>
        /// 得到可选择的当前查询显示的数据源
        /// </summary>
        /// <returns></returns>
        public virtual GridControl GetChildGridControl()
        {
            // The base form has no grid, so it returns null. A subclass that shows a grid
            // overrides this to expose that GridControl.
            return null;
        }

        #endregion
    }
}
