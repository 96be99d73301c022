using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PageTests
{
    [Fact]
    public void RestoreShowsTheMenuOfTheMainPage()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        string html = browser.Get("/CalvaRo/Restore.aspx");
        LoginTests.AssertPembukuanMenu(html);
        Assert.Contains("id=\"ctl00_Pnl1\"", html);
        Assert.DoesNotContain("tidak balance", html);
        Assert.Contains("Akun 5030203 tidak balance", browser.Get("/CalvaRo/Restore.aspx?name=x"));
    }

    [Fact]
    public void IndexShowsTheTreeOfTheGroupsRights()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        string html = browser.Get("/SIPKD/Index.aspx");
        foreach (string url in new[] { "401\"", "402&amp;name=jurnal\"", "405\"" })
            Assert.Contains("href=\"/Default.aspx?id=" + url, html);
        foreach (string id in new[] { "403", "404", "406", "407" })
            Assert.DoesNotContain("id=" + id, html);
        Assert.Contains("<h3>User: Operator Keuangan | Tahun Anggaran 2026 | Tahap: APBD</h3>", html);
        Assert.Contains("<iframe src=\"hidersipkd.html\">", html);
    }

    [Fact]
    public void IndexLoadsTheChildrenOfANode()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        string node = Regex.Match(browser.Get("/SIPKD/Index.aspx"), "id=\"([^\"]+)\" href=\"/Default.aspx\\?id=401\"").Groups[1].Value;
        string html = browser.Get("/SIPKD/Index.aspx?node=" + node);
        Assert.Equal(new[] { "402", "403", "404", "407" }, Regex.Matches(html, "<a id=\"(\\d+)\"[^>]* class=\"leaf\">").Select(m => m.Groups[1].Value));
        Assert.DoesNotContain("<form", html);
    }
}
