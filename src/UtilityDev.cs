using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CoreNET.Common;
using CoreNET.Common.Util;
using Talteno.Valid49.Util;

/// <summary>What the developer groups see of the application.</summary>
public class UtilityDev
{
    /// <summary>Rows (item, value) of hash and of this build and session; the file input for developer groups only.</summary>
    public static IList ApplicationInfo(GridView grid, Hashtable hash, HtmlInputFile file)
    {
        HttpContext context = HttpContext.Current;
        HttpSessionState session = context.Session;
        DataTable rows = new DataTable();
        rows.Columns.Add("Item");
        rows.Columns.Add("Value");
        foreach (DictionaryEntry entry in hash)
            rows.Rows.Add(entry.Key, entry.Value);
        rows.Rows.Add("Versi", Assembly.GetExecutingAssembly().GetName().Version);
        rows.Rows.Add("Build", File.GetLastWriteTime(context.Server.MapPath("~/bin/Talteno.Valid49.dll")).ToString("dd/MM/yyyy"));
        rows.Rows.Add("Server", session[ConstantApp.SESSION_SERVER]);
        rows.Rows.Add("Database", session[ConstantApp.SESSION_DB]);
        rows.Rows.Add("User", session["USERID"]);
        grid.Caption = (string)hash["TITLE"];
        file.Visible = !Utility49.IsStandarGroup(context);
        return rows.DefaultView;
    }

    /// <summary>The module name as the menu's tooltip.</summary>
    public static void Analize(string menu, Menu menu1)
    {
        menu1.ToolTip = menu;
    }

    /// <summary>The item and its children enabled, their menu ids added to their tooltips.</summary>
    public static void AnalizeMenu(MenuItem item)
    {
        item.Enabled = true;
        item.ToolTip = (item.ToolTip + " [" + Option.GetMenuId(item.NavigateUrl) + "]").Trim();
        foreach (MenuItem child in item.ChildItems)
            AnalizeMenu(child);
    }
}
