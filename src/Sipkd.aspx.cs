/*
 * Runs a login page. On first load, Page_Load shows build and update notices and configures the
 * data access layer once per application. It fills the server, suffix and year fields from query
 * values and settings, then empties the session. It then reads a signature file and, if its init
 * key is accepted, stores it with the server and database in session and writes its name into
 * configuration. The OK handler builds the yearly database name, loads the user, compares the
 * encoded password and counts failed tries toward a block. On success it fills session and
 * application state and redirects according to the theme setting.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using CoreNET.Common;
using CoreNET.Common.Base;
using CoreNET.Common.BO;
using CoreNET.Common.UI;
using IBatisNet.DataAccess;
using IBatisNet.DataAccess.Configuration;
using Talteno.Valid49;
using Talteno.Valid49.BO;
using Talteno.Valid49.Util;
using DataSession = Talteno.Valid49.BO.DataSession;

public partial class Sipkd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Errors in the build label, update notice or message text are swallowed, so the rest of
        // the page still loads.
        try
        {
            //ini get info version file
            string strCurPath = MapPath("~/bin/Talteno.Valid49.dll");
            // The build label comes from the last write time of the main library in bin, formatted
            // day/month/year.
            FileInfo fileinfo = new FileInfo(strCurPath);
            DateTime BuildDate = fileinfo.LastWriteTime;
            ulbl_tglapp.Text = "Build." + BuildDate.ToString("dd/MM/yyyy");

            DateTime LastUpdate = new DateTime(2025, 6, 10);
            DateTime rightNow = DateTime.Now;

            TimeSpan diff = rightNow.Subtract(LastUpdate);
            int hari = (int)diff.TotalDays;
            // Days left in a 360-day window (12 × 30), counted from a fixed reference date. For
            // example, 350 days after it gives exp = 10, so the notice shows. At 359 days exp = 1,
            // which also sets the expiry flag. At 100 days exp = 260, and the notice labels are
            // blanked.
            int exp = (12 * 30) - hari;
            if (exp <= 14)
            {
                ulbl_tglapp0.Text = "@supportteam:";
                // The flag is only ever set to true on this page; nothing here sets it back to
                // false.
                if (exp <= 2) Utility49.SESSION_EXP = true;
                ulbl_tglapp01.Text = "SIPKD Akrual saatnya di-update";
                ulbl_tglapp02.Text = "Keep Calm and Call HelpdeskSIPKD";
            }
            else
            {
                ulbl_tglapp0.Text = "";
                ulbl_tglapp01.Text = "";
                ulbl_tglapp02.Text = "";
            }

            // Showtext runs inside this try, but it also catches its own errors.
            Showtext();
        }
        catch (Exception)
        {
            
        }

        // The DAO configuration file name doubles as the application-state key that marks the data
        // access layer as configured.
        string dao = "dao.config";

        if (!Page.IsPostBack)
        {
            // Session.Timeout is in minutes, so this keeps sessions for 60 hours.
            Session.Timeout = 3600;
            int yy = DateTime.Now.Year;

            // The update feed is read only when the query string has cek=y; any failure while
            // reading it is ignored.
            if (Request["cek"] == "y")
            {
                string url = ConfigurationManager.AppSettings["urlupdate"];
                try
                {
                    using (XmlReader reader = XmlReader.Create(url))
                    {

                        // Each pass jumps to the next update element and reads its app, modul,
                        // versi and release attributes.
                        while (reader.Read())
                        {
                            reader.ReadToFollowing("update");
                            reader.MoveToAttribute("app");
                            string app = reader.Value;
                            reader.MoveToAttribute("modul");
                            string modul = reader.Value;
                            reader.MoveToAttribute("versi");
                            string versi = reader.Value;
                            reader.MoveToAttribute("release");
                            string release = reader.Value;
                        }
                    }
                }
                catch (Exception e1)
                {

                }
            }

            string listtheme = ConfigurationManager.AppSettings["listtheme"];

            // With no db query value, the year list holds the current year plus and minus five
            // (eleven entries). Otherwise it holds the comma-separated values with empty entries
            // dropped, so "a,,b" gives two items.
            string db = Page.Request["db"];
            if (db == null || db == "")
            {
                uddl_Thn.Items.Clear();
                for (int a = yy - 5; a <= yy + 5; a++)
                {
                    uddl_Thn.Items.Add(a.ToString());
                }
                uddl_Thn.Text = yy.ToString();
            }
            else
            {
                string[] cs = db.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                uddl_Thn.Items.Clear();
                for (int a = 0; a < cs.Length; a++)
                {
                    uddl_Thn.Items.Add(cs[a]);
                }
                uddl_Thn.Text = yy.ToString();
            }

            // The user id is copied into the textbox now because the session is emptied further
            // down.
            WebuserControl datauser = (WebuserControl)Session["DataUser"];
            if (datauser != null)
                utxt_Userid.Text = datauser.Userid;

            try
            {
                // Configures the data access layer on the first load in the application, or again
                // whenever a mode query value is present. The catch below removes the marker, so a
                // failed setup is retried on the next load.
                if (Application[dao] == null || Request["mode"] != null)
                {
                    // Initialize the DataSource
                    DomDaoManagerBuilder builder = new DomDaoManagerBuilder();
                    builder.Configure(dao);
                    Application[dao] = "1";
                }

                // The server comes from the Svr query value, or else from the strSvr setting, with
                // "." used when that setting is an empty string.
                if (Page.Request["Svr"] != null && Page.Request["Svr"] != "")
                {
                    utxt_server.Text = Page.Request["Svr"];
                }
                else
                {
                    string s = ConfigurationManager.AppSettings["strSvr"];
                    if (s == "")
                    {
                        utxt_server.Text = ".";
                    }
                    else
                    {
                        utxt_server.Text = s;
                    }
                }

                // A Sufix query value pre-fills the database suffix field that the login handler
                // uses.
                if (Page.Request["Sufix"] != null && Page.Request["Sufix"] != "")
                {
                    utxt_dbname.Text = Page.Request["Sufix"];
                }

                string server = utxt_server.Text;
                string db2 = "";

                string year = yy.ToString();
                uddl_Thn.Text = year;
                year = null;
                // Clears every session value, including the user read above, before this load
                // stores its own event-log, server and database values.
                Session.RemoveAll();
                GC.Collect();
                
                year = uddl_Thn.Text;
                // The database name stored in session comes from the strDb setting, not from the
                // year dropdown.
                db2 = ConfigurationManager.AppSettings["strDb"];

                string event_log = ConfigurationManager.AppSettings["eventlog"];
                Session[ConstantApp.SESSION_EVENT] = event_log;

                try
                {
                    string path = MapPath("~/log.sbt");
                    string image = MapPath("~/Images/logo.gif");

                    SoftwareBit2 sb2 = new SoftwareBit2();
                    // The signature file is loaded before its init key is checked; a read or cast
                    // failure is handled by the catch below.
                    sb2.ReadObject(path);
                    
                    // Both accepted init keys run the same steps. Each keeps the signature object,
                    // server and database in session, sets the page title, and writes the name
                    // from the file into the pemda_l config entry.
                    if (sb2.Initkey.Equals(SoftwareBit2.INITKEYAKB))
                    {
                        Session["SAVE_PEMDA"] = sb2;
                        Session[ConstantApp.SESSION_SERVER] = server;
                        Session[ConstantApp.SESSION_DB] = db2;
                        Title = "SIPKD " + sb2.NamaPemda;
                        sb2.SaveLog(image);
                        PemdaControl wc = new PemdaControl();
                        wc.Configid = "pemda_l";
                        wc.Configval = sb2.NamaPemda;
                        wc.Update("");
                        try
                        {
                            var pemdaid = true;
                            Session["pemdaid"] = pemdaid;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    else if (sb2.Initkey.Equals(SoftwareBit2.INITKEYNSTR))
                    {
                        Session["SAVE_PEMDA"] = sb2;
                        Session[ConstantApp.SESSION_SERVER] = server;
                        Session[ConstantApp.SESSION_DB] = db2;
                        Title = "SIPKD " + sb2.NamaPemda;
                        sb2.SaveLog(image);
                        PemdaControl wc = new PemdaControl();
                        wc.Configid = "pemda_l";
                        wc.Configval = sb2.NamaPemda;
                        wc.Update("");
                        try
                        {
                            var pemdaid = true;
                            Session["pemdaid"] = pemdaid;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    else
                    {
                        // Any other init key only shows a message, and server and database are not
                        // put in session here.
                        UtilityUI.AddMessage(this.Page, "File signature software tidak valid, hubungi help desk SIPKD untuk mendapatkan file signature software untuk setiap Pemda yang berbeda!");
                    }

                }
                catch (Exception ex)
                {
                    // Known failure texts get an extra explanatory message; the raw exception
                    // message is added in every case after them.
                    if (UtilityUI.GetExceptionMessage(ex).Contains("Login failed for user"))
                    {
                        UtilityUI.AddMessage(this.Page, "Database " + db2 + " tidak ada atau password database tidak sesuai! Hubungi help desk SIPKD untuk mendapatkan password dari User ID : " + this.Page.Session["u53r1d"].ToString() + " Password : " + this.Page.Session["p@$$w0rd"].ToString());
                    }

                    if (UtilityUI.GetExceptionMessage(ex).Contains("Unable to cast object"))
                    {
                        UtilityUI.AddMessage(this.Page, "File signature software tidak valid, hubungi help desk SIPKD untuk mendapatkan file signature software untuk setiap Pemda yang berbeda!");
                    }
                    UtilityUI.AddMessage(this.Page, ex.Message);
                }

               
                // Replaces the year list built above with every entry returned by
                // TahunControl.View("All"), using Nmtahun as both text and value. If anything
                // earlier in this try throws, the earlier list stays.
                TahunControl myTahun = new TahunControl();
                IList myList = myTahun.View("All");
                
                uddl_Thn.Items.Clear();
                uddl_Thn.DataSource = myList;
                uddl_Thn.DataTextField = "Nmtahun";
                uddl_Thn.DataValueField = "Nmtahun";
                uddl_Thn.DataBind();
            }
            catch (Exception ex)
            {
                UtilityUI.AddMessage(this.Page, ex);
                // Dropping the marker makes the next load configure the data access layer again.
                Application.Remove(dao);
            }
        }

        // The logo is added on every request, postbacks included, because dynamically added
        // controls are not recreated from view state.
        Image img = new Image();
        img.Width = new Unit(153, UnitType.Pixel);
        img.Height = new Unit(100, UnitType.Pixel);
        img.ImageUrl = "~/Images/logo.gif";
        img.Visible = true;
        

        PnlSipkd.Visible = true;
        PnlSipkd.Style.Add("Visible", "true");
        PnlSipkd.Controls.Add(img);
    }

    protected void ubtn_perencanaan_Click(object sender, ImageClickEventArgs e)
    {

        string url = ConfigurationManager.AppSettings["ModulMR"];
        Response.Redirect(url);
    }
    /// <summary>
    /// Abandons the session and reloads the page so its first-load setup runs again.
    /// </summary>
    protected void ubtn_koneksi_Click(object sender, ImageClickEventArgs e)
    {
        Session.Abandon();
        Session.Clear();
        Response.Redirect("Sipkd.aspx");
    }
    protected void ubtn_ok_Click(object sender, ImageClickEventArgs e)
    {
        string userid = utxt_Userid.Text;
        // The typed server and database go into session only when server, database and user id are
        // all filled. The database value is then overwritten below whenever a year is selected.
        if (utxt_server.Text.Trim() != "" && utxt_dbname.Text.Trim() != "" && utxt_Userid.Text.Trim() != "")
        {
            Session[ConstantApp.SESSION_SERVER] = utxt_server.Text.Trim();
            Session[ConstantApp.SESSION_DB] = utxt_dbname.Text.Trim();
        }

        if (uddl_Thn.Text != "")
        {
            Session["YEAR"] = uddl_Thn.Text;
            Session["DBSUFFIX"] = utxt_dbname.Text;
            if (utxt_dbname.Text.Trim() != "")
            {
                // The database name joins the fixed prefix, the chosen year and, when given, the
                // suffix with underscores. Year Y and suffix S give prefix_Y_S; with no suffix the
                // result is prefix_Y.
                Session[ConstantApp.SESSION_DB] = "V@LID49V6_" + uddl_Thn.Text.Trim() + "_" + utxt_dbname.Text;
            }
            else
            {
                Session[ConstantApp.SESSION_DB] = "V@LID49V6_" + uddl_Thn.Text.Trim();
            }
        }

        WebuserControl datauser = new WebuserControl();
        datauser.Userid = userid;

        try
        {
            Fraud.CekFraud(this.Page);
            // Loads the user with the "PK" option; a null result ends the login with a wrong
            // user/password message.
            datauser = (WebuserControl)datauser.Load("PK");

            if (datauser == null)
            {
                UtilityUI.AddMessage(this.Page, "User/Password yang anda masukkan salah");
                return;
            }
            // Only the admin user id may continue with an empty password field; everyone else is
            // stopped here.
            if (datauser.Userid.Trim() != "admin")
            {
                if (utxt_Pwd.Text == "" || utxt_Pwd.Text == null)
                {
                    UtilityUI.AddMessage(this.Page, "Password Tidak Boleh Kosong!");
                    return;
                }
            }

            ArrayList ay = (ArrayList)Application["DataUsers"];
            if (ay != null)
            {
                ay.Contains(datauser.Userid.Trim());
            }
        }
        catch (Exception ex)
        {
            // Any failure in this block ends the login; only a database login failure for that
            // account gets a specific message.
            if (UtilityUI.GetExceptionMessage(ex).Contains("Login failed for user 'talteno'"))
            {
                UtilityUI.AddMessage(this.Page, "Database tidak ada atau password database tidak sesuai! Hubungi help desk SIPKD untuk mendapatkan password dari CPU ID : " + UtilityUI.GetCPUID());
            }
            return;
        }

        try
        {
            // The typed password is encoded and compared against the trimmed stored value.
            string pwd = UtilityUI.Encode(utxt_Pwd.Text);

            // An empty or null block counter counts as zero, so int.Parse does not fail on it. A
            // non-numeric value still throws and is reported by the outer catch.
            datauser.Blokid = (datauser.Blokid == null || datauser.Blokid.Trim() == "") ? "0" : datauser.Blokid;
            int blokid = int.Parse(datauser.Blokid);

            // A counter of five blocks the user unless the group id is "1".
            if (blokid == 5 && datauser.Groupid != "1")
            {
                UtilityUI.AddMessage(this.Page, "User anda di blokir oleh sistem. Silahkan hubungi admin untuk mereset user anda!");
                return;
            }

            // The user is put in session before the password is compared, so it is there on both
            // the success and failure paths.
            Session["DataUser"] = datauser;

            if (pwd == datauser.Pwd.Trim())
            {
                try
                {
                    // If either setup call fails, the login stops with a message.
                    WebsetControl.SetAppOption(HttpContext.Current);                    
                    PemdaControl.SetNullSKPKD(HttpContext.Current);
                }
                catch (Exception ex2)
                {
                    UtilityUI.AddMessage(this.Page, "Error in method SetUserOption. Transfer data WEBSET!");
                    return;
                }

                bool status_admin = CoreNET.Common.BO.WebgroupControl.IsAdminGroup(HttpContext.Current);
                ConstantUI.StatusAdmin = status_admin;
                Session["KDTAHAP"] = datauser.Kdtahap.Trim();
                Session["USERID"] = datauser.Userid.Trim();
                // Failures in these calls are ignored and the login continues without them.
                try
                {
                    TahapControl.GetInfoTahapan(HttpContext.Current, datauser, true);
                    //Put skpd in session
                    DaftunitControl daftunit = new DaftunitControl();
                    daftunit.Unitkey = datauser.Unitkey.Trim();
                    daftunit = (DaftunitControl)daftunit.Load("PK");
                    Session["Daftunit"] = daftunit;
                }
                catch (Exception ex2)
                {
                }

                // Keeps an application-wide list of logged-in user ids. ArrayList.Add does not
                // check for duplicates, so each successful login adds another entry.
                ArrayList ar = (ArrayList)Application["DataUsers"];
                if (ar == null)
                {
                    ar = new ArrayList();
                }
                ar.Add(datauser.Userid.Trim());
                Application["DataUsers"] = ar;


                // The clicked button's CommandName selects the menu, which is kept both in session
                // and in the backup DataSession.
                ImageButton btn = (ImageButton)sender;
                utxt_value.Value = btn.CommandName;
                Session["MENU"] = utxt_value.Value;
                DataSession ds = new DataSession();
                ds.User = datauser;
                ds.Menu = utxt_value.Value;
                Session["backupdatasession"] = ds;
                // Authorization is loaded for the user's group against the database name now in
                // session.
                Session["otor"] = WebotorControl.GetOtor(this.Page, datauser.Groupid.Trim(), (string)Session[ConstantApp.SESSION_DB]);
                string theme = ConfigurationManager.AppSettings["theme"];
                Session["THEME"] = theme;
                // A missing, empty or "0" theme setting leads to Default.aspx; any other value
                // leads to Index.aspx.
                if(theme == null || theme.Trim() == "0" || theme.Trim() == "") Response.Redirect("Default.aspx");
                else
                { Response.Redirect("Index.aspx"); }
                
            }
            else
            {
                string blokmsg = "";

                // Failed tries are counted and saved only for users outside the admin group and
                // inside the standard group. For example, a stored counter of 2 becomes 3, and the
                // message says 5 - 3 = 2 more tries; reaching 5 gives the block message.
                if (!WebgroupControl.IsAdminGroup(HttpContext.Current) && Utility49.IsStandarGroup(HttpContext.Current))
                {
                    datauser.Blokid = (++blokid).ToString();
                    datauser.Update("Blok");
                    if (blokid == 5)
                    {
                        blokmsg = "User anda di blokir oleh sistem. Silahkan hubungi admin untuk mereset user anda!";
                    }
                    else
                    {
                        blokmsg = "Anda mempunyai " + (5 - blokid) + " kali kesempatan lagi untuk login sebelum user anda diblok sistem!";
                    }
                }

                UtilityUI.AddMessage(this.Page, "User atau Password yang anda masukkan salah" + blokmsg);
            }
        }
        catch (Exception e2)
        {
            UtilityUI.AddMessage(this.Page, e2);
        }
    }

    /// <summary>
    /// Loads the notice text from Data/MSG.txt into the info label; if the file is missing or
    /// unreadable, the label keeps its current text.
    /// </summary>
    private void Showtext()
    {
        try
        {

            string path = MapPath(@"~/Data/MSG.txt");

            StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open));
            Lblinfo.Text = reader.ReadToEnd();
            reader.Close();
        }
        catch (Exception ex2)
        {

        }
    }
}
