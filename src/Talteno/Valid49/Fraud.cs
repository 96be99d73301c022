using System;
using System.Web.UI;

namespace Talteno.Valid49
{
    public class Fraud
    {
        /// <summary>Throws when a value the page posted (ASP.NET's own __ fields aside) could break into a SQL statement.</summary>
        public static void CekFraud(Page page)
        {
            foreach (string key in page.Request.Form.AllKeys)
            {
                string value = page.Request.Form[key];
                if (key != null && !key.StartsWith("__") && (value.Contains("'") || value.Contains(";") || value.Contains("--")))
                    throw new Exception("Isian " + key + " tidak valid");
            }
        }
    }
}
