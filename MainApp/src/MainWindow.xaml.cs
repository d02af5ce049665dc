/*
 * Collects keyword records for each site the user enters, keeps one record per distinct Key, shows
 * progress in TbMsg and exports the results as an HTML report. StartSpider_Click resets the shared
 * KeyWords list and repeatCount, then runs one Spider per site on a worker task. Each spider
 * raises CallKeyWordEvent, and spider_CallKeyWordEvent either stores the keyword or counts it as a
 * repeat. Background work updates the UI only through Dispatcher.BeginInvoke, which AppendMsg
 * wraps. On construction, a separate task compares the assembly version with a remotely published
 * one and can offer an update page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using AiZhanSpider;
using System.Threading.Tasks;
using CYNEZA.Utility;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Diagnostics;
using Entity;

namespace MainApp
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.Title += "V";
            this.Title += Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The network request and its blocking .Result run on a worker thread, so the window
            // appears without waiting for it.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    HttpClient http = new HttpClient();
                    var result = http.GetStringAsync("http://update.example/AppUpdata.xml").Result;
                    string version = StringHelper.GetStrCentreByIndexOf(result, "<version>", "</version>");
                    // Plain string comparison, so any difference, older or newer, triggers the
                    // prompt.
                    if (version != Assembly.GetExecutingAssembly().GetName().Version.ToString())
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            MessageBoxHelperForWPF.ShowTips("发现可升级版本，单击确定升级！");
                            string url = StringHelper.GetStrCentreByIndexOf(result, "<url>", "</url>");
                            Uri updateUri;
                            // Only absolute http or https URLs with no quote character are passed
                            // on, because the address is wrapped in quotes as one command-line
                            // argument. The window closes whether or not the URL passed these
                            // checks.
                            if (url != null
                                && Uri.TryCreate(url.Trim(), UriKind.Absolute, out updateUri)
                                && (updateUri.Scheme == Uri.UriSchemeHttp || updateUri.Scheme == Uri.UriSchemeHttps)
                                && updateUri.AbsoluteUri.IndexOf('"') < 0)
                            {
                                Process.Start("IEXPLORE.EXE", "\"" + updateUri.AbsoluteUri + "\"");
                            }
                            this.Close();
                        }));
                    }
                }
                catch (Exception ex)
                {
                }
            });
        }

        private void Label_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            Process.Start("IEXPLORE.EXE", "http://www.baidu.com/s?wd=%E5%A4%9C%E8%89%B2%E5%AE%9D%E8%B4%9D");
        }

        private void TbUrl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restores the placeholder only if TbUrl_GotFocus had cleared it and the user left the
            // box empty.
            if (this.TbUrl.Text == "" && IsClearMsg)
            {
                this.TbUrl.Text = "请输入网址，一行一个，如：www.mysite.example";
                this.IsClearMsg = false;
            }
        }

        /// <summary>
        /// Distinct keywords of the current run. The spider handler fills it, and BtnExport_Click
        /// reads it.
        /// </summary>
        private List<KeyWord> KeyWords = new List<KeyWord>();

        private void StartSpider_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.TbMsg.Clear();
                this.KeyWords.Clear();
                this.repeatCount = 0;
                AppendMsg(string.Format("系统正在初始化……\n"));
                // The three controls are toggled, not set, and the matching toggles after the run
                // reverse them, so both groups must stay paired.
                BtnStart.IsEnabled = !BtnStart.IsEnabled;
                this.TbUrl.Text = this.TbUrl.Text.Replace("http://","");
                // Splits on CRLF and drops empty entries, so "a.example\r\n\r\nb.example" gives
                // two sites.
                string[] urls = this.TbUrl.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                this.TbUrl.IsEnabled = !this.TbUrl.IsEnabled;
                this.BtnExport.IsEnabled = !this.BtnExport.IsEnabled;
                Task.Factory.StartNew(() =>
                {
                    // Sites run one after another on this single task, each with a fresh Spider.
                    foreach (string url in urls)
                    {
                        AppendMsg(string.Format("开始采集网站【{0}】百度关键词……\n", url));
                        Spider spider = new Spider();
                        spider.CallKeyWordEvent += new CallKeyWord(spider_CallKeyWordEvent);
                        spider.DoWork(url);
                        AppendMsg(string.Format("网站【{0}】百度关键词采集完毕……\n", url));
                    }
                    AppendMsg(string.Format("所有关键词采集完毕，共采集到关键词【{0}】个，排除重复关键词【{1}】个\n", KeyWords.Count, repeatCount));
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        BtnStart.IsEnabled = !BtnStart.IsEnabled;
                        this.TbUrl.IsEnabled = !this.TbUrl.IsEnabled;
                        this.BtnExport.IsEnabled = !this.BtnExport.IsEnabled;
                    }));
                });
            }
            catch (Exception ex)
            {
                MessageBoxHelperForWPF.ShowWarning(string.Format("发生了一个严重错误，{0}", ex.Message));
            }
        }
        
        /// <summary>
        /// 重复关键词个数
        /// </summary>
        private int repeatCount;

        private void spider_CallKeyWordEvent(KeyWord key)
        {
            // Matches on an exact, case-sensitive Key. The first record is kept, and later ones
            // only raise repeatCount.
            KeyWord k = KeyWords.Find(p => p.Key == key.Key);
            if (k == null)
            {
                KeyWords.Add(key);
                AppendMsg(string.Format("采集到关键词【{0}】，百度指数为【{1}】\n", key.Key, key.Index));
            }
            else
            {
                repeatCount++;
            }
        }

        private void AppendMsg(string msg)
        {
            // Safe to call from any thread. Queued actions run in order, so messages keep their
            // sequence.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.TbMsg.AppendText(msg);
                this.TbMsg.ScrollToEnd();
            }));
        }

        private void TbUrl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private bool IsClearMsg = false;

        private void TbUrl_GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.TbUrl.Text == "请输入网址，一行一个，如：www.mysite.example")
            {
                this.TbUrl.Clear();
                this.IsClearMsg = true;
            }

        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            if (KeyWords.Count < 1)
            {
                MessageBoxHelperForWPF.ShowWarning("没有可导出的关键词！");
                return;
            }
            // The same timestamp goes into the report text and the file name. hh is a 12-hour
            // clock with no AM/PM marker.
            string dt = DateTime.Now.ToString("yyyy-M-d hh-mm-ss");
            // The embedded template holds the {时间} and {结果} placeholders.
            string reportStr = Properties.Resources.export.Replace("{时间}", dt);
            string result = string.Empty;
            foreach (var key in KeyWords)
            {
                result += string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", key.Key, key.Index, key.Quote);
            }
            reportStr = reportStr.Replace("{结果}", result);
            // The path is relative to the current directory. File.WriteAllText throws if the
            // report folder does not exist.
            string fileName = string.Format("report\\{0}.html", dt);
            File.WriteAllText(fileName, reportStr);
            if (MessageBoxResult.Yes == MessageBoxHelperForWPF.ShowYesNoAndTips("关键词报告成功导出到report目录下，是否立即查看报告？"))
            {
                // Opens the report in the program associated with .html files.
                Process.Start(fileName);
            }
        }
    }
}
