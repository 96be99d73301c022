/*
 * Checks what the login page shows on a plain GET: a build date, the notice text, the text of
 * MSG.txt, exactly two year options and the default server field. A second GET then shows that the
 * Svr and Sufix query values fill the server and database fields.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class LoginPageTests
{
    [Fact]
    public void OpensWithBuildNoticeYearsAndServer()
    {
        Browser browser = new Browser();
        string html = browser.Get("/Sipkd.aspx");

        // The date comes from the dll's last write time, formatted as in
        // UtilityDev.ApplicationInfo.
        string build = File.GetLastWriteTime(Path.Combine(Browser.Root, "src/bin/Talteno.Valid49.dll")).ToString("dd/MM/yyyy");
        Assert.Contains("Build." + build, html);
        Assert.Contains("SIPKD Akrual saatnya di-update", html);
        Assert.Contains(File.ReadAllText(Path.Combine(Browser.Root, "src/Data/MSG.txt")).Trim(), html);
        Assert.Equal(new[] { "2025", "2026" }, Regex.Matches(html, "<option[^>]*>(\\d+)</option>").Select(m => m.Groups[1].Value));
        Assert.Equal("localhost", browser.Fields()["utxt_server"]);
        // The page is expected to show a file-not-found message that names log.sbt.
        Assert.Contains("Could not find file", html);
        Assert.Contains("log.sbt", html);
        Assert.Matches("<title>\\s*SIPKD\\s*</title>", html);

        browser.Get("/Sipkd.aspx?Svr=dbhost&Sufix=abc");
        Assert.Equal("dbhost", browser.Fields()["utxt_server"]);
        Assert.Equal("abc", browser.Fields()["utxt_dbname"]);
    }
}
