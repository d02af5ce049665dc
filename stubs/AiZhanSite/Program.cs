// Stand-in for the ranking site (www.aizhan.com, baidurank.aizhan.com) and the update server
// (update.example), which can't be reached here. It listens on 127.0.0.1 only, on the port given
// as its first argument, and clients reach it as their HTTP proxy, so it answers by the host asked
// for. Pages are built on each request from keywords.txt, a line per keyword: site,page,keyword,index.
using System.Text;
using System.Text.RegularExpressions;

string dir = AppContext.BaseDirectory;
var app = WebApplication.Create();

app.Run(async context =>
{
    string host = context.Request.Host.Host;
    string path = context.Request.Path.Value;
    string[][] rows = File.ReadAllLines(Path.Combine(dir, "keywords.txt"))
        .Where(line => line.Trim() != "" && !line.StartsWith("#"))
        .Select(line => line.Split(','))
        .ToArray();
    string body = null;
    string contentType = "text/html; charset=utf-8";
    Match match;

    if (host == "update.example" && path == "/AppUpdata.xml")
    {
        body = File.ReadAllText(Path.Combine(dir, "AppUpdata.xml"));
        contentType = "text/xml; charset=utf-8";
    }
    else if (host == "www.aizhan.com" && (match = Regex.Match(path, "^/baidu/([^/]+)/position/$")).Success)
    {
        // One link for each page from 1 to the highest page the data holds for the site.
        string site = match.Groups[1].Value;
        int pages = rows.Where(row => row[0] == site).Select(row => int.Parse(row[1])).DefaultIfEmpty(0).Max();
        StringBuilder html = new StringBuilder("<html><body>\n");
        for (int n = 1; n <= pages; n++)
        {
            html.AppendFormat("<a href=\"/baidu/{0}/{1}/position/\">{1}</a>\n", site, n);
        }
        body = html.Append("</body></html>\n").ToString();
    }
    else if (host == "baidurank.aizhan.com" && (match = Regex.Match(path, "^/baidu/([^/]+)/(\\d+)/position/$")).Success)
    {
        string[][] pageRows = rows.Where(row => row[0] == match.Groups[1].Value && row[1] == match.Groups[2].Value).ToArray();
        if (pageRows.Length > 0)
        {
            StringBuilder html = new StringBuilder("<html><body><table>\n");
            foreach (string[] row in pageRows)
            {
                html.AppendFormat("<tr><td><a target=\"_blank\" href=\"http://ci.aizhan.com/{0}/\">{1}</a></td></tr>\n", row[2], row[3]);
            }
            body = html.Append("</table></body></html>\n").ToString();
        }
    }

    if (body == null)
    {
        context.Response.StatusCode = 404;
        return;
    }
    context.Response.ContentType = contentType;
    await context.Response.WriteAsync(body);
});

app.Run(string.Format("http://127.0.0.1:{0}", args[0]));
