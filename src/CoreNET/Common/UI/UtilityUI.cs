/*
 * Page and text helpers. Messages are HTML-encoded and appended to the page's form as a paragraph.
 * An exception's message is joined, space-separated, with those of all its inner exceptions. Text
 * is hashed with SHA-256 into lowercase hex, and the CPU model name is read from /proc/cpuinfo.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;

namespace CoreNET.Common.UI
{
    public class UtilityUI
    {
        public static void AddMessage(Page page, string message)
        {
            page.Form.Controls.Add(new LiteralControl("<p class=\"pesan\">" + HttpUtility.HtmlEncode(message) + "</p>"));
        }

        public static void AddMessage(Page page, Exception ex)
        {
            AddMessage(page, GetExceptionMessage(ex));
        }

        public static string GetExceptionMessage(Exception ex)
        {
            string message = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += " " + inner.Message;
            return message;
        }

        public static string Encode(string text)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public static string GetCPUID()
        {
            string line = File.ReadLines("/proc/cpuinfo").First(l => l.StartsWith("model name"));
            // Keeps the text after the first colon, trimmed; First throws when no line starts with
            // "model name".
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
