/*
 * Shows an imported file's name, row count and contents in a read-only grid. After laying out the
 * controls, the constructor adds one grid column per DataColumn, captioned and bound by the
 * column's name. Only then does it set the table as the data source.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.NORDADOR.FormBase;

namespace Com.NORDADOR.Other
{
    /// <summary>
    /// 导入文件信息：显示导入文件的名称和读取到的数据
    /// </summary>
    public class FrmImpFileInfo : FrmBase
    {
        #region 自动生成代码

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblFileName);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(500, 30);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(10, 8);
            this.lblFileName.Name = "lblFileName";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FrmImpFileInfo
            // 
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmImpFileInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入文件信息";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 显示导入的文件及读取的数据
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="tblFileInfo">读取的数据</param>
        public FrmImpFileInfo(string fileName, DataTable tblFileInfo)
        {
            InitializeComponent();
            // tblFileInfo must not be null, because its row count is read here first.
            lblFileName.Text = string.Format("文件：{0}    共读取 {1} 行", fileName, tblFileInfo.Rows.Count);
            foreach (DataColumn dc in tblFileInfo.Columns)
            {
                DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
                column.Caption = dc.ColumnName;
                column.FieldName = dc.ColumnName;
                column.Visible = true;
                // VisibleIndex follows Ordinal, so the grid shows columns in table order.
                column.VisibleIndex = dc.Ordinal;
                this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { column });
            }
            gridControl1.DataSource = tblFileInfo;
        }
    }
}
