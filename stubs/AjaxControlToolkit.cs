// Stand-in for AjaxControlToolkit, which no registry serves: the two extenders that the project
// puts on its text boxes, each working in the browser through a small script of its own.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    [Flags]
    public enum FilterTypes { Custom = 1, Numbers = 2, UppercaseLetters = 4, LowercaseLetters = 8 }

    /// <summary>Blocks every key in the target box whose character FilterType and ValidChars don't allow.</summary>
    public class FilteredTextBoxExtender : Control
    {
        public string TargetControlID { get; set; }
        public FilterTypes FilterType { get; set; }
        public string ValidChars { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = NamingContainer.FindControl(TargetControlID);
            if (!target.Visible)
                return;
            string allowed = ((FilterType & FilterTypes.Numbers) != 0 ? "0123456789" : "")
                + ((FilterType & FilterTypes.UppercaseLetters) != 0 ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : "")
                + ((FilterType & FilterTypes.LowercaseLetters) != 0 ? "abcdefghijklmnopqrstuvwxyz" : "")
                + ((FilterType & FilterTypes.Custom) != 0 ? ValidChars : "");
            writer.Write("<script type=\"text/javascript\">document.getElementById('" + target.ClientID
                + "').addEventListener('keypress', function (e) { if (e.key.length == 1 && !e.ctrlKey && '"
                + HttpUtility.JavaScriptStringEncode(allowed) + "'.indexOf(e.key) < 0) e.preventDefault(); });</script>");
        }
    }

    /// <summary>
    /// A click on the target box opens a small month picker under it; the picked day is written
    /// into the box in Format (d, dd, M, MM and yyyy) and the box's change is raised.
    /// </summary>
    public class CalendarExtender : Control
    {
        /// <summary>
        /// This script reads and writes only the tokens d, dd, M, MM and yyyy. The toolkit's
        /// CalendarExtender also handles other date format patterns, such as month names.
        /// </summary>
        const string Script = @"
function calendarStandIn(id, format) {
    var box = document.getElementById(id), pop = null, shown;
    var tokens = format.match(/yyyy|MM|M|dd|d/g);
    function pad(n) { return n < 10 ? '0' + n : '' + n; }
    function write(date) {
        return format.replace(/yyyy|MM|M|dd|d/g, function (t) {
            return t == 'yyyy' ? date.getFullYear() : t == 'MM' ? pad(date.getMonth() + 1) : t == 'M' ? date.getMonth() + 1 : t == 'dd' ? pad(date.getDate()) : date.getDate();
        });
    }
    function read(text) {
        var parts = text.match(/\d+/g), date = new Date();
        if (!parts || parts.length != tokens.length) return date;
        var y = 0, m = 0, d = 0;
        for (var i = 0; i < tokens.length; i++) {
            if (tokens[i] == 'yyyy') y = +parts[i]; else if (tokens[i].charAt(0) == 'M') m = +parts[i]; else d = +parts[i];
        }
        return y && m && d ? new Date(y, m - 1, d) : date;
    }
    function draw() {
        var html = '<a href=""#"" data-move=""-1"">&lt;</a> <b>' + (shown.getMonth() + 1) + '/' + shown.getFullYear() + '</b> <a href=""#"" data-move=""1"">&gt;</a><table><tr>';
        var first = shown.getDay(), days = new Date(shown.getFullYear(), shown.getMonth() + 1, 0).getDate();
        for (var i = 0; i < first; i++) html += '<td></td>';
        for (var day = 1; day <= days; day++)
            html += ((first + day - 1) % 7 == 0 ? '</tr><tr>' : '') + '<td><a href=""#"" data-day=""' + day + '"">' + day + '</a></td>';
        pop.innerHTML = html + '</tr></table>';
    }
    box.addEventListener('click', function () {
        if (pop) { pop.parentNode.removeChild(pop); pop = null; return; }
        shown = read(box.value);
        shown = new Date(shown.getFullYear(), shown.getMonth(), 1);
        pop = document.createElement('div');
        pop.style.cssText = 'position:absolute; background:#fff; color:#000; border:1px solid #000; padding:4px; z-index:100';
        box.parentNode.insertBefore(pop, box.nextSibling);
        pop.addEventListener('click', function (e) {
            var t = e.target;
            e.preventDefault();
            if (t.getAttribute('data-move')) { shown.setMonth(shown.getMonth() + +t.getAttribute('data-move')); draw(); }
            else if (t.getAttribute('data-day')) {
                box.value = write(new Date(shown.getFullYear(), shown.getMonth(), +t.getAttribute('data-day')));
                pop.parentNode.removeChild(pop);
                pop = null;
                box.dispatchEvent(new Event('change'));
            }
        });
        draw();
    });
}";

        public string TargetControlID { get; set; }
        public string Format { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(CalendarExtender), "calendarStandIn", Script, true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = NamingContainer.FindControl(TargetControlID);
            if (target.Visible)
                writer.Write("<script type=\"text/javascript\">calendarStandIn('" + target.ClientID
                + "', '" + HttpUtility.JavaScriptStringEncode(Format) + "');</script>");
        }
    }
}
