/*
 * Manages the current user's customer groups in a grid that is bound to the shared
 * Cache.TblCustomerType table. Adding a group inserts a row into the database, reloads the whole
 * table into the cache and rebinds the grid. Removing a group first sets TypeCode to null on that
 * user's customers in the group, then deletes the group. Renaming a group writes the new name to
 * the database. After a remove or a rename, AcceptChanges clears the pending state of the cached
 * table so that it matches the database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Com.EVMEFEN.Common.DataAccess;
using Com.NORDADOR.FormBase;
using Com.NORDADOR.Business;
using Com.NORDADOR.Global;

namespace Com.NORDADOR.Customer
{
    public class FrmCustomerType : FrmBase
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnName;
        private DevExpress.XtraGrid.Columns.GridColumn gcnOption;
        /// <summary>
        /// This editor fills the option column; clicking its button removes the focused group.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rebteOption;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit retxt;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmCustomerType()
        {
            InitializeComponent();
        }

        //窗体加载
        private void FrmCustomerType_Load(object sender, EventArgs e)
        {
            // The grid uses the cached table itself, not a copy, so row deletes and edits in the
            // grid change Cache.TblCustomerType directly.
            gridControl1.DataSource = Cache.TblCustomerType;
        }

        //添加分组
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter goes through the button, so the key and a mouse click run the
                // same checks and the same insert.
                btnAdd.PerformClick();
            }
        }

        //添加
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = GetSqlParamVal(txtName.Text);
            if (string.IsNullOrEmpty(name))
            {
                Common.ShowMsg("分组名称不能为空！");
                return;
            }
            // Duplicate names are checked only against the cached rows, with an exact match
            // through DataTable.Select.
            if (Cache.TblCustomerType.Select(string.Format("Name='{0}'", name)).Length > 0)
            {
                Common.ShowMsg("该分组名称已经存在！");
                return;
            }
            try
            {
                DataBase db = new DataBase();
                // The user code is written without quotes, so it goes into the statement as a
                // number literal.
                string strSql = string.Format("Insert Into Sms_CustomerType(Name,UserCode) Values ('{0}',{1})", name, Cache.User.Code);
                db.ExecuteNonQuery(strSql);
                // The insert supplies no Code value, so the table is reloaded to get the new row
                // with its Code. The grid must be rebound because the cache now holds a new table
                // object.
                Cache.TblCustomerType = new SmsCustomerType().GetCustomerType(Cache.User.Code);
                gridControl1.DataSource = Cache.TblCustomerType;
                txtName.Text = "";
                txtName.Focus();
            }
            catch (Exception ex)
            {
                Common.ShowMsg(ex);
            }
        }

        //删除分组
        private void rebteOption_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A negative handle means no data row has focus, for example when the grid is empty.
            if (gridView1.FocusedRowHandle < 0) return;
            if (Common.ShowMsg("移除后将无法恢复，确定要继续移除吗？", EMsgType.Question) == DialogResult.OK)
            {
                try
                {
                    string code = Convert.ToString(gridView1.GetFocusedRowCellValue(gcnCode));
                    DataBase db = new DataBase();
                    // Customers are moved out of the group before the group row is deleted, and
                    // both statements are sent together in one call.
                    string strSql = string.Format(@"Update Sms_Customer Set TypeCode=null Where TypeCode={0} And UserCode={1};
                            Delete From Sms_CustomerType Where Code={0};", code, Cache.User.Code);
                    db.ExecuteNonQueryTran(strSql);
                    gridView1.DeleteSelectedRows();
                    // DeleteSelectedRows leaves the cached row marked Deleted, and AcceptChanges
                    // drops that row from the table.
                    Cache.TblCustomerType.AcceptChanges();
                }
                catch (Exception ex)
                {
                    Common.ShowMsg(ex);
                }
            }
        }

        //编辑分组
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only edits to the Name column are written to the database.
            if (e.Column == gcnName)
            {
                string name = GetSqlParamVal(Convert.ToString(e.Value));
                string code = Convert.ToString(gridView1.GetFocusedRowCellValue(gcnCode));
                if (string.IsNullOrEmpty(name))
                {
                    Common.ShowMsg("分组名称不能为空！");
                    // This puts back the row's previous name.
                    gridView1.CancelUpdateCurrentRow();
                    return;
                }

                try
                {
                    DataBase db = new DataBase();
                    string strSql = string.Format("Update Sms_CustomerType Set Name='{0}' Where Code='{1}'", name, code);
                    db.ExecuteNonQuery(strSql);
                    // The edit is saved to the data row only after the database update succeeds,
                    // and AcceptChanges then makes it the row's original value.
                    gridView1.UpdateCurrentRow();
                    Cache.TblCustomerType.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // If the update fails, the grid goes back to the stored name.
                    gridView1.CancelUpdateCurrentRow();
                    Common.ShowMsg(ex);
                }
            }
        }

        #region 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// imgIcons comes from FrmBase. The hidden gcnCode column stays in the view so that
        /// handlers can read each row's Code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerType));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.retxt = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gcnOption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rebteOption = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rebteOption)).BeginInit();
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
            this.imgIcons.Images.SetKeyName(42, "pageFirst.gif");
            this.imgIcons.Images.SetKeyName(43, "pageLast.gif");
            this.imgIcons.Images.SetKeyName(44, "pageNext.gif");
            this.imgIcons.Images.SetKeyName(45, "pagePrev.gif");
            this.imgIcons.Images.SetKeyName(46, "pageRefresh.gif");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.txtName);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(284, 36);
            this.panelControl1.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.ImageIndex = 0;
            this.btnAdd.ImageList = this.imgIcons;
            this.btnAdd.Location = new System.Drawing.Point(207, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(63, 9);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(138, 20);
            this.txtName.TabIndex = 1;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "分组名称:";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 36);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rebteOption,
            this.retxt});
            this.gridControl1.Size = new System.Drawing.Size(284, 426);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcnCode,
            this.gcnName,
            this.gcnOption});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // gcnCode
            // 
            this.gcnCode.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCode.Caption = "编码";
            this.gcnCode.FieldName = "Code";
            this.gcnCode.Name = "gcnCode";
            // 
            // gcnName
            // 
            this.gcnName.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnName.Caption = "分组名称";
            this.gcnName.ColumnEdit = this.retxt;
            this.gcnName.FieldName = "Name";
            this.gcnName.Name = "gcnName";
            this.gcnName.Visible = true;
            this.gcnName.VisibleIndex = 1;
            this.gcnName.Width = 180;
            // 
            // retxt
            // 
            this.retxt.AutoHeight = false;
            this.retxt.Name = "retxt";
            // 
            // gcnOption
            // 
            this.gcnOption.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnOption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnOption.Caption = "移除";
            this.gcnOption.ColumnEdit = this.rebteOption;
            this.gcnOption.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gcnOption.Name = "gcnOption";
            this.gcnOption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcnOption.Visible = true;
            this.gcnOption.VisibleIndex = 0;
            this.gcnOption.Width = 35;
            // 
            // rebteOption
            // 
            this.rebteOption.AutoHeight = false;
            this.rebteOption.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "移除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Com.NORDADOR.Properties.Resources.delete, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "移除", null, null, true)});
            this.rebteOption.Name = "rebteOption";
            this.rebteOption.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rebteOption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rebteOption_ButtonClick);
            // 
            // FrmCustomerType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 462);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerType";
            this.ShowInTaskbar = false;
            this.Text = "客户分组";
            this.Load += new System.EventHandler(this.FrmCustomerType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rebteOption)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
