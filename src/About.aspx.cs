/*
 * Shows application information in a grid on first load and lets a user upload a file into the
 * site's Temp folder. Page_Load passes the grid, a title entry and the upload control to
 * UtilityDev.ApplicationInfo and binds the list it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using IBatisNet.DataAccess;
using IBatisNet.DataAccess.Configuration;
using System.Security;
using CoreNET.Common.UI;

public partial class About : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Hashtable hash = new Hashtable();
            hash["TITLE"] = "Sistem Informasi Pengelolaan Keuangan Daerah";
            IList arr = UtilityDev.ApplicationInfo(GridView1, hash, File1);
            // The image button is shown or hidden together with the upload control.
            ImageButton1.Visible = File1.Visible;

            GridView1.DataSource = arr;
            GridView1.DataBind();
        }
    }


    protected void ubtn_Save_Click(object sender, EventArgs args)
    {
        //Simpan file
        if (File1.PostedFile != null && File1.PostedFile.ContentLength > 0)
        {
            // GetFileName drops any client-side folder part, so the file is saved directly in
            // Temp.
            string filename = System.IO.Path.GetFileName(File1.PostedFile.FileName);
            string path = Server.MapPath("Temp/") + filename;
            try
            {
                File1.PostedFile.SaveAs(path);
            }
            catch (Exception exp)
            {
                UtilityUI.AddMessage(this.Page, exp);
            }
        }
    }
}
