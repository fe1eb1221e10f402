/*
 * Provides a dialog base whose bottom button bar is laid out by OptionType and whose handlers run
 * a fixed sequence around virtual hooks that derived forms override. On load it binds data and
 * then resets the screen. Save and new-save first validate, then show a wait dialog around
 * SaveData, and on success either close or clear the form for another entry. Audit, unaudit and
 * force-finish ask for confirmation, run their hook under a wait dialog and close on success.
 * Every assignment to OptionType redoes the button layout, so the designer controls must exist
 * before it is set.
 */
using System;
using System.Windows.Forms;
using Com.NORDADOR.Global;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Com.NORDADOR.FormBase
{
    /// <summary>
    /// 基础模态对话框
    /// </summary>
    public partial class FrmBaseDialog : FrmBase
    {
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmBaseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="optionType">操作类型</param>
        public FrmBaseDialog(EOptionType optionType)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the OptionType setter calls
            // InitOptionButton, which reads and changes the buttons.
            this.OptionType = optionType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="optionType">操作类型</param>
        /// <param name="code">代号</param>
        public FrmBaseDialog(EOptionType optionType, string code)
        {
            InitializeComponent();
            this.OptionType = optionType;
            // Writes the field directly; Code has no side effects, so this matches assigning the
            // property.
            this._code = code;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Defaults to Add. The parameterless constructor never runs InitOptionButton, so the
        /// designer's visibility settings stay in effect, and they match the Add layout.
        /// </summary>
        private EOptionType _optionType = EOptionType.Add;
        private string _code;

        /// <summary>
        /// 操作类型
        /// </summary>
        public EOptionType OptionType
        {
            get { return _optionType; }
            // Re-runs the button layout on every assignment, even when the value has not changed,
            // so setting OptionType at any time switches the visible buttons at once.
            set { _optionType = value; InitOptionButton(); }
        }
        /// <summary>
        /// 代号
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        #endregion

        #region Event
        private void FrmBaseDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Lets pending window messages, such as painting the newly shown form, run before
                // the possibly slow data binding, and again before Reset.
                Application.DoEvents();
                // BindDataSource runs before Reset, so a Reset override can rely on data sources
                // already being bound.
                BindDataSource();
                Application.DoEvents();
                Reset();
            }
            catch (System.Exception ex)
            {
                // Exceptions from either hook are shown to the user here instead of escaping the
                // Load event, so the form still opens.
                Common.ShowMsg(ex);
            }
        }

        /// <summary>
        /// 形成右靠齐的按钮
        /// </summary>
        public void SetBtnRightAlign()
        {
            // Top plus Right anchoring keeps each button a fixed distance from the right edge when
            // the bottom panel resizes; btnLookOrder is not changed and keeps its left placement.
            btnNewSave.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnSave.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnAudit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnUnaudit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnForceFinish.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        }

        /// <summary>
        /// Empty handler: closing is never cancelled here.
        /// </summary>
        private void FrmBaseDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        #region Common Methods

        /// <summary>
        /// 初始化操作按钮
        /// </summary>
        public void InitOptionButton()
        {
            // Resets the label first, because only the Look case changes it; without this, a form
            // switched from Look to another type would still say close.
            this.btnCancel.Text = "取 消(&C)";
            switch (this.OptionType)
            {
                case EOptionType.Add:
                // Add and Edit share one layout: save and new-save are shown, and the audit,
                // unaudit and force-finish buttons are hidden.
                case EOptionType.Edit://最常用的
                    this.btnSave.Visible = true;
                    this.btnNewSave.Visible = true;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = false;
                    break;
                case EOptionType.SaveAndClose://只有保存关闭按钮
                    this.btnSave.Visible = true;
                    // Moves Save into the slot just left of Cancel. With Cancel at X 907, Save
                    // goes to 826, which is Save's width of 75 plus a 6-pixel gap. The other cases
                    // never move it back.
                    this.btnSave.Location = new System.Drawing.Point(btnCancel.Location.X - 81, btnCancel.Location.Y);
                    this.btnNewSave.Visible = false;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = false;
                    break;
                case EOptionType.Look://只有关闭按钮
                    this.btnCancel.Text = "关 闭(&C)";
                    this.btnSave.Visible = false;
                    this.btnNewSave.Visible = false;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = false;
                    break;
                case EOptionType.Audit://只有审核按钮
                    this.btnSave.Visible = false;
                    this.btnNewSave.Visible = false;
                    this.btnAudit.Visible = true;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = false;
                    break;
                case EOptionType.Unaudit://只有反审按钮
                    this.btnSave.Visible = false;
                    this.btnNewSave.Visible = false;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = true;
                    this.btnForceFinish.Visible = false;
                    break;
                case EOptionType.ForceFinish://只有强制完成操作
                    this.btnSave.Visible = false;
                    this.btnNewSave.Visible = false;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = true;
                    break;
                // Any enum value not listed above gets the same layout as Add and Edit.
                default://其它的都设置常用模式按钮
                    this.btnSave.Visible = true;
                    this.btnNewSave.Visible = true;
                    this.btnAudit.Visible = false;
                    this.btnUnaudit.Visible = false;
                    this.btnForceFinish.Visible = false;
                    break;
            }
        }

        #endregion

        #region Button Event

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling any hook, so unsaved changes are dropped.
            this.Close();
        }

        private void btnNewSave_Click(object sender, EventArgs e)
        {
            // Stops before the wait dialog is created when validation fails, so no mask appears
            // for invalid input.
            if (!ValidData()) return;

            this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在保存数据，请稍候……", null);
            try
            {
                // A false result or an exception leaves Code, OptionType and the screen unchanged,
                // so the user can correct the data and try again.
                if (SaveData())//保存成功
                {
                    Code = "";
                    // Switching back to Add restores the add/edit buttons before Reset clears the
                    // fields for the next entry, and the dialog stays open.
                    OptionType = EOptionType.Add;
                    Reset();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowMsg(ex);
            }
            finally
            {
                // Closes and disposes the mask only if it is not already disposed, which covers
                // every exit from the try block, including exceptions.
                if (!WdfMask.IsDisposed)
                {
                    WdfMask.Close();
                    WdfMask.Dispose();
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidData()) return;

            this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在保存数据，请稍候……", null);
            try
            {
                if (SaveData())//保存成功
                {
                    // Sets Look before closing, which relabels Cancel and hides the action buttons
                    // as the form goes away.
                    this.OptionType = EOptionType.Look;
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowMsg(ex);
            }
            finally
            {
                if (!WdfMask.IsDisposed)
                {
                    WdfMask.Close();
                    WdfMask.Dispose();
                }
            }
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            // Only an OK answer to the question proceeds; any other result returns without running
            // AuditData or showing a mask.
            if (Common.ShowMsg("确定要继续审核吗？", EMsgType.Question) == DialogResult.OK)
            {
                this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在审核数据，请稍候……", null);
                try
                {
                    // The dialog stays open when AuditData returns false, and the same holds for
                    // the unaudit and force-finish handlers below.
                    if (AuditData())//审核成功
                    {
                        this.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    Common.ShowMsg(ex);
                }
                finally
                {
                    if (!WdfMask.IsDisposed)
                    {
                        WdfMask.Close();
                        WdfMask.Dispose();
                    }
                }
            }
        }

        private void btnUnaudit_Click(object sender, EventArgs e)
        {
            if (Common.ShowMsg("确定要继续反审吗？", EMsgType.Question) == DialogResult.OK)
            {
                this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在反审数据，请稍候……", null);
                try
                {
                    if (UnauditData())//反审成功
                    {
                        this.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    Common.ShowMsg(ex);
                }
                finally
                {
                    if (!WdfMask.IsDisposed)
                    {
                        WdfMask.Close();
                        WdfMask.Dispose();
                    }
                }
            }
        }

        private void btnForceFinish_Click(object sender, EventArgs e)
        {
            if (Common.ShowMsg("确定要继续强制完成吗？", EMsgType.Question) == DialogResult.OK)
            {
                this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在强制完成数据，请稍候……", null);
                try
                {
                    if (ForceFinishData())//强制完成成功
                    {
                        this.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    Common.ShowMsg(ex);
                }
                finally
                {
                    if (!WdfMask.IsDisposed)
                    {
                        WdfMask.Close();
                        WdfMask.Dispose();
                    }
                }
            }
        }

        private void btnLookOrder_Click(object sender, EventArgs e)
        {
            // No confirmation or wait dialog here; the override decides what viewing the order
            // does.
            this.LookOrderData();
        }

        #endregion

        #region Define Methods

        /// <summary>
        /// 数据源绑定
        /// </summary>
        public virtual void BindDataSource()
        {
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public virtual void Reset()
        {
        }

        /// <summary>
        /// 效验数据
        /// </summary>
        public virtual bool ValidData()
        {
            // Default accepts all input, so derived forms that do not override it save without
            // checks.
            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public virtual bool SaveData()
        {
            // Default reports success, so without an override Save closes at once and New-save
            // clears the form.
            return true;
        }

        /// <summary>
        /// 审核数据
        /// </summary>
        public virtual bool AuditData()
        {
            return true;
        }

        /// <summary>
        /// 反审数据
        /// </summary>
        public virtual bool UnauditData()
        {
            return true;
        }

        /// <summary>
        /// 强制完成数据
        /// </summary>
        public virtual bool ForceFinishData()
        {
            // Like AuditData and UnauditData, the default returns true, which makes the matching
            // button close the dialog after the confirmation prompt.
            return true;
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        public virtual void LookOrderData()
        {
        }

        #endregion
    }
}
