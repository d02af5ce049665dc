/*
 * Scrapes keyword rankings for one site: DoWork fetches a listing page, extracts numbered page
 * links, then fetches each page and raises CallKeyWordEvent for every keyword link found. One
 * blocking HttpClient serves all requests and is disposed at the end.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Entity;

namespace AiZhanSpider
{
    public delegate void CallMessage(string msg);
    public delegate void CallKeyWord(KeyWord key);

    public class Spider
    {
        public event CallKeyWord CallKeyWordEvent;

        public void DoWork(string siteUrl)
        {
            HttpClient client = new HttpClient();
            string content = string.Empty;
            try
            {
                // If this fails, content stays empty, so no page links match and nothing is
                // raised.
                content = client.GetStringAsync("http://www.aizhan.com/baidu/" + siteUrl + "/position/").Result;
            }
            catch (Exception e)
            {
                
            }

            // Group 1 captures the page number, e.g. 3 from href="/baidu/x/3/position/".
            Regex regex = new Regex("<a href=\"/baidu/" + siteUrl + "/(\\d+)/position/\">(.*?)</a>");

            MatchCollection matches = regex.Matches(content);



            for (int i = 0; i < matches.Count; i++)
            {
                // Placeholder order is swapped: {1} takes the site and {0} the page number.
                string pageUrl = string.Format("http://baidurank.aizhan.com/baidu/{1}/{0}/position/",
                    matches[i].Groups[1].Value, siteUrl);

                try
                {
                    // If a page request fails, content is emptied, so that page raises nothing.
                    content = client.GetStringAsync(pageUrl).Result;
                }
                catch (Exception e)
                {
                    content = string.Empty;
                }
                
                regex = new Regex(
                    "<a target=\"_blank\" href=\"http://ci.aizhan.com/(.*?)/\">(\\d+)</a>");

                MatchCollection pageMatches = regex.Matches(content);

                foreach (Match pageMatch in pageMatches)
                {
                    // There is no null check here, so a handler must be attached whenever a page
                    // yields matches.
                    CallKeyWordEvent(new KeyWord
                        {
                            Key = pageMatch.Groups[1].Value,
                            Index = pageMatch.Groups[2].Value,
                            Quote = siteUrl
                        });
                }


            }
            client.Dispose();
        }
    }
}
