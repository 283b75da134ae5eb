/*
 * Support for end-to-end tests of the running web program. Each test resets the SQLite database
 * named by CAM_DB to seed.sql. It then drives pages over HTTP, parsing each response into the form
 * fields a browser would post back. WebPage keeps those fields so that Post and Click resend them
 * with changes, and it reads results back from the returned markup. Pdf turns a returned PDF into
 * text, and tests run one at a time because they share one database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Net;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CAM.Tests
{
    /// <summary>Each test starts on the seed data of seed.sql, in the database the running program uses (CAM_DB).</summary>
    public abstract class SeededTest
    {
        static SeededTest()
        {
            // DAccess reads its settings from the configuration once; it must do so before System.Web
            // is loaded, which turns Mono's configuration into a web application's.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DravanoDataAccess.DAccess).TypeHandle);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with the listed tables
        /// emptied and then refilled from seed.sql in the output directory.
        /// </summary>
        protected SeededTest()
        {
            Db.Run("delete from master_settings; delete from college; delete from course; delete from department; delete from seminfo; delete from student;"
                + " delete from attendance; delete from subject; delete from exam; delete from mark; delete from grade;");
            Db.Run(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql")));
        }
    }

    public static class Db
    {
        public static void Run(string sql, params object[] values)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("CAM_DB")))
            {
                con.Open();
                SqliteCommand cmd = con.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }
    }

    public static class Pdf
    {
        public static string Text(byte[] pdf)
        {
            // pdftotext reads from a file, so the bytes go to a temporary one. The trailing "-"
            // sends the text to standard output, and -layout keeps the page's columns. Output is
            // read to the end before waiting, so a full pipe cannot stall the process.
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, pdf);
            Process run = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + file + " -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            File.Delete(file);
            return text;
        }
    }

    /// <summary>A page of the running program as a browser holds it, posted back as a browser posts its form.</summary>
    public class WebPage
    {
        static readonly HttpClient http = new HttpClient();
        /// <summary>
        /// Used when CAM_URL is not set.
        /// </summary>
        static readonly string root = Environment.GetEnvironmentVariable("CAM_URL") ?? "http://127.0.0.1:8089/";
        /// <summary>
        /// Server-side names of controls inside MainContent start with this. Post adds it to any
        /// name given without a "$".
        /// </summary>
        public const string Prefix = "ctl00$MainContent$";

        readonly string path;
        public HttpResponseMessage Response;
        public byte[] Body;
        public string Html;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public List<string> CheckBoxes = new List<string>();

        WebPage(string path, HttpResponseMessage response)
        {
            this.path = path;
            Response = response;
            Body = response.Content.ReadAsByteArrayAsync().Result;
            Html = System.Text.Encoding.UTF8.GetString(Body);
            // Inputs without a name are skipped. Checkboxes are all recorded, but only checked
            // ones get "on", as a browser sends only those. Submit buttons are left out so that
            // only the clicked one is posted.
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                Dictionary<string, string> a = Attributes(input.Value);
                if (!a.ContainsKey("name"))
                    continue;
                if (a["type"] == "checkbox")
                {
                    CheckBoxes.Add(a["name"]);
                    if (a.ContainsKey("checked"))
                        Fields[a["name"]] = "on";
                }
                else if (a["type"] != "submit")
                    Fields[a["name"]] = a.ContainsKey("value") ? a["value"] : "";
            }
            // The field takes the option marked selected, or else the first option. The selected
            // pattern only matches when selected comes before value in the tag.
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                Match chosen = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                Match first = Regex.Match(select.Value, "<option [^>]*value=\"([^\"]*)\"");
                if (chosen.Success || first.Success)
                    Fields[select.Groups[1].Value] = WebUtility.HtmlDecode((chosen.Success ? chosen : first).Groups[1].Value);
            }
        }

        static Dictionary<string, string> Attributes(string tag)
        {
            // Only name="value" pairs are read, with entities decoded. A bare attribute without a
            // value is not picked up.
            return Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        }

        public static WebPage Get(string path)
        {
            return new WebPage(path, http.GetAsync(root + path).Result);
        }

        /// <summary>Posts the form back, as changing eventTarget (a list, a box or a link) does, with the given fields (name, value, ...) changed first.</summary>
        public WebPage Post(string eventTarget, params string[] changes)
        {
            // Works on a copy, so this page's Fields stay as received. The changes come in
            // name/value pairs, and a null value removes the field, as unchecking a box does. For
            // example, Post("ddlCourse", "ddlCourse", "2") sends ctl00$MainContent$ddlCourse=2
            // with that list as the event target.
            Dictionary<string, string> form = new Dictionary<string, string>(Fields);
            form["__EVENTTARGET"] = eventTarget == null ? "" : Prefix + eventTarget;
            for (int i = 0; i < changes.Length; i += 2)
            {
                string name = changes[i].Contains("$") ? changes[i] : Prefix + changes[i];
                if (changes[i + 1] == null)
                    form.Remove(name);
                else
                    form[name] = changes[i + 1];
            }
            return new WebPage(path, http.PostAsync(root + path, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Clicks a button, with the given fields changed first.</summary>
        public WebPage Click(string button, string text, params string[] changes)
        {
            // The button's name and text are posted as a field, and ASP.NET reads this as the
            // click. The event target is left empty.
            return Post(null, changes.Concat(new[] { button, text }).ToArray());
        }

        /// <summary>The text of the element with this id in MainContent, null when it is not on the page.</summary>
        public string Text(string id)
        {
            // Matches by the client id ctl00_MainContent_<id>. Inner tags become spaces so that
            // adjacent texts stay apart.
            Match element = Regex.Match(Html, "<(\\w+) [^>]*id=\"ctl00_MainContent_" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return element.Success ? WebUtility.HtmlDecode(Regex.Replace(element.Groups[2].Value, "<[^>]*>", " ")).Trim() : null;
        }

        public List<string> Options(string id)
        {
            // Returns option texts, not values, in page order. When the list is absent the failed
            // match's value is empty, giving an empty list.
            Match select = Regex.Match(Html, "<select name=\"" + Regex.Escape(Prefix + id) + "\".*?</select>", RegexOptions.Singleline);
            return Regex.Matches(select.Value, "<option[^>]*>([^<]*)</option>").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
        }

        /// <summary>The grid's rows, each as its cells' texts.</summary>
        public List<string[]> Rows(string id)
        {
            // Returns no rows when the grid is missing. Otherwise it reads from the id to the
            // first </table>, turning each row's header and data cells into their texts with inner
            // tags removed.
            return Regex.Matches(Text(id) == null ? "" : Regex.Match(Html, "id=\"ctl00_MainContent_" + id + "\".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(r => Regex.Matches(r.Value, "<t[hd][^>]*>(.*?)</t[hd]>", RegexOptions.Singleline).Cast<Match>()
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray()).ToList();
        }
    }
}
