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
}
