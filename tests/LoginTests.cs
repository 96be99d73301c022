/*
 * Logs in through Browser with different users, passwords, module buttons and years. Checks the
 * redirect that follows, and the menu, messages and blocking each case gives. AssertPembukuanMenu
 * is shared with PageTests.
 */
using System.Net;
using Xunit;

public class LoginTests
{
    /// <summary>The pembukuan menu of user operator at tahap 2: rights, ALL, DEV, tahap and empty groups applied.</summary>
    internal static void AssertPembukuanMenu(string html)
    {
        // These checks also cover the user line, with the user's name, year 2026 and the tahap
        // name.
        foreach (string item in new[] { ">Jurnal<", ">Jurnal Umum<", ">Neraca Saldo<", "User: Operator Keuangan | Tahun Anggaran 2026 | Tahap: APBD<" })
            Assert.Contains(item, html);
        // DoesNotContain searches the whole page, so these items must be absent from the markup,
        // not just disabled.
        foreach (string item in new[] { "Buku Besar", "Laporan Arus Kas", "Posting Saldo Awal", "Tutup Buku" })
            Assert.DoesNotContain(item, html);
    }

    [Fact]
    public void LoginOpensTheMenuOfTheModule()
    {
        Browser browser = new Browser();
        // Browser does not follow redirects, so the 302 and its Location are read here directly.
        Assert.Equal(HttpStatusCode.Found, browser.Login("operator", "operator1").StatusCode);
        Assert.Equal("/Default.aspx", browser.Response.Headers.Location.ToString());
        AssertPembukuanMenu(browser.Get("/Default.aspx"));

        // Another module button gives a menu with Pengguna and with no journal items.
        browser.Login("operator", "operator1", "ubtn_okkkkk");
        string html = browser.Get("/Default.aspx");
        Assert.Contains(">Pengguna<", html);
        Assert.DoesNotContain("Otorisasi Menu", html);
        Assert.DoesNotContain("Jurnal", html);
    }

    [Fact]
    public void YearChoosesTheDatabaseAndEvenTahapNamesApbd()
    {
        Browser browser = new Browser();
        // With year 2026 the tahap is named APBD. With 2025 the same user sees Rancangan APBD and
        // an APBD Perubahan item, so the year decides which data is read.
        browser.Login("operator", "operator1", "ubtn_ok");
        string html = browser.Get("/Default.aspx");
        Assert.Contains(">APBD<", html);
        Assert.Contains("Tahap: APBD<", html);

        browser.Login("operator", "operator1", "ubtn_ok", "2025");
        html = browser.Get("/Default.aspx");
        Assert.Contains(">APBD Perubahan<", html);
        Assert.Contains("Tahun Anggaran 2025 | Tahap: Rancangan APBD<", html);
    }

    [Fact]
    public void WrongPasswordsBlockAStandardUserOnly()
    {
        Browser browser = new Browser();
        // Each wrong password counts the chances down as 5 - i, from 4 to 1. The fifth blocks the
        // user; after that even the right password gets a 200 with the block message instead of a
        // redirect.
        for (int i = 1; i < 5; i++)
        {
            browser.Login("bendahara", "salah");
            Assert.Contains("User atau Password yang anda masukkan salahAnda mempunyai " + (5 - i) + " kali kesempatan", browser.Html);
        }
        browser.Login("bendahara", "salah");
        Assert.Contains("User atau Password yang anda masukkan salahUser anda di blokir oleh sistem", browser.Html);
        Assert.Equal(HttpStatusCode.OK, browser.Login("bendahara", "bendahara1").StatusCode);
        Assert.Contains("User anda di blokir oleh sistem", browser.Html);

        // admin is never blocked, even after six wrong passwords. It still logs in with a 302 when
        // its password is then left empty.
        for (int i = 0; i < 6; i++)
        {
            browser.Login("admin", "salah");
            Assert.Contains("User atau Password yang anda masukkan salah<", browser.Html);
        }
        Assert.Equal(HttpStatusCode.Found, browser.Login("admin", "").StatusCode);
    }

    [Fact]
    public void RefusesEmptyPasswordUnknownUserAndQuotes()
    {
        Browser browser = new Browser();
        browser.Login("operator", "");
        Assert.Contains("Password Tidak Boleh Kosong!", browser.Html);
        browser.Login("tamu", "tamu");
        Assert.Contains("User/Password yang anda masukkan salah", browser.Html);
        // A quote or -- in a posted value is what Fraud.CekFraud throws on. This login must answer
        // 200 without any wrong-password text.
        Assert.Equal(HttpStatusCode.OK, browser.Login("operator'--", "operator1").StatusCode);
        Assert.DoesNotContain("salah", browser.Html);
    }

    [Fact]
    public void DeveloperSeesEveryItemWithItsMenuId()
    {
        Browser browser = new Browser();
        browser.Login("developer", "developer1");
        string html = browser.Get("/Default.aspx");
        // The menu tooltip is the module name, from UtilityDev.Analize. Item tooltips get their
        // ids from AnalizeMenu: an empty tooltip plus " [406]" trims to "[406]". Items hidden from
        // the operator appear here.
        Assert.Contains("title=\"pembukuan\"", html);
        Assert.Contains("title=\"[406]\"", html);
        Assert.Contains(">Posting Saldo Awal<", html);
        Assert.Contains(">Buku Besar<", html);
    }

    [Fact]
    public void NamedPembukuanPageChecksTheBalance()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        // Without name= no balance message appears. With it, accounts under 5030203 show the
        // Utility49.CekBalance text, debet 75.00 against kredit 25.00, while 50301 and 5030201
        // must not be reported.
        Assert.DoesNotContain("tidak balance", browser.Get("/Default.aspx?id=402"));
        string html = browser.Get("/Default.aspx?id=402&name=jurnal");
        Assert.Contains("Akun 5030203 tidak balance: debet 75.00, kredit 25.00", html);
        Assert.DoesNotContain("Akun 50301 ", html);
        Assert.DoesNotContain("Akun 5030201 ", html);
    }

    [Fact]
    public void KoneksiForgetsTheUserAndPerencanaanOpensModulMR()
    {
        Browser browser = new Browser();
        browser.Login("operator", "operator1");
        // After a login, the login page keeps the user id in its field.
        browser.Get("/Sipkd.aspx");
        Assert.Equal("operator", browser.Fields()["utxt_Userid"]);

        browser.Login("operator", "operator1");
        // ubtn_koneksi redirects back to Sipkd.aspx and clears the user field. ImageButton1
        // redirects to an absolute sipkdmr address.
        browser.Post("/Sipkd.aspx", Browser.Click("ubtn_koneksi"));
        Assert.Equal("/Sipkd.aspx", browser.Response.Headers.Location.ToString());
        browser.Get("/Sipkd.aspx");
        Assert.Equal("", browser.Fields()["utxt_Userid"]);

        browser.Post("/Sipkd.aspx", Browser.Click("ImageButton1"));
        Assert.Equal("http://localhost:8080/sipkdmr/", browser.Response.Headers.Location.ToString());
    }
}
