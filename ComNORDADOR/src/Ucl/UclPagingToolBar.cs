/*
 * A paging bar that holds the page state, shows it in a label and raises PageIndexChanged to ask
 * the owner for a page. The four buttons go through MoveToPage, which sets the page index and the
 * zero-based start row, refreshes the label, and then raises the event with the old page, new page
 * and start row. RecordCount is assigned from outside and recomputes PageCount. The PageIndex and
 * PageCount setters only store and redraw; they never raise the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Com.NORDADOR.Ucl
{
    /// <summary>
    /// 页码改变事件
    /// </summary>
    /// <param name="oldPageIndex">原页码</param>
    /// <param name="newPageIndex">新页码</param>
    /// <param name="startRecordIndex">新页的开始行数(从0起)</param>
    public delegate bool PageIndexChangeDelegate(int oldPageIndex, int newPageIndex, int startRecordIndex);

    /// <summary>
    /// 分页工具条：首页、上一页、下一页、末页及页数、记录数
    /// </summary>
    public class UclPagingToolBar : PanelControl
    {
        private SimpleButton btnFirst = new SimpleButton();
        private SimpleButton btnPrevious = new SimpleButton();
        private SimpleButton btnNext = new SimpleButton();
        private SimpleButton btnLast = new SimpleButton();
        private LabelControl lblInfo = new LabelControl();

        private int _pageIndex = 1;
        private int _pageSize = 20;
        private int _pageCount = 1;
        private int _recordCount = 0;
        private int _startRecordIndex = 0;

        /// <summary>
        /// 页码改变事件
        /// </summary>
        public event PageIndexChangeDelegate PageIndexChanged;

        public UclPagingToolBar()
        {
            SimpleButton[] buttons = { btnFirst, btnPrevious, btnNext, btnLast };
            string[] texts = { "首 页", "上一页", "下一页", "末 页" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Size = new Size(60, 22);
                buttons[i].Location = new Point(4 + i * 64, 2);
                this.Controls.Add(buttons[i]);
            }
            lblInfo.Location = new Point(270, 6);
            lblInfo.AutoSize = true;
            this.Controls.Add(lblInfo);
            btnFirst.Click += delegate { MoveFirstPage(); };
            // Previous and Next do nothing at the edges. First and Last always move and always
            // raise the event, even when already on that page, which is what lets MoveFirstPage
            // act as a requery.
            btnPrevious.Click += delegate { if (PageIndex > 1) MoveToPage(PageIndex - 1); };
            btnNext.Click += delegate { if (PageIndex < PageCount) MoveToPage(PageIndex + 1); };
            btnLast.Click += delegate { MoveToPage(PageCount); };
            ShowInfo();
        }

        /// <summary>
        /// 当前页码(从1起)
        /// </summary>
        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; ShowInfo(); }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            // Reassigning RecordCount to its own value recomputes PageCount for the new size. The
            // current page and start row are left unchanged.
            set { _pageSize = value; RecordCount = _recordCount; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; ShowInfo(); }
        }

        /// <summary>
        /// 总记录数，设置时重算总页数
        /// </summary>
        public int RecordCount
        {
            get { return _recordCount; }
            set
            {
                _recordCount = value;
                // This is ceiling division with a minimum of one page. For example, 45 records at
                // 20 per page gives (45 + 19) / 20 = 3 pages, and 0 records gives 1. PageSize must
                // be positive because it is the divisor.
                _pageCount = Math.Max(1, (value + _pageSize - 1) / _pageSize);
                ShowInfo();
            }
        }

        /// <summary>
        /// 当前页的开始行数(从0起)
        /// </summary>
        public int StartRecordIndex
        {
            get { return _startRecordIndex; }
            set { _startRecordIndex = value; }
        }

        /// <summary>
        /// 转到首页(重新查询)
        /// </summary>
        public void MoveFirstPage()
        {
            MoveToPage(1);
        }

        private void MoveToPage(int pageIndex)
        {
            int oldPageIndex = _pageIndex;
            _pageIndex = pageIndex;
            // The start row is zero-based: page 3 at 20 per page gives (3 - 1) * 20 = 40.
            _startRecordIndex = (pageIndex - 1) * _pageSize;
            ShowInfo();
            // The label is refreshed before the event is raised, so it already shows the new page
            // while the handler runs.
            if (PageIndexChanged != null)
                PageIndexChanged(oldPageIndex, pageIndex, _startRecordIndex);
        }

        private void ShowInfo()
        {
            lblInfo.Text = string.Format("第 {0}/{1} 页，每页 {2} 条，共 {3} 条记录", _pageIndex, _pageCount, _pageSize, _recordCount);
        }
    }
}
