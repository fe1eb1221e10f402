/*
 * A panel of seven quick-range buttons that fill two linked date editors. The constructor places
 * the buttons 52 pixels apart and tags each one with its index into _captions. A click computes
 * start and end dates relative to SysCurrDateTime and writes them into DteStartTime and DteEndTime
 * when those are set. It then raises UclDevDateBtnListButtonClick carrying the button caption.
 * SysCurrDateTime is captured once in the constructor, so it keeps that day unless it is
 * reassigned.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Com.NORDADOR.Ucl
{
    /// <summary>
    /// 快速选择时间段的按钮列表：按系统当前时间设置开始、结束日期后触发单击事件
    /// </summary>
    public class UclDevDateBtnList : PanelControl
    {
        /// <summary>
        /// Order matters: each button's Tag is its index in this array, and btn_Click switches on
        /// those indices.
        /// </summary>
        private static readonly string[] _captions = { "今天", "昨天", "本周", "上周", "本月", "上月", "今年" };

        /// <summary>
        /// 单击按钮事件(日期已设置)
        /// </summary>
        public event ButtonPressedEventHandler UclDevDateBtnListButtonClick;

        public UclDevDateBtnList()
        {
            DateTimeFormat = "yyyy-MM-dd";
            SysCurrDateTime = DateTime.Now;
            for (int i = 0; i < _captions.Length; i++)
            {
                SimpleButton btn = new SimpleButton();
                btn.Text = _captions[i];
                btn.Tag = i;
                btn.Size = new Size(48, 20);
                btn.Location = new Point(i * 52, 0);
                btn.Click += new EventHandler(btn_Click);
                this.Controls.Add(btn);
            }
        }

        /// <summary>
        /// 开始日期控件
        /// </summary>
        public DateEdit DteStartTime { get; set; }

        /// <summary>
        /// 结束日期控件
        /// </summary>
        public DateEdit DteEndTime { get; set; }

        /// <summary>
        /// 日期格式
        /// </summary>
        public string DateTimeFormat { get; set; }

        /// <summary>
        /// 系统当前时间
        /// </summary>
        public DateTime SysCurrDateTime { get; set; }

        /// <summary>
        /// 是否显示在前
        /// </summary>
        public bool IsFront { get; set; }

        /// <summary>
        /// 一天的取值时间段
        /// </summary>
        public string ParamDayTakingTime { get; set; }

        private void btn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = (SimpleButton)sender;
            DateTime today = SysCurrDateTime.Date;
            // Weeks start on Monday. DayOfWeek numbers Sunday as 0, so (d + 6) % 7 gives the days
            // since Monday. A Sunday (0) gives 6 and steps back to the preceding Monday; a
            // Wednesday (3) gives 2.
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);
            // Index 0 needs no case because start and end already equal today.
            DateTime start = today, end = today;
            switch ((int)btn.Tag)
            {
                case 1: start = end = today.AddDays(-1); break;
                case 2: start = monday; end = monday.AddDays(6); break;
                case 3: start = monday.AddDays(-7); end = monday.AddDays(-1); break;
                // Each month end is the first day of the following month minus one day, so short
                // months come out right. Last month runs from the first of the previous month to
                // the day before this month began.
                case 4: start = month; end = month.AddMonths(1).AddDays(-1); break;
                case 5: start = month.AddMonths(-1); end = month.AddDays(-1); break;
                case 6: start = new DateTime(today.Year, 1, 1); end = new DateTime(today.Year, 12, 31); break;
            }
            // Formatting and then parsing drops the time part, so with the default yyyy-MM-dd
            // format the editors receive midnight values.
            if (DteStartTime != null) DteStartTime.EditValue = Convert.ToDateTime(start.ToString(DateTimeFormat));
            if (DteEndTime != null) DteEndTime.EditValue = Convert.ToDateTime(end.ToString(DateTimeFormat));
            if (UclDevDateBtnListButtonClick != null)
                UclDevDateBtnListButtonClick(this, new ButtonPressedEventArgs(new EditorButton(btn.Text)));
        }
    }
}
