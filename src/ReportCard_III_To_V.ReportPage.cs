/*
 * Builds the first page of a student's PDF report card with the Gios PDF library: a bordered page
 * with institution header lines, a logo and photo, the report title and academic year, a table of
 * student details and a mark table the caller has already filled. coltop is the running vertical
 * position: each printed element moves it down, and its final value is handed back so the caller
 * can keep drawing below. Which header lines appear depends on the class fields reportHeaderBased
 * and dicHeaderAll, which are loaded through GetHeaderSettings on first use and whose keys are the
 * nine names BindHeaderSettings puts in the header settings grid. The GetPdfHeight overloads, with
 * CalculateHeight choosing between them, turn a drawn element's height into the next Y position,
 * and GetSubTitleName reads one title text from the database.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using DravanoDataAccess;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Net.Mail;
using System.Data.OleDb;
using Gios.Pdf;


public partial class ReportCard_III_To_V : System.Web.UI.Page
{
    #region Common Front Page
    /// <summary>
    /// Draws one student's front page into a page it gets from mydoc.NewPage, not into the
    /// mypdfpage passed in, and adds that page to mydoc only when status is true. Nothing is drawn
    /// unless both dtcolinfo and dtStudInfo have at least one row, and only their first rows are
    /// read. Any exception, including one for a missing column, is caught and its full text is
    /// shown in lblErrSearch, so the caller gets no exception and coltop holds the position reached
    /// before the failure.
    /// </summary>
    public void CommonFrontPage(Gios.Pdf.PdfPage mypdfpage, Gios.Pdf.PdfDocument mydoc, DataTable dtStudInfo, DataTable dtcolinfo, ref bool status, out int coltop , Gios.Pdf.PdfTable pdfMarkTable, int type = 0, Gios.Pdf.PdfImage colLeftLogo = null, Gios.Pdf.PdfImage studPhoto = null, Gios.Pdf.PdfImage colRightLogo = null, int[] semester = null)
    {
        // coltop is set before the try so that the out parameter has a value on every path,
        // including the catch path.
        coltop = 0;
        try
        {
            Font Fontheader = new System.Drawing.Font("Book Antiqua", 16, FontStyle.Bold);
            Font Fontsmall = new System.Drawing.Font("Book Antiqua", 11, FontStyle.Regular);
            Font Fontreportname = new System.Drawing.Font("Book Antiqua", 13, FontStyle.Bold);
            Font Fontstudinfo = new System.Drawing.Font("Book Antiqua", 10, FontStyle.Regular);
            // Header settings are fetched only while dicHeaderAll is empty, so later calls on the
            // same page instance reuse them. reportHeaderBased is reset to 0 first, then passed by
            // ref together with the dictionary.
            if (dicHeaderAll.Count == 0)
            {
                reportHeaderBased = 0;
                GetHeaderSettings(ref dicHeaderAll, ref reportHeaderBased);
            }
            // Starting Y position, the same 15-unit inset used for the page border drawn below.
            coltop = 15;
            if (dtcolinfo.Rows.Count > 0)
            {
                string collname = Convert.ToString(dtcolinfo.Rows[0]["collname"]).Trim();
                // The affiliation text is printed inside parentheses and, unlike the other
                // columns, is not trimmed.
                string affiliatedby = "(" + Convert.ToString(dtcolinfo.Rows[0]["affliatedby"]) + ")";
                string Address1 = Convert.ToString(dtcolinfo.Rows[0]["address1"]).Trim();
                string Address2 = Convert.ToString(dtcolinfo.Rows[0]["address2"]).Trim();
                string Address3 = Convert.ToString(dtcolinfo.Rows[0]["address3"]).Trim();
                string district = Convert.ToString(dtcolinfo.Rows[0]["district"]).Trim();
                string pincode = Convert.ToString(dtcolinfo.Rows[0]["pincode"]).Trim();
                string email = "Email : " + Convert.ToString(dtcolinfo.Rows[0]["email"]).Trim();
                string website = "Website : " + Convert.ToString(dtcolinfo.Rows[0]["website"]).Trim();
                // Joins the non-empty address parts with ", ". Each part has surrounding spaces
                // and commas removed first, so "12 Main St," and "Chennai" give "12 Main St,
                // Chennai" and no doubled comma.
                string address = string.Empty;
                if (Address1.Trim().Trim(',') != "")
                {
                    address = Address1.Trim().Trim(',');
                }
                if (Address2.Trim().Trim(',') != "")
                {
                    if (address != "")
                        address = address + ", " + Address2.Trim().Trim(',');
                    else
                        address = Address2.Trim().Trim(',');
                }
                if (Address3.Trim().Trim(',') != "")
                {
                    if (address != "")
                        address = address + ", " + Address3.Trim().Trim(',');
                    else
                        address = Address3.Trim().Trim(',');
                }
                if (district.Trim().Trim(',') != "")
                {
                    if (address != "")
                        address = address + ", " + district.Trim().Trim(',');
                    else
                        address = district.Trim().Trim(',');
                }
                // The pincode is joined with "-" instead of ", " and always ends with exactly one
                // full stop. With address "12 Main St, Chennai" and pincode "600001." the trailing
                // dot is stripped and added back, giving "12 Main St, Chennai-600001."; a pincode
                // alone gives "600001.".
                if (pincode.Trim().Trim(',') != "")
                {
                    if (address != "")
                        address = address + "-" + pincode.Trim().Trim(',').Trim(new char[] { '.' }) + ".";
                    else
                        address = pincode.Trim().Trim(',').Trim(new char[] { '.' }) + ".";

                }
                // Every column named below must exist in dtStudInfo, or the DataRow indexer throws
                // and the catch block ends the page.
                if (dtStudInfo.Rows.Count > 0)
                {
                    
                    string Studentname = Convert.ToString(dtStudInfo.Rows[0]["stud_name"]).Trim();
                    string adminno = Convert.ToString(dtStudInfo.Rows[0]["roll_admit"]).Trim();
                    string rollno = Convert.ToString(dtStudInfo.Rows[0]["Roll_No"]).Trim();
                    string regno = Convert.ToString(dtStudInfo.Rows[0]["Reg_No"]).Trim();

                    string admissiondate = Convert.ToString(dtStudInfo.Rows[0]["adm_date"]).Trim();
                    string Current_Semester = Convert.ToString(dtStudInfo.Rows[0]["Current_Semester"]).Trim();
                    string DeptName = Convert.ToString(dtStudInfo.Rows[0]["Dept_Name"]).Trim();
                    string Sections = Convert.ToString(dtStudInfo.Rows[0]["Sections"]).Trim();
                    string dob = Convert.ToString(dtStudInfo.Rows[0]["dob"]).Trim();
                    string Blood_Grp = Convert.ToString(dtStudInfo.Rows[0]["Blood_Grp"]).Trim();
                    string mother = Convert.ToString(dtStudInfo.Rows[0]["mother"]).Trim();
                    string parent_name = Convert.ToString(dtStudInfo.Rows[0]["parent_name"]).Trim();
                    string guardian_name = Convert.ToString(dtStudInfo.Rows[0]["guardian_name"]).Trim();
                    string degree_code = Convert.ToString(dtStudInfo.Rows[0]["degree_code"]).Trim();
                    string Batch_Year = Convert.ToString(dtStudInfo.Rows[0]["Batch_Year"]).Trim();
                    //address
                    string parent_addressP = Convert.ToString(dtStudInfo.Rows[0]["parent_addressP"]).Trim().Trim();
                    string Streetp = Convert.ToString(dtStudInfo.Rows[0]["Streetp"]).Trim().Trim();
                    string Cityp = Convert.ToString(dtStudInfo.Rows[0]["Cityp"]).Trim().Trim();
                    string Districtp = Convert.ToString(dtStudInfo.Rows[0]["Districtp"]).Trim().Trim();
                    string parent_statep = Convert.ToString(dtStudInfo.Rows[0]["parent_statep"]).Trim().Trim();
                    string countryp = Convert.ToString(dtStudInfo.Rows[0]["countryp"]).Trim().Trim();
                    string parent_pincodep = Convert.ToString(dtStudInfo.Rows[0]["parent_pincodep"]).Trim().Trim();
                    //mobile,email

                    string student_mobile = Convert.ToString(dtStudInfo.Rows[0]["student_mobile"]).Trim().Trim();
                    string parentF_Mobile = Convert.ToString(dtStudInfo.Rows[0]["parentF_Mobile"]).Trim().Trim();
                    string parentM_Mobile = Convert.ToString(dtStudInfo.Rows[0]["parentM_Mobile"]).Trim().Trim();
                    string guardian_mobile = Convert.ToString(dtStudInfo.Rows[0]["guardian_mobile"]).Trim().Trim();

                    string emailM = Convert.ToString(dtStudInfo.Rows[0]["emailM"]).Trim();
                    string emailp = Convert.ToString(dtStudInfo.Rows[0]["emailp"]).Trim();
                    string email1 = Convert.ToString(dtStudInfo.Rows[0]["gurdian_email"]).Trim();


                    // Class & Section text: Dept_Name "V" and Sections "A" give "V & A". A blank
                    // side drops the " & ", leaving only "V" or only "A", and both blank give "".
                    string casteco = DeptName != "" ? DeptName + (Sections != "" ? " & " + Sections : "") : (Sections != "" ? Sections : "");

                    // Same joining rule as the institution address, over seven parts, but the
                    // pincode is added with a "Pincode : " label: "5 Lake Rd", "Salem" and
                    // "600001" give "5 Lake Rd, Salem, Pincode : 600001".
                    string address1 = "";
                    string addressser = string.Empty;
                    if (parent_addressP.Trim().Trim(',') != "")
                    {
                        address1 = parent_addressP.Trim().Trim(',');
                    }
                    if (Streetp.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", " + Streetp.Trim().Trim(',');
                        else
                            address1 = Streetp.Trim().Trim(',');
                    }
                    if (Cityp.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", " + Cityp.Trim().Trim(',');
                        else
                            address1 = Cityp.Trim().Trim(',');
                    }
                    if (Districtp.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", " + Districtp.Trim().Trim(',');
                        else
                            address1 = Districtp.Trim().Trim(',');
                    }
                    if (parent_statep.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", " + parent_statep.Trim().Trim(',');
                        else
                            address1 = parent_statep.Trim().Trim(',');
                    }
                    if (countryp.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", " + countryp.Trim().Trim(',');
                        else
                            address1 = countryp.Trim().Trim(',');
                    }
                    if (parent_pincodep.Trim().Trim(',') != "")
                    {
                        if (address1 != "")
                            address1 = address1 + ", Pincode : " + parent_pincodep.Trim().Trim(',');
                        else
                            address1 = "Pincode : " + parent_pincodep.Trim().Trim(',');

                    }
                    // A new page is taken from mydoc on every call, and its border rectangle sits
                    // 15 units inside each page edge.
                    mypdfpage = mydoc.NewPage();
                    PdfRectangle pr = new PdfRectangle(mydoc, new PdfArea(mydoc, 15, 15, mydoc.PageWidth - 30, mydoc.PageHeight - 30), Color.Black, 1);
                    mypdfpage.Add(pr);
                    // With header settings active, each line is printed only when its key exists
                    // with value 1, and coltop moves only for lines that are printed, so an
                    // unchecked line leaves no gap. The first line moves coltop by 10 and each
                    // later one by 20, each line being 20 units high.
                    if (reportHeaderBased == 1 && dicHeaderAll.Count > 0)
                    {
                        if (dicHeaderAll.ContainsKey("Institution Name") && dicHeaderAll["Institution Name"] == 1)
                        {
                            coltop = coltop + 10;
                            PdfTextArea pdftxtcolname = new PdfTextArea(Fontheader, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, collname);
                            mypdfpage.Add(pdftxtcolname);
                        }
                        if (dicHeaderAll.ContainsKey("Affiliated By") && dicHeaderAll["Affiliated By"] == 1)
                        {
                            coltop = coltop + 20;
                            PdfTextArea pdftxtaff = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, affiliatedby);
                            mypdfpage.Add(pdftxtaff);
                        }
                        if (dicHeaderAll.ContainsKey("Address") && dicHeaderAll["Address"] == 1)
                        {

                            coltop = coltop + 20;
                            PdfTextArea pdftxtaddress = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, address);
                            mypdfpage.Add(pdftxtaddress);
                        }
                        if (dicHeaderAll.ContainsKey("Website") && dicHeaderAll["Website"] == 1)
                        {

                            coltop = coltop + 20;
                            PdfTextArea pdftxtwebsite = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, website);
                            mypdfpage.Add(pdftxtwebsite);
                        }
                        if (dicHeaderAll.ContainsKey("Email") && dicHeaderAll["Email"] == 1)
                        {
                            coltop = coltop + 20;
                            PdfTextArea pdftxtemail = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, email);
                            mypdfpage.Add(pdftxtemail);
                        }
                    }
                    else
                    {
                        // Without header settings four fixed lines are printed: name, affiliation,
                        // address and email, with no website line. From the start of 15 they land
                        // at 25, 45, 65 and 85.
                        coltop = coltop + 10;
                        PdfTextArea pdftxtcolname = new PdfTextArea(Fontheader, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, collname);
                        mypdfpage.Add(pdftxtcolname);

                        coltop = coltop + 20;
                        PdfTextArea pdftxtaff = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, affiliatedby);
                        mypdfpage.Add(pdftxtaff);

                        coltop = coltop + 20;
                        PdfTextArea pdftxtaddress = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, address);
                        mypdfpage.Add(pdftxtaddress);


                        coltop = coltop + 20;
                        PdfTextArea pdftxtemail = new PdfTextArea(Fontsmall, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, email);
                        mypdfpage.Add(pdftxtemail);

                    }
                    // Draws the photo frame at a fixed position (90x90 at Y 65, 130 in from the
                    // right edge), whatever the header height. The photo drawn below sits 5 units
                    // inside this frame.
                    PdfRectangle pr1 = new PdfRectangle(mydoc, new PdfArea(mydoc, mydoc.PageWidth - 130, 65, 90, 90), Color.Black);
                    mypdfpage.Add(pr1);
                    // In default mode the left logo goes at the current coltop, which is 85 after
                    // the four default lines. In header-based mode it sits at a fixed Y of 70 and
                    // is drawn only if its Left Logo flag is 1.
                    if (reportHeaderBased == 0)
                    {
                        if (colLeftLogo != null)
                            mypdfpage.Add(colLeftLogo, 35, coltop, 330);
                    }
                    else
                    {
                        if (dicHeaderAll.Count > 0 && dicHeaderAll.ContainsKey("Left Logo") && dicHeaderAll["Left Logo"] == 1)
                        {
                            if (colLeftLogo != null)
                                mypdfpage.Add(colLeftLogo, 35, 70, 330);
                        }
                    }
                    if (reportHeaderBased == 1 && dicHeaderAll.Count > 0 && dicHeaderAll.ContainsKey("Right Logo"))
                    {
                        int one = dicHeaderAll["Right Logo"];
                    }
                    if (studPhoto != null)
                        mypdfpage.Add(studPhoto, mydoc.PageWidth - 125, 70, 320);

                    // In default mode the report title is always printed; in header-based mode it
                    // needs its Report Type flag. The academic year below follows the same rule.
                    if (reportHeaderBased == 1 && dicHeaderAll.Count > 0)
                    {
                        if (dicHeaderAll.ContainsKey("Report Type") && dicHeaderAll["Report Type"] == 1)
                        {
                            coltop = coltop + 20;
                            PdfTextArea pdftxtreportname = new PdfTextArea(Fontreportname, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, "Record of Academic Performance");
                            mypdfpage.Add(pdftxtreportname);
                        }
                    }
                    else
                    {
                        coltop = coltop + 20;
                        PdfTextArea pdftxtreportname = new PdfTextArea(Fontreportname, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, "Record of Academic Performance");
                        mypdfpage.Add(pdftxtreportname);
                    }
                    if (reportHeaderBased == 1 && dicHeaderAll.Count > 0)
                    {
                        if (dicHeaderAll.ContainsKey("Academic Year") && dicHeaderAll["Academic Year"] == 1)
                        {
                            coltop = coltop + 20;
                            // The academic year is read from master_settings on every call.
                            // Trailing commas are trimmed and inner commas become hyphens, so a
                            // stored "x,y," prints as "(Academic Year x-y)".
                            string strYear = dataAccess.GetFunctionv("select value from master_settings where settings='Academic year'");
                            string Academiccyear = "(Academic Year " + strYear.Trim().Trim(',').Replace(",", "-") + ")";
                            PdfTextArea pdftxtacademicyear = new PdfTextArea(Fontreportname, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, Academiccyear);
                            mypdfpage.Add(pdftxtacademicyear);
                        }
                    }
                    else
                    {
                        coltop = coltop + 20;
                        string strYear = dataAccess.GetFunctionv("select value from master_settings where settings='Academic year'");
                        string Academiccyear = "(Academic Year " + strYear.Trim().Trim(',').Replace(",", "-") + ")";
                        PdfTextArea pdftxtacademicyear = new PdfTextArea(Fontreportname, System.Drawing.Color.Black, new PdfArea(mydoc, 5, coltop, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, Academiccyear);
                        mypdfpage.Add(pdftxtacademicyear);
                    }
                    // Keeps the details table clear of the logo and photo area when few header
                    // lines are printed. A coltop below 70 is raised to 110, then 50 is added
                    // below, so the table starts at 160 or lower.
                    if (coltop < 70)
                    {
                        coltop = 110;
                    }
                    // In default mode the title and year bring coltop to 125, which is not below
                    // 70, so only this step applies and the details table starts at 175.
                    coltop = coltop + 50;
                    // Five rows of four columns, laid out as label, value, label, value. Headers
                    // are hidden and borders turned off so the block reads as a form, and the
                    // first value column is twice as wide as each of the others.
                    PdfTable pdfStudInfoTable = mydoc.NewTable(Fontstudinfo, 5, 4, 5);
                    pdfStudInfoTable.VisibleHeaders = false;
                    pdfStudInfoTable.SetBorders(Color.Black, 1, BorderType.None);
                    pdfStudInfoTable.SetColumnsWidth(new int[4] { 200, 400, 200, 200 });
                    pdfStudInfoTable.Cell(0, 0).SetContent("Registration No.");
                    pdfStudInfoTable.Cell(0, 0).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(0, 1).SetContent(regno);
                    pdfStudInfoTable.Cell(0, 1).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(0, 2).SetContent("Admission No.");
                    pdfStudInfoTable.Cell(0, 2).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(0, 3).SetContent(adminno);
                    pdfStudInfoTable.Cell(0, 3).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(1, 0).SetContent("Name of Student");
                    pdfStudInfoTable.Cell(1, 0).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(1, 1).SetContent(Studentname);
                    pdfStudInfoTable.Cell(1, 1).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(1, 2).SetContent("Roll No.");
                    pdfStudInfoTable.Cell(1, 2).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(1, 3).SetContent(rollno);
                    pdfStudInfoTable.Cell(1, 3).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(2, 0).SetContent("Father's Name");
                    pdfStudInfoTable.Cell(2, 0).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(2, 1).SetContent(parent_name);
                    pdfStudInfoTable.Cell(2, 1).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(2, 2).SetContent("Class & Section");
                    pdfStudInfoTable.Cell(2, 2).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(2, 3).SetContent(casteco);
                    pdfStudInfoTable.Cell(2, 3).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(3, 0).SetContent("Mother's Name");
                    pdfStudInfoTable.Cell(3, 0).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(3, 1).SetContent(mother);
                    pdfStudInfoTable.Cell(3, 1).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(3, 2).SetContent("Date of Birth");
                    pdfStudInfoTable.Cell(3, 2).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(3, 3).SetContent(dob);
                    pdfStudInfoTable.Cell(3, 3).SetContentAlignment(ContentAlignment.MiddleLeft);
                    pdfStudInfoTable.Cell(4, 0).SetContent("Address");
                    pdfStudInfoTable.Cell(4, 0).SetContentAlignment(ContentAlignment.MiddleLeft);

                    pdfStudInfoTable.Cell(4, 1).SetContent(address1.Trim(',') + addressser.Trim(','));
                    pdfStudInfoTable.Cell(4, 1).SetContentAlignment(ContentAlignment.MiddleLeft);
                    // The address value spans three columns, so a long address uses the full width
                    // to the right of its label.
                    foreach (PdfCell pdCell in pdfStudInfoTable.CellRange(4, 1, 4, 1).Cells) pdCell.ColSpan = 3;
                    // The details table may take up to 400 units. coltop then moves by the height
                    // it actually used plus a 15-unit gap, so a short table pulls the mark table
                    // up.
                    PdfTablePage ptpstudInfo = pdfStudInfoTable.CreateTablePage(new PdfArea(mydoc, 25, coltop, mydoc.PageWidth - 50, 400));
                    mypdfpage.Add(ptpstudInfo);
                    double studInfoHeight = ptpstudInfo.Area.Height;
                    coltop = coltop + (Convert.ToInt32(studInfoHeight) + 15);
                    // The mark table gets all the space from coltop down to 20 units above the
                    // page bottom, 5 units inside the border line. Its used height plus 15 becomes
                    // the coltop returned to the caller, so more content can be placed below it.
                    PdfTablePage ptpMarkTable = pdfMarkTable.CreateTablePage(new PdfArea(mydoc, 25, coltop, mydoc.PageWidth - 50, mydoc.PageHeight - coltop - 20));
                    mypdfpage.Add(ptpMarkTable);
                    coltop = coltop + Convert.ToInt16(ptpMarkTable.Area.Height) + 15;
                    // With status false, the page is drawn but not written to mydoc here.
                    if (status)
                    {
                        mypdfpage.SaveToDocument();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }

    }

    /// <summary>
    /// Reads a title text for a degree code, batch year and sub-title by joining CoCurr_Activitie
    /// to textvaltable on Title_Name and TextCode, keeping rows with TextCriteria 'RTnam'. Each
    /// value has its single quotes doubled so that a value containing an apostrophe stays inside
    /// its quoted literal. The result is "" when any input is blank or the query throws, and also
    /// when an input is null, because Trim on null throws and the catch clears the result.
    /// </summary>
    private void GetSubTitleName(string degcode, string batchyr, string subtitle, ref string subtitlename)
    {
        try
        {
            subtitlename = string.Empty;
            if (degcode.Trim() != "" && batchyr.Trim() != "" && subtitle.Trim() != "")
            {
                qry = "select  TextVal as part1 from CoCurr_Activitie ca,textvaltable tv where ca.Title_Name=tv.TextCode and TextCriteria = 'RTnam' and ca.Degree_Code='" + degcode.Trim().Replace("'", "''") + "' and Batch_Year='" + batchyr.Trim().Replace("'", "''") + "' and SubTitle='" + subtitle.Trim().Replace("'", "''") + "'";
                subtitlename = dataAccess.GetFunctionv(qry);
            }
            else
            {
                subtitlename = string.Empty;
            }
        }
        catch (Exception ex)
        {
            subtitlename = string.Empty;
        }
    }

    /// <summary>
    /// The GetPdfHeight overloads share one contract: newYPos becomes currentYPos plus the
    /// element's height, truncated toward zero by the int cast, and calcualtedYpos becomes newYPos
    /// plus increamentedYpos. For example, currentYPos 100, height 37.8 and increment 10 give
    /// newYPos 137 and calcualtedYpos 147. If reading the height throws, calcualtedYpos stays 0 and
    /// newYPos keeps the value it came in with.
    /// </summary>
    private void GetPdfHeight(PdfTablePage pdftblpage, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            newYPos = currentYPos + (int)pdftblpage.Area.Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Uses the height of the text area's layout rectangle, the PdfArea it was built with, not the
    /// height of the text inside it.
    /// </summary>
    private void GetPdfHeight(PdfTextArea pdftxtArea, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            newYPos = currentYPos + (int)pdftxtArea.PdfArea.Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Uses the image's Height property in place of a table or area height; the rest of the
    /// contract is the same.
    /// </summary>
    private void GetPdfHeight(PdfImage pdfimg, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            newYPos = currentYPos + (int)pdfimg.Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Single-row version: only this row's Height is added to currentYPos.
    /// </summary>
    private void GetPdfHeight(PdfRow pdfrow, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            newYPos = currentYPos + (int)pdfrow.Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Adds all row heights as doubles and truncates once at the end, so fractions add up before
    /// the cast: two rows of 12.6 give 25, where truncating each row would give 24. An empty array
    /// adds 0; a null array throws, leaving calcualtedYpos at 0.
    /// </summary>
    private void GetPdfHeight(PdfRow[] pdfrow, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            double Height = 0;
            for (int irow = 0; irow < pdfrow.Length; irow++)
            {
                Height += pdfrow[irow].Height;
            }
            newYPos = currentYPos + (int)Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Same summing as the array version, over every row in pdftbl.Rows. Rows.Count() is the LINQ
    /// extension and is evaluated again at each loop test.
    /// </summary>
    private void GetPdfHeight(PdfTable pdftbl, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0)
    {
        calcualtedYpos = 0;
        try
        {
            double Height = 0;
            for (int irow = 0; irow < pdftbl.Rows.Count(); irow++)
            {
                Height += pdftbl.Rows[irow].Height;
            }
            newYPos = currentYPos + (int)Height;
            calcualtedYpos = newYPos + increamentedYpos;
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Chooses the GetPdfHeight overload by matching the runtime type name of obj against the
    /// CalHeight enum names; the index of the matching name is its CalHeight value. If no name
    /// matches, calcualtedYpos stays 0 and newYPos is unchanged. pdfObj only has its type name read.
    /// </summary>
    private void CalculateHeight(object obj, int currentYPos, ref int newYPos, out int calcualtedYpos, int increamentedYpos = 0, PdfObject pdfObj = null)
    {
        calcualtedYpos = 0;
        try
        {
            string pdfObjType = string.Empty;
            string[] calHeightType = Enum.GetNames(typeof(CalHeight));

            // Matching uses the exact short type name, so an object whose runtime type is a
            // subclass of one of these types matches no enum name and nothing is computed.
            string pdfObjName = obj.GetType().Name;
            if (pdfObj != null)
                pdfObjType = pdfObj.GetType().Name;
            for (int iType = 0; iType < calHeightType.Length; iType++)
            {
                if (calHeightType[iType] == pdfObjName)
                {
                    // The loop index is cast to CalHeight. This picks the right case only when
                    // each enum value equals the position of its name in the array from
                    // Enum.GetNames.
                    switch ((CalHeight)iType)
                    {
                        case CalHeight.PdfTablePage: GetPdfHeight((PdfTablePage)obj, currentYPos, ref newYPos, out calcualtedYpos, increamentedYpos);
                            // continue moves on to the next enum name. Enum names are distinct, so
                            // at most one of them matches and at most one overload runs.
                            continue;
                        case CalHeight.PdfTextArea: GetPdfHeight((PdfTextArea)obj, currentYPos, ref newYPos, out calcualtedYpos, increamentedYpos);
                            continue;
                        case CalHeight.PdfImage: GetPdfHeight((PdfImage)obj, currentYPos, ref newYPos, out calcualtedYpos, increamentedYpos);
                            continue;
                        case CalHeight.PdfRow:
                            GetPdfHeight((PdfRow)obj, currentYPos, ref newYPos, out calcualtedYpos, increamentedYpos);
                            continue;
                        case CalHeight.PdfTable: GetPdfHeight((PdfTable)obj, currentYPos, ref newYPos, out calcualtedYpos, increamentedYpos);
                            continue;
                    }
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    #endregion

    #region HeaderSettings

    /// <summary>
    /// Only makes the header settings panel visible; the grid is not bound here.
    /// </summary>
    protected void lnlbtnHeaderSettings_Click(object sender, EventArgs e)
    {
        divHeaderSettings.Visible = true;
    }

    /// <summary>
    /// Builds the nine header options, each starting at "0". These names are the same keys
    /// CommonFrontPage looks up in dicHeaderAll, so renaming one here needs the same change there,
    /// or that header line stops printing in header-based mode.
    /// </summary>
    void BindHeaderSettings()
    {
        DataTable dtHeader = new DataTable();
        dtHeader.Columns.Add("Header_Name");
        dtHeader.Columns.Add("SetOrReset");

        dtHeader.Rows.Add("Institution Name", "0");
        dtHeader.Rows.Add("Affiliated By", "0");
        dtHeader.Rows.Add("Address", "0");
        dtHeader.Rows.Add("Website", "0");
        dtHeader.Rows.Add("Email", "0");
        dtHeader.Rows.Add("Report Type", "0");
        dtHeader.Rows.Add("Academic Year", "0");
        dtHeader.Rows.Add("Left Logo", "0");
        dtHeader.Rows.Add("Right Logo", "0");


        gvHeaderSettings.DataSource = dtHeader;
        gvHeaderSettings.DataBind();
    }

    /// <summary>
    /// setPrevVal runs after every bind of gvHeaderSettings, so it works on the rows
    /// BindHeaderSettings has just created, each still holding "0".
    /// </summary>
    protected void gvHeaderSettings_OnDataBound(object sender, EventArgs e)
    {
        setPrevVal();
    }
    #endregion
}
