using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AiZhanSpider;
using Entity;
using Xunit;

namespace Tests
{
    public class SpiderTests
    {
        static SpiderTests()
        {
            // The stand-in in stubs/ answers as the proxy of every request, so none leaves the machine.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding to port 0 lets the system pick a free port. The listener is stopped so the
            // site can bind that same port.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Task.Run(() => Assembly.Load("AiZhanSite").EntryPoint.Invoke(null, new object[] { new[] { port.ToString() } }));
            HttpClient.DefaultProxy = new WebProxy(string.Format("http://127.0.0.1:{0}", port));
            // Waits up to about ten seconds (100 tries, 100 ms apart) for the site to accept a
            // connection; if it never does, the loop just ends without throwing.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Dispose();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static List<string> Collect(string site)
        {
            List<string> found = new List<string>();
            Spider spider = new Spider();
            // Each raised keyword is recorded as "Key Index Quote", in the order the events
            // arrive.
            spider.CallKeyWordEvent += new CallKeyWord(key => found.Add(string.Format("{0} {1} {2}", key.Key, key.Index, key.Quote)));
            spider.DoWork(site);
            return found;
        }

        [Fact]
        public void DoWorkRaisesEachKeywordOfEachPageOnce()
        {
            Assert.Equal(new[] { "关键词采集 1200 www.alpha.example", "百度指数 3400 www.alpha.example", "网站排名 560 www.alpha.example", "长尾词 87 www.alpha.example" },
                Collect("www.alpha.example"));
            // Page 2 of this site fails: its request raises nothing, and page 1 is not raised again.
            Assert.Equal(new[] { "外链查询 45 www.gamma.example", "收录查询 230 www.gamma.example" },
                Collect("www.gamma.example"));
            Assert.Empty(Collect("www.nobody.example"));
        }
    }
}
