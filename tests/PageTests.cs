/*
 * Opens other pages, mostly after a login, and checks their content. Covers Restore.aspx with the
 * main page's menu, the Index tree and its node loading, and About.aspx with its info grid and the
 * upload into src/Temp that only developers see.
 */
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
        // ctl00_Pnl1 is the Pnl1 Panel of ListMaster. A name query value adds the balance message
        // here too.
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
        // In 402's URL, & comes out as &amp; because TreeNodeBase.Render attribute-encodes Href.
        // Ids outside the group's rights must not appear at all.
        foreach (string url in new[] { "401\"", "402&amp;name=jurnal\"", "405\"" })
            Assert.Contains("href=\"/Default.aspx?id=" + url, html);
        foreach (string id in new[] { "403", "404", "406", "407" })
            Assert.DoesNotContain("id=" + id, html);
        // Panel.Render writes Title as an h3 and AutoLoad.Url as an iframe src.
        Assert.Contains("<h3>User: Operator Keuangan | Tahun Anggaran 2026 | Tahap: APBD</h3>", html);
        Assert.Contains("<iframe src=\"hidersipkd.html\">", html);
    }

    [Fact]
    public void IndexLoadsTheChildrenOfANode()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        // Reads the NodeID given to the link for id=401, then asks for its children.
        // TreePanel.OnLoad answers with only the handler's nodes and ends the response, so the
        // reply has no form. The children come back as leaf links 402, 403, 404 and 407.
        string node = Regex.Match(browser.Get("/SIPKD/Index.aspx"), "id=\"([^\"]+)\" href=\"/Default.aspx\\?id=401\"").Groups[1].Value;
        string html = browser.Get("/SIPKD/Index.aspx?node=" + node);
        Assert.Equal(new[] { "402", "403", "404", "407" }, Regex.Matches(html, "<a id=\"(\\d+)\"[^>]* class=\"leaf\">").Select(m => m.Groups[1].Value));
        Assert.DoesNotContain("<form", html);
    }

    [Fact]
    public void AboutShowsTheApplicationAndSessionWithoutUploadForStandardUsers()
    {
        Browser browser = new Browser();
        // Before any login, no group exists, so IsStandarGroup is true and the file input stays
        // hidden. The empty user cell renders as &nbsp;.
        string html = browser.Get("/About.aspx");
        Assert.Matches("<caption>\\s*Sistem Informasi Pengelolaan Keuangan Daerah\\s*</caption>", html);
        Assert.Contains("<td>TITLE</td><td>Sistem Informasi Pengelolaan Keuangan Daerah</td>", html);
        Assert.Matches("<td>Versi</td><td>1\\.0\\.0\\.0</td>\\s*</tr><tr>\\s*<td>Build</td><td>\\d\\d/\\d\\d/20\\d\\d</td>", html);
        Assert.Contains("<td>User</td><td>&nbsp;</td>", html);
        Assert.DoesNotContain("type=\"file\"", html);

        browser.Login("operator", "operator1");
        html = browser.Get("/About.aspx");
        Assert.Contains("<td>Database</td><td>V@LID49V6_2026</td>", html);
        Assert.Contains("<td>User</td><td>operator</td>", html);
        Assert.DoesNotContain("type=\"file\"", html);
    }

    [Fact]
    public void AboutSavesTheUploadOfADeveloperInTemp()
    {
        Browser browser = new Browser();
        browser.Login("developer", "developer1");
        Assert.Contains("type=\"file\"", browser.Get("/About.aspx"));
        string temp = Path.Combine(Browser.Root, "src/Temp");
        string[] before = Directory.GetFiles(temp);
        // A click without a file must leave the folder's file list unchanged.
        browser.Post("/About.aspx", Browser.Click("ImageButton1"));
        Assert.Equal(before, Directory.GetFiles(temp));

        string file = "unggah-" + System.Guid.NewGuid() + ".txt";
        // Post sends File1 with the text "<%-- isi --%> " plus the name, so the saved file is
        // compared exactly.
        browser.Post("/About.aspx", Browser.Click("ImageButton1"), file);
        Assert.Equal("<%-- isi --%> " + file, File.ReadAllText(Path.Combine(temp, file)));
        File.Delete(Path.Combine(temp, file));

        string page = "unggah-" + System.Guid.NewGuid() + ".aspx";
        browser.Post("/About.aspx", Browser.Click("ImageButton1"), page);
        // Fetching the uploaded .aspx from /Temp/ must return the raw text, comment marks
        // included.
        Assert.Equal("<%-- isi --%> " + page, browser.Get("/Temp/" + page));
        File.Delete(Path.Combine(temp, page));

        // A 256-character name, 252 letters plus ".txt", must give a message paragraph and save
        // nothing.
        string html = browser.Post("/About.aspx", Browser.Click("ImageButton1"), new string('a', 252) + ".txt");
        Assert.Contains("<p class=\"pesan\">", html);
        Assert.Equal(before, Directory.GetFiles(temp));
    }
}
