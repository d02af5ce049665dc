/*
 * Shows one page of rows at a time in a ListView the owner supplies, with a count label and four
 * navigation buttons. The owner sets LtView, subscribes GetPageDataEvent and GetDataCountEvent,
 * and calls UpdatePageData. That call fetches the current page, reads the total, works out the
 * page count and sets the label and every button. The click handlers only move the zero-based
 * nowPage and call UpdatePageData again, so all display state is rebuilt in that one method.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;



namespace CYNEZA.Utility
{
    //获取从第start项起的count项数据
    public delegate IEnumerable GetPageData(int start, int count);
    //获取数据总条数
    public delegate int GetDataCount();

    public partial class ListViewPageHaveStyleControl:UserControl
    {
        //数据条数
        private int dataCount;

        //总页数
        private int sumPage;

        //当前页
        private int nowPage;

        //每页显示行数
        private int everyPage;

        //ListView显示列表控件
        private ListView ltView;
        public ListViewPageHaveStyleControl()
        {
            // Rows per page until EveryPage is set.
            everyPage = 50;
            InitializeComponent();
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public int NowPage
        {
            get
            {
                return nowPage;
            }
            // The value is zero-based and not range-checked, and a change shows only after
            // UpdatePageData runs.
            set
            {
                nowPage = value;
            }
        }

        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int EveryPage
        {
            get
            {
                return everyPage;
            }
            // Must be nonzero, as UpdatePageData divides by it.
            set
            {
                everyPage = value;
            }
        }

        /// <summary>
        /// 获取ListView控件列表显示控件
        /// </summary>
        public ListView LtView
        {
            get
            {
                return ltView;
            }
            set
            {
                ltView = value;
            }
        }

        /// <summary>
        /// 绑定获取要显示数据项接口函数
        /// </summary>
        private GetPageData getPageDataDelegate;
        /// <summary>
        /// 获取数据页接口函数
        /// </summary>
        public event GetPageData GetPageDataEvent
        {
            // Handlers are stored in the private delegate so UpdatePageData can call it and use
            // its result. With several handlers, the last one's return value is used.
            add
            {
                getPageDataDelegate += value;
            }
            remove
            {
                getPageDataDelegate -= value;
            }
        }

        /// <summary>
        /// 绑定获取要显示数据项条数接口函数
        /// </summary>
        private GetDataCount getDataCountDelegate;
        /// <summary>
        /// 获取数据条数
        /// </summary>
        public event GetDataCount GetDataCountEvent
        {
            add
            {
                getDataCountDelegate += value;
            }
            remove
            {
                getDataCountDelegate -= value;
            }
        }

        /// <summary>
        /// 显示页，执行获取页数据函数
        /// </summary>
        public void UpdatePageData()
        {
            // Clearing first makes the ListView rebind even when the handler returns the same
            // collection object.
            ltView.ItemsSource = null;
            // The start index skips the rows of earlier pages: with 50 per page, nowPage 2 asks
            // for 50 rows starting at row 100.
            ltView.ItemsSource = getPageDataDelegate(everyPage * nowPage, everyPage);
            dataCount = getDataCountDelegate();
            // Rounds up: 101 rows at 50 per page give 2, plus one for the leftover row, so 3
            // pages. No rows give 0 pages, and all buttons are disabled.
            sumPage = dataCount / everyPage;
            if (dataCount % everyPage > 0)
            {
                sumPage++;
            }
            lbCount.Content = string.Format("共{0}项,每页{1}项,当前第{2}页,共{3}页",
                dataCount, everyPage, nowPage + 1, sumPage);
            //只显示一页时,首页、末页、前一页、后一页都不能启用
            if (sumPage < 2)
            {
                btnHome.IsEnabled = false;
                btnLast.IsEnabled = false;
                btnNext.IsEnabled = false;
                btnEnd.IsEnabled = false;
            }
            else
            {
                //当前页为第一页时,首页、前一页不能启用
                if (nowPage == 0)
                {
                    btnHome.IsEnabled = false;
                    btnLast.IsEnabled = false;
                    btnNext.IsEnabled = true;
                    btnEnd.IsEnabled = true;
                }
                else
                {
                    //当前页为最后一页时,后一页、末页不能启用
                    if (nowPage == sumPage - 1)
                    {
                        btnHome.IsEnabled = true;
                        btnLast.IsEnabled = true;
                        btnNext.IsEnabled = false;
                        btnEnd.IsEnabled = false;
                    }
                    else
                    {
                        btnHome.IsEnabled = true;
                        btnLast.IsEnabled = true;
                        btnNext.IsEnabled = true;
                        btnEnd.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            // UpdatePageData sets all four buttons again from the new page, so this state lasts
            // only until that call.
            btnHome.IsEnabled = false;
            nowPage = 0;
            UpdatePageData();
        }

        /// <summary>
        /// 前一页
        /// </summary>
        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            // btnLast is the previous-page button and is enabled only when nowPage is not 0.
            btnLast.IsEnabled = false;
            nowPage--;
            UpdatePageData();
        }

        /// <summary>
        /// 后一页
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            btnNext.IsEnabled = false;
            nowPage++;
            UpdatePageData();
        }

        /// <summary>
        /// 末页
        /// </summary>
        private void btnEnd_Click(object sender, RoutedEventArgs e)
        {
            btnEnd.IsEnabled = false;
            // Uses sumPage from the last UpdatePageData, so a total that changed since then is
            // counted only by this refresh.
            nowPage = sumPage - 1;
            UpdatePageData();
        }
    }
}
