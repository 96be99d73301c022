using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

/// <summary>Drives the site at http://localhost:8080 as a browser would: cookies kept, forms posted back.</summary>
public class Browser
{
    /// <summary>
    /// Four folders up from the test output folder. The tests expect src to sit directly under this
    /// root.
    /// </summary>
    public static readonly string Root = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../.."));

    /// <summary>
    /// AllowAutoRedirect is off so tests can read the 302 status and Location header themselves.
    /// The CookieContainer keeps the session cookie from one request to the next.
    /// </summary>
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri("http://localhost:8080") };

    public HttpResponseMessage Response { get; private set; }
    public string Html { get; private set; }
    /// <summary>
    /// This holds the last page that carried __VIEWSTATE. Redirects and tree fragments leave it
    /// unchanged, so a later Post still sends the last real form.
    /// </summary>
    private string form = "";

    public string Get(string url)
    {
        return Read(client.GetAsync(url).Result);
    }

    /// <summary>The hidden, text and password fields of the last page shown with a form.</summary>
    public Dictionary<string, string> Fields()
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        // Later inputs with the same name overwrite earlier ones. An input without a value
        // attribute gives "".
        foreach (Match input in Regex.Matches(form, "<input [^>]*type=\"(hidden|text|password)\"[^>]*>"))
            fields[Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        return fields;
    }

    /// <summary>Posts the last form shown back to url with its fields, overridden by values; with file an upload of File1.</summary>
    public string Post(string url, Dictionary<string, string> values, string file = null)
    {
        MultipartFormDataContent content = new MultipartFormDataContent();
        Dictionary<string, string> fields = Fields();
        foreach (KeyValuePair<string, string> value in values)
            fields[value.Key] = value.Value;
        foreach (KeyValuePair<string, string> field in fields)
            content.Add(new StringContent(field.Value), field.Key);
        if (file != null)
            content.Add(new StringContent("<%-- isi --%> " + file), "File1", file);
        return Read(client.PostAsync(url, content).Result);
    }

    /// <summary>The fields an image button posts when clicked.</summary>
    public static Dictionary<string, string> Click(string button)
    {
        // ASP.NET counts an ImageButton as clicked when name.x and name.y are posted. Any
        // coordinates work.
        return new Dictionary<string, string> { [button + ".x"] = "1", [button + ".y"] = "1" };
    }

    /// <summary>Logs in on the login page with the module button given.</summary>
    public HttpResponseMessage Login(string userid, string pwd, string button = "ubtn_okkkk", string year = "2026")
    {
        // Fetching the page first fills form with the login page's view state, which Post sends
        // back.
        Get("/Sipkd.aspx");
        Dictionary<string, string> values = new Dictionary<string, string> { ["utxt_Userid"] = userid, ["utxt_Pwd"] = pwd, ["uddl_Thn"] = year };
        foreach (KeyValuePair<string, string> click in Click(button))
            values[click.Key] = click.Value;
        Post("/Sipkd.aspx", values);
        return Response;
    }

    private string Read(HttpResponseMessage response)
    {
        Response = response;
        Html = response.Content.ReadAsStringAsync().Result;
        if (Html.Contains("__VIEWSTATE")) form = Html;
        return Html;
    }
}
