/*
 * Builds the cumulative mark and grade report page's control tree in code. Initialization sets the
 * master page and registers two content templates. Their builders emit literal HTML fragments
 * mixed with configured controls, in the order they will render. Small factory methods create each
 * control: they set its ID, bind it to this page, apply the shared bold font and attach handlers
 * that the base class declares. The finished controls are also stored in base-class fields so
 * those handlers can read them. The filter and calendar extenders find their text boxes by ID
 * string, so renaming a box means updating those strings too.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace ASP
{
    
    
    /// <summary>
    /// The compiled form of ~/MarkMod/CummulativeMarkReport.aspx.
    /// </summary>
    public class markmod_cummulativemarkreport_aspx : global::CummulativeMarkReport {

        /// <summary>
        /// Closes the current table cell and opens the next one, so each label and each input sits
        /// in its own column of the filter table.
        /// </summary>
        private const string NextCell = "\r\n</td>\r\n<td>\r\n";

        /// <summary>
        /// Date boxes accept only digits and the slash, which matches the d/MM/yyyy format that the
        /// calendar extenders write.
        /// </summary>
        private const string DateChars = "0123456789/";

        public markmod_cummulativemarkreport_aspx()
        {
            AppRelativeVirtualPath = "~/MarkMod/CummulativeMarkReport.aspx";
            // ScriptTimeout is measured in seconds, so this value gives report requests a very
            // long time to finish before ASP.NET aborts them.
            Server.ScriptTimeout = 30000000;
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/MarkMod/CAMSubSiteMaster.master";
            // With event validation off, ASP.NET no longer checks that posted values match the
            // items and controls it rendered.
            EnableEventValidation = false;
            MaintainScrollPositionOnPostBack = true;
            InitializeCulture();
            AddContentTemplate("head", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            // Marks the request so that its form, query string and cookie collections are checked
            // for dangerous input when they are read.
            Request.ValidateInput();
        }

        private void BuildHeadContent(Control container)
        {
            // display() clears the validation label through its client ID
            // 'MainContent_lblvalidation'. That ID depends on lblvalidation keeping its ID and its
            // place under the MainContent placeholder. The Excel name box calls it on every
            // keypress.
            container.Controls.Add(new LiteralControl(
                "\r\n <script type=\"text/javascript\">\r\n" +
                "     function display() {\r\n" +
                "         document.getElementById('MainContent_lblvalidation').innerHTML = \"\";\r\n" +
                "     }\r\n" +
                "    </script>\r\n"));
        }

        private void BuildMainContent(Control container)
        {
            // Arguments are evaluated left to right, so each assignment stores a control in its
            // base-class field as it is created, and the list order is the render order. dropsec
            // gets a null handler, so it never auto-posts back.
            Append(container,
                "\r\n", CreateScriptManager(),
                "<br />\r\n<center>\r\n", lbl = CreateTitleLabel(),
                "\r\n</center><br />\r\n<center>\r\n<table style=\"width:1000px; height:90px; background-color:#0CA6CA;\">\r\n<tr>\r\n<td>\r\n",
                lblschool = CreateLabel("lblschool", "School"),
                NextCell, CreateSchoolPanel(),
                NextCell, lblyear = CreateLabel("lblyear", "Year"),
                NextCell, dropyear = CreateDropDown("dropyear", 59, dropyear_SelectedIndexChanged),
                NextCell, lblschooltype = CreateLabel("lblschooltype", "School Type"),
                NextCell, ddschooltype = CreateDropDown("ddschooltype", 75, dropschooltype_SelectedIndexChanged),
                NextCell, lblstandard = CreateLabel("lblstandard", "Standard"),
                NextCell, ddstandard = CreateDropDown("ddstandard", 120, ddstandard_SelectedIndexChanged),
                "\r\n</td>\r\n</tr>\r\n<tr>\r\n<td>\r\n", lblterm = CreateLabel("lblterm", "Term"),
                NextCell, dropterm = CreateDropDown("dropterm", 35, dropterm_OnSelectedIndexChanged),
                NextCell, Label1 = CreateLabel("Label1", "Sec"),
                NextCell, dropsec = CreateDropDown("dropsec", 44, null),
                NextCell, Label2 = CreateLabel("Label2", "From Date"),
                NextCell, txtfromdate = CreateDateBox("txtfromdate", txtfromdate_TextChanged),
                "\r\n", FilteredTextBoxExtender27 = CreateFilter("FilteredTextBoxExtender27", "txtfromdate", FilterTypes.Custom, DateChars),
                "\r\n", CalendarExtender22 = CreateCalendar("CalendarExtender22", "txtfromdate"),
                NextCell, Label3 = CreateLabel("Label3", "To Date"),
                NextCell, txttodate = CreateDateBox("txttodate", txttodate_TextChanged),
                "\r\n", FilteredTextBoxExtender28 = CreateFilter("FilteredTextBoxExtender28", "txttodate", FilterTypes.Custom, DateChars),
                "\r\n", CalendarExtender23 = CreateCalendar("CalendarExtender23", "txttodate"),
                NextCell, CreateGoButton(),
                "\r\n</td>\r\n</tr>\r\n</table>\r\n</center>\r\n<br />\r\n", CreateErrorLabel(),
                "\r\n<br />\r\n", CreateReportGrid(),
                "\r\n", CreateSpread(),
                "\r\n<table>\r\n<tr>\r\n<td colspan=\"2\">\r\n", CreateValidationLabel(),
                "\r\n</td>\r\n</tr>\r\n<tr>\r\n<td>\r\n", CreateReportNameLabel(),
                "\r\n", CreateExcelNameBox(),
                "\r\n", FilteredTextBoxExtender2 = CreateFilter("FilteredTextBoxExtender2", "txt_excel",
                    FilterTypes.Custom | FilterTypes.Numbers | FilterTypes.UppercaseLetters | FilterTypes.LowercaseLetters,
                    "!@$%^&*()_+\\}{][':;?,."),
                "\r\n", g1btnexcel = CreateHiddenButton("g1btnexcel", "Export Excel", g1btnexcel_OnClick),
                NextCell, g1btnprint = CreateHiddenButton("g1btnprint", "Print", g1btnprint_OnClick),
                "\r\n", CreatePrintControl(),
                "\r\n</td>\r\n</tr>\r\n</table>\r\n");
        }

        /// <summary>
        /// Fills the update panel's template. Because of this, ddschool is assigned only when the
        /// panel instantiates its template, not during BuildMainContent.
        /// </summary>
        private void BuildSchoolPanelContent(Control container)
        {
            Append(container,
                "\r\n", ddschool = CreateDropDown("ddschool", 246, ddschool_OnSelectedIndexChanged),
                "\r\n");
        }

        /// <summary>
        /// Each part must be a Control or a string. Any other type makes the string cast throw, and
        /// a null part becomes an empty literal.
        /// </summary>
        private static void Append(Control container, params object[] parts)
        {
            foreach (object part in parts)
            {
                Control control = part as Control;
                container.Controls.Add(control ?? new LiteralControl((string)part));
            }
        }

        /// <summary>
        /// Returns the same instance it was given, so a call can sit inside an assignment or an
        /// argument list. The ID is set last, after the theme skin is applied.
        /// </summary>
        private T Prepare<T>(T control, string id) where T : Control
        {
            control.TemplateControl = this;
            control.ApplyStyleSheetSkin(this);
            control.ID = id;
            return control;
        }

        /// <summary>
        /// Every label, drop-down, box and button except the title label gets this font through
        /// this one helper.
        /// </summary>
        private static void ApplyFont(WebControl control)
        {
            control.Font.Bold = true;
            control.Font.Names = new[] { "Book Antiqua" };
            control.Font.Size = FontUnit.Medium;
        }

        /// <summary>
        /// The script manager skips Prepare, so no skin is applied to it. It is placed first in the
        /// content because the update panel and the extenders that follow need one on the page.
        /// </summary>
        private ScriptManager CreateScriptManager()
        {
            ScriptManager1 = new ScriptManager();
            ScriptManager1.TemplateControl = this;
            ScriptManager1.ID = "ScriptManager1";
            return ScriptManager1;
        }

        private Label CreateTitleLabel()
        {
            Label label = Prepare(new Label(), "lbl");
            label.Text = "Cumulative Mark & Grade Report";
            label.Font.Bold = true;
            label.Font.Names = new[] { "Book Antiqua" };
            label.Font.Size = FontUnit.Large;
            label.ForeColor = Color.Green;
            return label;
        }

        private Label CreateLabel(string id, string text)
        {
            Label label = Prepare(new Label(), id);
            ApplyFont(label);
            label.Text = text;
            return label;
        }

        /// <summary>
        /// The width is in pixels and the height is fixed at 25. A non-null handler turns on
        /// AutoPostBack, so changing the selection posts back at once and runs that handler on the
        /// server.
        /// </summary>
        private DropDownList CreateDropDown(string id, int width, EventHandler selectionChanged)
        {
            DropDownList list = Prepare(new DropDownList(), id);
            list.Width = Unit.Pixel(width);
            list.Height = Unit.Pixel(25);
            ApplyFont(list);
            if (selectionChanged != null)
            {
                list.AutoPostBack = true;
                list.SelectedIndexChanged += selectionChanged;
            }
            return list;
        }

        /// <summary>
        /// The school drop-down is the only thing inside this panel, so its postbacks can refresh
        /// it as a partial update.
        /// </summary>
        private UpdatePanel CreateSchoolPanel()
        {
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.TemplateControl = this;
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildSchoolPanelContent);
            UpdatePanel1.ID = "UpdatePanel1";
            return UpdatePanel1;
        }

        /// <summary>
        /// Every date box posts back as soon as its text changes, so the TextChanged handler runs
        /// before Go is pressed.
        /// </summary>
        private TextBox CreateDateBox(string id, EventHandler textChanged)
        {
            TextBox box = Prepare(new TextBox(), id);
            box.Width = Unit.Pixel(80);
            box.AutoPostBack = true;
            ApplyFont(box);
            box.TextChanged += textChanged;
            return box;
        }

        /// <summary>
        /// The extender blocks keystrokes in the browser only. targetId must equal the ID of a
        /// control in the same naming container.
        /// </summary>
        private FilteredTextBoxExtender CreateFilter(string id, string targetId, FilterTypes filterType, string validChars)
        {
            FilteredTextBoxExtender filter = Prepare(new FilteredTextBoxExtender(), id);
            filter.TargetControlID = targetId;
            filter.FilterType = filterType;
            filter.ValidChars = validChars;
            return filter;
        }

        private CalendarExtender CreateCalendar(string id, string targetId)
        {
            CalendarExtender calendar = Prepare(new CalendarExtender(), id);
            // The calendar writes the day without padding, a two-digit month and a four-digit
            // year.
            calendar.Format = "d/MM/yyyy";
            calendar.TargetControlID = targetId;
            return calendar;
        }

        private Button CreateGoButton()
        {
            btngo = Prepare(new Button(), "btngo");
            ApplyFont(btngo);
            btngo.ForeColor = Color.Black;
            // The server-side Click handler runs only when the client-side validation() call
            // returns true.
            btngo.OnClientClick = "return validation()";
            btngo.Text = "Go";
            btngo.Click += btngo_Click;
            return btngo;
        }

        private Label CreateErrorLabel()
        {
            lblerrormsg = Prepare(new Label(), "lblerrormsg");
            lblerrormsg.Text = "";
            lblerrormsg.Width = Unit.Pixel(302);
            // Absolute positioning pins the message at a fixed spot on the page, whatever the
            // surrounding flow.
            lblerrormsg.Attributes["Style"] = "position: absolute; left: 15px; top: 277px;";
            ApplyFont(lblerrormsg);
            lblerrormsg.Visible = true;
            // The message text is an orange-red colour.
            lblerrormsg.ForeColor = Color.FromArgb(255, 51, 0);
            return lblerrormsg;
        }

        private GridView CreateReportGrid()
        {
            // The grid starts hidden. Its RowDataBound and DataBound handlers run on each data
            // binding.
            reportgrid1 = Prepare(new GridView(), "reportgrid1");
            reportgrid1.Visible = false;
            ApplyFont(reportgrid1);
            reportgrid1.HorizontalAlign = HorizontalAlign.Center;
            reportgrid1.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            reportgrid1.HeaderStyle.BackColor = Color.Teal;
            reportgrid1.AlternatingRowStyle.CssClass = "gvAltRow";
            reportgrid1.HeaderStyle.CssClass = "gvHeader";
            reportgrid1.Attributes["Style"] = "margin-top: -4px; width: 945px; margin-left: -28px;";
            reportgrid1.RowDataBound += reportgrid1_RowDataBound;
            reportgrid1.DataBound += reportgrid1_DataBound;
            return reportgrid1;
        }

        private FarPoint.Web.Spread.FpSpread CreateSpread()
        {
            FpSpread2 = Prepare(new FarPoint.Web.Spread.FpSpread(), "FpSpread2");
            FpSpread2.BorderWidth = Unit.Pixel(2);
            // The spread starts with a single sheet named Sheet1.
            FpSpread2.Sheets.Add(new FarPoint.Web.Spread.SheetView { SheetName = "Sheet1" });
            return FpSpread2;
        }

        private Label CreateValidationLabel()
        {
            lblvalidation = Prepare(new Label(), "lblvalidation");
            ApplyFont(lblvalidation);
            lblvalidation.ForeColor = Color.Red;
            lblvalidation.Text = "";
            // Starts hidden and empty. The display() script clears its text in the browser.
            lblvalidation.Visible = false;
            return lblvalidation;
        }

        private Label CreateReportNameLabel()
        {
            // Reuses CreateLabel for the shared font, then hides the label, the same as the Excel
            // name box and the export buttons.
            lblrptname = CreateLabel("lblrptname", "Report Name");
            lblrptname.Visible = false;
            return lblrptname;
        }

        private TextBox CreateExcelNameBox()
        {
            txt_excel = Prepare(new TextBox(), "txt_excel");
            txt_excel.Width = Unit.Pixel(120);
            txt_excel.Visible = false;
            txt_excel.Height = Unit.Pixel(25);
            ApplyFont(txt_excel);
            // Each keypress calls display(), which clears any old validation message while a new
            // report name is typed.
            txt_excel.Attributes["onkeypress"] = "display()";
            return txt_excel;
        }

        /// <summary>
        /// Creates the Excel export and print buttons, hidden at first, each wired to its own click
        /// handler.
        /// </summary>
        private Button CreateHiddenButton(string id, string text, EventHandler click)
        {
            Button button = Prepare(new Button(), id);
            button.Visible = false;
            button.Text = text;
            ApplyFont(button);
            button.Click += click;
            return button;
        }

        private usercontrols_printmaster_ascx CreatePrintControl()
        {
            Printcontrol = new usercontrols_printmaster_ascx();
            // Attaches the user control to this page before it is added to the tree, so its
            // lifecycle runs with the page. It stays hidden at first.
            Printcontrol.InitializeAsUserControl(Page);
            Printcontrol.ID = "Printcontrol";
            Printcontrol.Visible = false;
            return Printcontrol;
        }
    }
}

#pragma warning restore 1591
