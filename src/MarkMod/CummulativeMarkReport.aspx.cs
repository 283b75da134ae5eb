/*
 * Builds a cumulative mark and grade report for one school, year, school type, standard, term and
 * section (or all sections) and shows it in reportgrid1. It can also send the report as an Excel
 * download or as a PDF. Each list change goes through changed and refill, which refill the later
 * lists through SearchLists and reread the term's dates. bindreport sums each student's marks per
 * subject over the exams between the dates and binds one mark column and one grade column per
 * subject. The grid's row events then rename those headers and add a row of subject names above
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DravanoDataAccess;

public partial class CummulativeMarkReport : System.Web.UI.Page
{
    DAccess dataAccess = new DAccess();
    // The subject names of the report being bound, for the header row that reportgrid1_DataBound adds.
    List<string> subjectnames = new List<string>();

    /// <summary>
    /// ddschool is registered again on every request, as ScriptManager does not keep this
    /// registration across requests. The lists and dates are filled only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A school change refills the lists after it, which sit outside UpdatePanel1, so it
            // posts back the whole page.
            ScriptManager1.RegisterPostBackControl(ddschool);
            if (!IsPostBack)
            {
                FpSpread2.Visible = false;
                lists.bindall();
                binddate();
            }
        }
        catch (Exception ex)
        {
            // Failures are shown as the full exception text in lblerrormsg instead of ending the
            // request, as in every handler here.
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }

    /// <summary>
    /// Page's own check throws when a control is rendered outside a server form. This empty
    /// override lets g1btnexcel_OnClick render reportgrid1 by itself.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        // reportgrid1 is rendered on its own for the Excel export.
    }

    #region Lists
    SearchLists lists;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Built in OnInit, after the control fields are set and before Page_Load and the change
        // handlers, which all use it.
        lists = new SearchLists(dataAccess, ddschool, dropyear, ddschooltype, ddstandard, dropterm, dropsec);
    }

    /// <summary>Refills the lists after the one that changed (from level on, see SearchLists), then the dates, and hides a report shown before.</summary>
    void refill(int level)
    {
        // The report is hidden first, so one bound for the old choices never stays under the new
        // ones, even if a refill query then throws.
        hidereport();
        lists.refill(level);
        binddate();
    }

    void binddate()
    {
        // With no seminfo row for the chosen standard, year and term, both boxes stay empty, so
        // checkdates refuses to bind until dates are typed.
        txtfromdate.Text = "";
        txttodate.Text = "";
        DataSet ds = dataAccess.select_method("select start_date, end_date from seminfo where degree_code=@degree and batch_year=@batch and semester=@sem", lists.selection(), "Text");
        if (ds.Tables[0].Rows.Count > 0)
        {
            // The stored text is read as yyyy-MM-dd and shown in the d/MM/yyyy form that
            // checkdates expects: 2023-06-05 becomes 5/06/2023. Any other form makes ParseExact
            // throw, and the caller's catch shows the exception.
            txtfromdate.Text = DateTime.ParseExact(Convert.ToString(ds.Tables[0].Rows[0]["start_date"]), "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("d/MM/yyyy", CultureInfo.InvariantCulture);
            txttodate.Text = DateTime.ParseExact(Convert.ToString(ds.Tables[0].Rows[0]["end_date"]), "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("d/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Each handler passes the level of the first list after its own. ddschool gives 1 and refills
    /// everything from the year on; dropterm gives 5 and refills only the sections.
    /// </summary>
    void changed(int level)
    {
        try
        {
            refill(level);
        }
        catch (Exception ex)
        {
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }

    protected void ddschool_OnSelectedIndexChanged(object sender, EventArgs e) { changed(1); }
    protected void dropyear_SelectedIndexChanged(object sender, EventArgs e) { changed(2); }
    protected void dropschooltype_SelectedIndexChanged(object sender, EventArgs e) { changed(3); }
    protected void ddstandard_SelectedIndexChanged(object sender, EventArgs e) { changed(4); }
    protected void dropterm_OnSelectedIndexChanged(object sender, EventArgs e) { changed(5); }
    #endregion

    #region Dates
    /// <summary>Both boxes must hold a d/MM/yyyy date, From not later than To; else says so and hides the report.</summary>
    bool checkdates(out DateTime fromdate, out DateTime todate)
    {
        // The non-short-circuit & runs both parses, which also makes todate definitely assigned.
        // MM needs two digits while d takes one or two, so 5/06/2023 passes and 5/6/2023 fails.
        bool valid = DateTime.TryParseExact(txtfromdate.Text.Trim(), "d/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fromdate)
            & DateTime.TryParseExact(txttodate.Text.Trim(), "d/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out todate);
        if (!valid)
            lblerrormsg.Text = "Enter the From Date and the To Date as d/MM/yyyy";
        else if (fromdate > todate)
            lblerrormsg.Text = "From Date should not be later than To Date";
        else
        {
            lblerrormsg.Text = "";
            return true;
        }
        hidereport();
        return false;
    }

    void datechanged()
    {
        try
        {
            DateTime fromdate, todate;
            // The result is not needed here: the call only sets or clears the message and hides a
            // report made for other dates.
            checkdates(out fromdate, out todate);
        }
        catch (Exception ex)
        {
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }

    protected void txtfromdate_TextChanged(object sender, EventArgs e) { datechanged(); }
    protected void txttodate_TextChanged(object sender, EventArgs e) { datechanged(); }
    #endregion

    #region Report
    /// <summary>
    /// The export and print buttons are hidden with the grid, so they show only while a bound
    /// report is shown.
    /// </summary>
    void hidereport()
    {
        reportgrid1.Visible = false;
        lblrptname.Visible = false;
        txt_excel.Visible = false;
        g1btnexcel.Visible = false;
        g1btnprint.Visible = false;
        lblvalidation.Visible = false;
    }

    /// <summary>
    /// Binds the report of the chosen standard, year, term and section (or all sections) to
    /// reportgrid1: for each student the marks of each subject's exams between the dates added
    /// up, and the grade of that sum as a percentage of the exams' maximum marks.
    /// </summary>
    bool bindreport()
    {
        DateTime fromdate, todate;
        if (!checkdates(out fromdate, out todate))
            return false;
        Dictionary<string, object> parameters = lists.selection();
        parameters.Add("@from", fromdate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        parameters.Add("@to", todate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        // When dropsec holds "All", @sec='All' is true for every row, so all sections are read.
        // Roll_No order becomes the row order of the report.
        DataTable dtstud = dataAccess.select_method("select Roll_No, Reg_No, stud_name from student where college_code=@college and Batch_Year=@batch and degree_code=@degree and (Sections=@sec or @sec='All') order by Roll_No", parameters, "Text").Tables[0];
        // One row per subject with at least one exam between the dates, and max_mark is the sum of
        // those exams' maximum marks. A subject with no exam in the range gets no columns.
        DataTable dtsubject = dataAccess.select_method("select s.subject_no, s.subject_name, sum(e.max_mark) as max_mark from subject s, exam e where s.subject_no=e.subject_no and s.degree_code=@degree and s.batch_year=@batch and s.semester=@sem and e.exam_date between @from and @to group by s.subject_no, s.subject_name order by s.subject_no", parameters, "Text").Tables[0];
        if (dtstud.Rows.Count == 0 || dtsubject.Rows.Count == 0)
        {
            lblerrormsg.Text = "No Records Found";
            hidereport();
            return false;
        }
        // Marks are summed over the same exams as max_mark, so each percentage compares like with
        // like.
        DataTable dtmark = dataAccess.select_method("select m.Roll_No, e.subject_no, sum(m.marks_obtained) as obtained from mark m, exam e, subject s where m.exam_no=e.exam_no and e.subject_no=s.subject_no and s.degree_code=@degree and s.batch_year=@batch and s.semester=@sem and e.exam_date between @from and @to group by m.Roll_No, e.subject_no", parameters, "Text").Tables[0];
        DataTable dtgrade = dataAccess.select_method_wo_parameter("select from_mark, grade from grade order by from_mark desc", "Text").Tables[0];

        DataTable dtreport = new DataTable();
        dtreport.Columns.Add("SNo");
        dtreport.Columns.Add("Roll No");
        dtreport.Columns.Add("Reg No");
        dtreport.Columns.Add("Student Name");
        subjectnames.Clear();
        foreach (DataRow subject in dtsubject.Rows)
        {
            // Column names are unique per subject; reportgrid1_RowDataBound shows them as Mark and Grade.
            subjectnames.Add(Convert.ToString(subject["subject_name"]));
            // Subject i takes columns 4+2i and 5+2i. With two subjects there are eight columns,
            // marks at 4 and 6 and grades at 5 and 7.
            dtreport.Columns.Add(Convert.ToString(subject["subject_no"]) + " Mark");
            dtreport.Columns.Add(Convert.ToString(subject["subject_no"]) + " Grade");
        }
        foreach (DataRow stud in dtstud.Rows)
        {
            DataRow row = dtreport.NewRow();
            row[0] = dtreport.Rows.Count + 1;
            row[1] = stud["Roll_No"];
            row[2] = stud["Reg_No"];
            row[3] = stud["stud_name"];
            for (int i = 0; i < dtsubject.Rows.Count; i++)
            {
                // obtained stays 0 when the student has no mark row for the subject. An unparsable
                // sum also gives 0, as TryParse sets its out value to 0 on failure.
                double obtained = 0;
                foreach (DataRow mark in dtmark.Rows)
                {
                    if (Convert.ToString(mark["Roll_No"]) == Convert.ToString(stud["Roll_No"]) && Convert.ToString(mark["subject_no"]) == Convert.ToString(dtsubject.Rows[i]["subject_no"]))
                        double.TryParse(Convert.ToString(mark["obtained"]), out obtained);
                }
                row[4 + 2 * i] = obtained;
                // With 45 obtained out of max_mark 60, the percentage is 45 * 100 / 60 = 75,
                // rounded to two places.
                row[5 + 2 * i] = findgrade(dtgrade, Math.Round(obtained * 100 / Convert.ToDouble(dtsubject.Rows[i]["max_mark"]), 2));
            }
            dtreport.Rows.Add(row);
        }
        reportgrid1.DataSource = dtreport;
        reportgrid1.DataBind();
        reportgrid1.Visible = true;
        lblrptname.Visible = true;
        txt_excel.Visible = true;
        g1btnexcel.Visible = true;
        g1btnprint.Visible = true;
        return true;
    }

    /// <summary>The grade of the band that holds the percentage: the highest band starting at or below it.</summary>
    string findgrade(DataTable dtgrade, double percent)
    {
        // Bands arrive in descending from_mark order, so the first one not above the percentage is
        // the highest that holds it. With bands 90, 75 and 0, 75 falls in the 75 band and 74.99 in
        // the 0 band. Below every band the grade is empty.
        foreach (DataRow grade in dtgrade.Rows)
        {
            if (percent >= Convert.ToDouble(grade["from_mark"]))
                return Convert.ToString(grade["grade"]);
        }
        return "";
    }

    protected void btngo_Click(object sender, EventArgs e)
    {
        try
        {
            bindreport();
        }
        catch (Exception ex)
        {
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }

    protected void reportgrid1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The serial number column is named SNo: a field name with a dot would be read as a path.
        if (e.Row.RowType == DataControlRowType.Header)
            e.Row.Cells[0].Text = "S.No";
        // Subject columns start at the even index 4, so even indexes hold marks and odd ones
        // grades. Unique names such as "3 Mark" show as just Mark and Grade.
        for (int i = 4; i < e.Row.Cells.Count; i++)
        {
            if (e.Row.RowType == DataControlRowType.Header)
                e.Row.Cells[i].Text = i % 2 == 0 ? "Mark" : "Grade";
            else if (e.Row.RowType == DataControlRowType.DataRow)
                e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Center;
        }
    }

    /// <summary>Adds a row above the column names with each subject's name over its two columns.</summary>
    protected void reportgrid1_DataBound(object sender, EventArgs e)
    {
        GridViewRow header = new GridViewRow(0, -1, DataControlRowType.Header, DataControlRowState.Normal);
        TableCell cell = new TableHeaderCell();
        cell.ColumnSpan = 4;
        header.Cells.Add(cell);
        foreach (string subjectname in subjectnames)
        {
            cell = new TableHeaderCell();
            // Cell text is written without encoding, so the name is encoded here. PrintMaster
            // decodes it again for the PDF.
            cell.Text = Server.HtmlEncode(subjectname);
            cell.ColumnSpan = 2;
            header.Cells.Add(cell);
        }
        // Controls[0] is the table the GridView renders. Index 0 puts the new row above the grid's
        // own header.
        header.ApplyStyle(reportgrid1.HeaderStyle);
        ((Table)reportgrid1.Controls[0]).Rows.AddAt(0, header);
    }
    #endregion

    #region Export and Print
    protected void g1btnexcel_OnClick(object sender, EventArgs e)
    {
        try
        {
            // Rebinding first makes the grid match the current lists and dates, and DataBound adds
            // the subject row again before rendering.
            if (!bindreport())
                return;
            string reportname = txt_excel.Text.Trim();
            if (reportname == "")
            {
                lblvalidation.Text = "Please Enter Your Report Name";
                lblvalidation.Visible = true;
                return;
            }
            StringWriter sw = new StringWriter();
            // Only the grid's HTML is sent. The .xls name and the Excel content type let Excel
            // open it as a sheet.
            reportgrid1.RenderControl(new HtmlTextWriter(sw));
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"" + reportname + ".xls\"");
            Response.Write(sw.ToString());
            Response.End();
        }
        catch (Exception ex)
        {
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }

    protected void g1btnprint_OnClick(object sender, EventArgs e)
    {
        try
        {
            if (!bindreport())
                return;
            string degreedetails = "Year : " + dropyear.SelectedItem.Text + ", School Type : " + ddschooltype.SelectedItem.Text + ", Standard : " + ddstandard.SelectedItem.Text
                + ", Term : " + dropterm.SelectedItem.Text + ", Section : " + dropsec.SelectedItem.Text;
            // ddschool's value is the college code that PrintMaster uses to look up the name and
            // address printed at the top.
            Printcontrol.loadspreaddetails(reportgrid1, ddschool.SelectedValue, "Cumulative Mark & Grade Report", degreedetails);
        }
        catch (Exception ex)
        {
            lblerrormsg.Text = Convert.ToString(ex);
        }
    }
    #endregion
}
