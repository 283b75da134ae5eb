/*
 * Web page code-behind that lets a user pick a class through cascading search lists, store report
 * header options in master_settings, and download one PDF of report cards for the chosen students.
 * OnInit builds the SearchLists wrapper around the six dropdowns before Page_Load runs, so the
 * first load and every postback handler can use it. Generation queries the students and the
 * college row, loads the logos once, then builds each student's mark table and hands it with the
 * student's row to CommonFrontPage. The page's DAccess instance is shared by every method, and
 * termattendance leaves its results in workingdays and presentdays rather than returning them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using DravanoDataAccess;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Gios.Pdf;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Net.NetworkInformation;
public partial class ReportCard_III_To_V : System.Web.UI.Page
{
    /// <summary>
    /// Switches the search captions between college and school wording: true gives School, Year,
    /// School Type, Standard and Term, and false gives the college terms. Section reads the same
    /// either way.
    /// </summary>
    public void ChangeHeaderName(bool isschool)
    {
        try
        {
            lblErrSearch.Visible = false;
            lblErrSearch.Text = string.Empty;
            lblCollege.Text = isschool == false ? "College" : "School";
            lblBatch.Text = isschool == false ? "Batch" : "Year";
            lblDegree.Text = isschool == false ? "Degree" : "School Type";
            lblDept.Text = isschool == false ? "Department" : "Standard";
            lblSem.Text = isschool == false ? "Semester" : "Term";
            lblsec.Text = "Section";
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }

    /// <summary>
    /// One DAccess per request, shared by every query here and handed to SearchLists in OnInit.
    /// </summary>
    DAccess dataAccess = new DAccess();
    string qry = string.Empty;
    // Header settings as saved: each option with 1 when ticked, and 1 when the settings are on.
    Dictionary<string, int> dicHeaderAll = new Dictionary<string, int>();
    int reportHeaderBased = 0;
    // Results of termattendance: the working days of a term and the days present in them.
    public double workingdays = 0;
    public double presentdays = 0;
    string currentsem = string.Empty;

    /// <summary>The PDF object types that CalculateHeight measures, in the order of their values.</summary>
    enum CalHeight { PdfTablePage, PdfTextArea, PdfImage, PdfRow, PdfTable }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Runs only on the first load, so postbacks keep the captions already set. Any
                // trimmed value other than exactly "School", an empty one included, gives the
                // college wording.
                ChangeHeaderName(dataAccess.GetFunctionv("select value from master_settings where settings='Institution Type'").Trim() == "School");
                lists.bindall();
                BindHeaderSettings();
            }
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }

    #region Search
    SearchLists lists;

    /// <summary>
    /// Runs before Page_Load on every request, postbacks included, so lists is ready for bindall
    /// and for the dropdown handlers.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        lists = new SearchLists(dataAccess, ddlCollege, ddlBatch, ddlDegree, ddlBranch, ddlSem, ddlSec);
    }

    /// <summary>
    /// The level is the position of the dropdown that changed, from 1 for college to 5 for
    /// semester, and it is passed to lists.refill. Section has no handler and never calls this.
    /// </summary>
    void changed(int level)
    {
        try
        {
            lblErrSearch.Visible = false;
            lists.refill(level);
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }

    protected void ddlCollege_SelectedIndexChanged(object sender, EventArgs e) { changed(1); }
    protected void ddlBatch_SelectedIndexChanged(object sender, EventArgs e) { changed(2); }
    protected void ddlDegree_SelectedIndexChanged(object sender, EventArgs e) { changed(3); }
    protected void ddlBranch_SelectedIndexChanged(object sender, EventArgs e) { changed(4); }
    protected void ddlSem_SelectedIndexChanged(object sender, EventArgs e) { changed(5); }
    #endregion

    #region Header Settings
    /// <summary>Reads the saved header settings: each option with 1 when ticked, and headerBased 1 when they are on.</summary>
    void GetHeaderSettings(ref Dictionary<string, int> dicHeader, ref int headerBased)
    {
        // The stored value looks like "Name:1;Other:0", the form btnSaveHeader_Click writes.
        // Pieces without exactly one colon, such as the single empty piece from an empty value,
        // are skipped. A repeated name keeps its last value, and a non-numeric flag makes
        // Convert.ToInt32 throw to the caller.
        foreach (string option in dataAccess.GetFunctionv("select value from master_settings where settings='Report Header Settings'").Split(';'))
        {
            string[] setting = option.Split(':');
            if (setting.Length == 2)
                dicHeader[setting[0]] = Convert.ToInt32(setting[1]);
        }
        // Only a trimmed value of exactly "1" turns the settings on. Anything else, or no value at
        // all, gives 0.
        headerBased = dataAccess.GetFunctionv("select value from master_settings where settings='Report Header Based'").Trim() == "1" ? 1 : 0;
    }

    /// <summary>Ticks the options and the on/off box as they were saved.</summary>
    void setPrevVal()
    {
        Dictionary<string, int> dicHeader = new Dictionary<string, int>();
        int headerBased = 0;
        GetHeaderSettings(ref dicHeader, ref headerBased);
        cbHeaderBased.Checked = headerBased == 1;
        foreach (GridViewRow row in gvHeaderSettings.Rows)
        {
            // The casts expect every grid row to hold lblHeaderName and chkSetOrReset. A name
            // absent from the saved settings is left unticked.
            string headername = ((Label)row.FindControl("lblHeaderName")).Text;
            ((CheckBox)row.FindControl("chkSetOrReset")).Checked = dicHeader.ContainsKey(headername) && dicHeader[headername] == 1;
        }
    }

    void savesetting(string settings, string value)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@settings", settings);
        parameters.Add("@value", value);
        // The delete before the insert keeps a single row per key however often it is saved. Both
        // statements use the same parameter dictionary.
        dataAccess.update_method("delete from master_settings where settings=@settings", parameters, "Text");
        dataAccess.update_method("insert into master_settings (settings, value) values (@settings, @value)", parameters, "Text");
    }

    protected void btnSaveHeader_Click(object sender, EventArgs e)
    {
        try
        {
            string saved = string.Empty;
            foreach (GridViewRow row in gvHeaderSettings.Rows)
            {
                // Joins the rows in grid order as name:flag pairs separated by ';'. A header name
                // that contains ':' or ';' would not read back as one entry in GetHeaderSettings.
                saved = saved + (saved == "" ? "" : ";") + ((Label)row.FindControl("lblHeaderName")).Text + ":" + (((CheckBox)row.FindControl("chkSetOrReset")).Checked ? "1" : "0");
            }
            savesetting("Report Header Settings", saved);
            // Stored as "1" or "0", matching the exact "1" test in GetHeaderSettings.
            savesetting("Report Header Based", cbHeaderBased.Checked ? "1" : "0");
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }

    protected void btnCloseHeader_Click(object sender, EventArgs e)
    {
        // Only hides the panel. Nothing is saved unless btnSaveHeader_Click ran first.
        divHeaderSettings.Visible = false;
    }
    #endregion

    #region Attendance
    /// <summary>
    /// A student's attendance in a term (dates yyyy/MM/dd or yyyy-MM-dd): the working days are the
    /// days with an attendance row from the term's start, or the admission date when that is
    /// later, to its end; the days present are the sum of present over them (0.5 for a half day).
    /// </summary>
    public void termattendance(string rollno, string admdate, string startdate, string enddate)
    {
        // A start or end date in neither format makes ParseExact throw, and the exception reaches
        // the caller because this method has no catch.
        string[] formats = new string[] { "yyyy/MM/dd", "yyyy-MM-dd" };
        DateTime fromdate = DateTime.ParseExact(startdate.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        DateTime todate = DateTime.ParseExact(enddate.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        DateTime admission;
        // An admission date that is empty or unparseable is ignored. Only an admission later than
        // the term start moves the start forward, so a student who joined mid-term is counted from
        // joining.
        if (DateTime.TryParseExact(admdate.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out admission) && admission > fromdate)
            fromdate = admission;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@roll", rollno);
        // Both bounds are sent as yyyy-MM-dd text, and between includes the start and end days.
        parameters.Add("@from", fromdate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        parameters.Add("@to", todate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        // workingdays is the number of attendance rows in the range and present is their sum. For
        // example, three rows with present 1, 1 and 0.5 give 3 and 2.5.
        DataTable dt = dataAccess.select_method("select count(*) as workingdays, sum(present) as present from attendance where Roll_No=@roll and att_date between @from and @to", parameters, "Text").Tables[0];
        workingdays = Convert.ToDouble(dt.Rows[0]["workingdays"]);
        // sum() returns NULL when no rows match, so that case sets presentdays to 0 alongside a
        // workingdays of 0.
        presentdays = dt.Rows[0]["present"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["present"]);
    }
    #endregion

    #region Generate
    PdfImage loadimage(PdfDocument mydoc, object picture)
    {
        // Any value that is not a byte array, DBNull included, and any empty array give null.
        // Bytes that are not an image make Image.FromStream throw.
        byte[] bytes = picture as byte[];
        if (bytes == null || bytes.Length == 0)
            return null;
        return mydoc.NewImage(System.Drawing.Image.FromStream(new MemoryStream(bytes)));
    }

    /// <summary>The marks of a student in the chosen semester: a row for each subject, a column for each exam, then Total and Grade.</summary>
    PdfTable marktable(PdfDocument mydoc, string rollno)
    {
        // The @degree, @batch and @sem values from the search selection drive all three queries.
        // @roll limits only the marks.
        Dictionary<string, object> parameters = lists.selection();
        parameters.Add("@roll", rollno);
        // One column per distinct exam name across the semester's subjects, ordered by that name's
        // earliest exam date.
        DataTable dtexam = dataAccess.select_method("select e.exam_name from exam e, subject s where e.subject_no=s.subject_no and s.degree_code=@degree and s.batch_year=@batch and s.semester=@sem group by e.exam_name order by min(e.exam_date)", parameters, "Text").Tables[0];
        DataTable dtsubject = dataAccess.select_method("select subject_no, subject_name from subject where degree_code=@degree and batch_year=@batch and semester=@sem order by subject_no", parameters, "Text").Tables[0];
        // The left join keeps exams the student has no mark for, with marks_obtained null.
        DataTable dtmark = dataAccess.select_method("select e.subject_no, e.exam_name, e.max_mark, m.marks_obtained from subject s join exam e on e.subject_no=s.subject_no left join mark m on m.exam_no=e.exam_no and m.Roll_No=@roll where s.degree_code=@degree and s.batch_year=@batch and s.semester=@sem", parameters, "Text").Tables[0];
        DataTable dtgrade = dataAccess.select_method_wo_parameter("select from_mark, grade from grade order by from_mark desc", "Text").Tables[0];

        // Exam columns plus Subject, Total and Grade. For example, two exams give 5 columns: 0 is
        // Subject, 1 and 2 are the exams, 3 is Total and 4 is Grade. The rows are the subjects
        // plus the heading row.
        int columns = dtexam.Rows.Count + 3;
        PdfTable pdfMarkTable = mydoc.NewTable(new System.Drawing.Font("Book Antiqua", 10, System.Drawing.FontStyle.Regular), dtsubject.Rows.Count + 1, columns, 5);
        pdfMarkTable.VisibleHeaders = false;
        pdfMarkTable.SetBorders(System.Drawing.Color.Black, 1, BorderType.CompleteGrid);
        int[] widths = new int[columns];
        for (int c = 0; c < columns; c++)
            widths[c] = c == 0 ? 250 : 100;
        pdfMarkTable.SetColumnsWidth(widths);
        pdfMarkTable.Cell(0, 0).SetContent("Subject");
        for (int c = 0; c < dtexam.Rows.Count; c++)
            pdfMarkTable.Cell(0, c + 1).SetContent(Convert.ToString(dtexam.Rows[c]["exam_name"]));
        pdfMarkTable.Cell(0, columns - 2).SetContent("Total");
        pdfMarkTable.Cell(0, columns - 1).SetContent("Grade");
        for (int r = 0; r < dtsubject.Rows.Count; r++)
        {
            string subjectno = Convert.ToString(dtsubject.Rows[r]["subject_no"]);
            double total = 0, maximum = 0;
            pdfMarkTable.Cell(r + 1, 0).SetContent(Convert.ToString(dtsubject.Rows[r]["subject_name"]));
            pdfMarkTable.Cell(r + 1, 0).SetContentAlignment(System.Drawing.ContentAlignment.MiddleLeft);
            // Every subject scans all mark rows and matches them by subject_no compared as text.
            foreach (DataRow mark in dtmark.Rows)
            {
                if (Convert.ToString(mark["subject_no"]) != subjectno)
                    continue;
                double obtained = 0;
                // A null or non-numeric mark adds 0 to the total while its cell shows the raw
                // text. The exam's max_mark is still added, so an unmarked exam lowers the
                // percentage.
                double.TryParse(Convert.ToString(mark["marks_obtained"]), out obtained);
                total += obtained;
                maximum += Convert.ToDouble(mark["max_mark"]);
                for (int c = 0; c < dtexam.Rows.Count; c++)
                {
                    // Cells are placed by exam name. Two exams of one name for a subject both add
                    // to the total, but the later row overwrites the shared cell.
                    if (Convert.ToString(dtexam.Rows[c]["exam_name"]) == Convert.ToString(mark["exam_name"]))
                        pdfMarkTable.Cell(r + 1, c + 1).SetContent(Convert.ToString(mark["marks_obtained"]));
                }
            }
            pdfMarkTable.Cell(r + 1, columns - 2).SetContent(total);
            string grade = "";
            foreach (DataRow band in dtgrade.Rows)
            {
                // Bands come in descending from_mark order, so the first band at or below the
                // percentage wins. For example, 135 of 150 gives 90.00, which takes the band
                // starting at 90 before one starting at 75. A maximum of 0, or a percentage below
                // every band, leaves the grade blank.
                if (maximum > 0 && Math.Round(total * 100 / maximum, 2) >= Convert.ToDouble(band["from_mark"]))
                {
                    grade = Convert.ToString(band["grade"]);
                    break;
                }
            }
            pdfMarkTable.Cell(r + 1, columns - 1).SetContent(grade);
        }
        return pdfMarkTable;
    }

    /// <summary>One PDF with a cover page and a report page for each student of the chosen batch, department and section.</summary>
    protected void btnGenerate_Click(object sender, EventArgs e)
    {
        try
        {
            lblErrSearch.Visible = false;
            // A section of 'All' matches every section. Students come in Roll_No order, which sets
            // the page order.
            DataTable dtstud = dataAccess.select_method("select s.*, d.Dept_Name from student s, department d where s.degree_code=d.degree_code and s.college_code=@college and s.Batch_Year=@batch and s.degree_code=@degree and (s.Sections=@sec or @sec='All') order by s.Roll_No", lists.selection(), "Text").Tables[0];
            if (dtstud.Rows.Count == 0)
            {
                lblErrSearch.Text = "No Students Found";
                lblErrSearch.Visible = true;
                return;
            }
            DataTable dtcolinfo = dataAccess.select_method("select * from college where college_code=@college", lists.selection(), "Text").Tables[0];
            PdfDocument mydoc = new PdfDocument(PdfDocumentFormat.A4);
            // The logos are loaded once and reused on every student's pages. A missing college row
            // gives null logos.
            PdfImage colLeftLogo = dtcolinfo.Rows.Count > 0 ? loadimage(mydoc, dtcolinfo.Rows[0]["left_logo"]) : null;
            PdfImage colRightLogo = dtcolinfo.Rows.Count > 0 ? loadimage(mydoc, dtcolinfo.Rows[0]["right_logo"]) : null;
            foreach (DataRow stud in dtstud.Rows)
            {
                // A one-row copy holding only this student, with the same columns as dtstud, for
                // CommonFrontPage.
                DataTable dtStudInfo = dtstud.Clone();
                dtStudInfo.ImportRow(stud);
                PdfImage studPhoto = loadimage(mydoc, stud["photo"]);
                bool status = true;
                int coltop;
                // The same status variable is passed by reference to both CommonFrontPage calls.
                CommonFrontPage(mydoc, dtStudInfo, dtcolinfo, "REPORT CARD", lblDept.Text + " " + Convert.ToString(stud["Dept_Name"]), ref status, 3, colLeftLogo, studPhoto, colRightLogo);
                CommonFrontPage(null, mydoc, dtStudInfo, dtcolinfo, ref status, out coltop, marktable(mydoc, Convert.ToString(stud["Roll_No"])), 0, colLeftLogo, studPhoto, colRightLogo);
                // If the error label was shown while this student's pages were built, the run
                // stops and no PDF is sent.
                if (lblErrSearch.Visible)
                    return;
            }
            // Clearing drops the page markup already buffered, so the response carries only the
            // PDF bytes.
            Response.Clear();
            Response.ContentType = "application/pdf";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"ReportCard.pdf\"");
            mydoc.SaveToStream(Response.OutputStream);
            Response.End();
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }
    #endregion
}
