/*
 * Builds one report-card cover page as a PDF page, drawn with Gios.Pdf text areas, rectangles,
 * lines and images. CommonFrontPage reads the first row of a college table and of a student table
 * and joins their address parts into display strings. It then lays the page out from top to bottom
 * by moving a single vertical cursor, fstartY, down after each band. The type argument, 0 to 3,
 * picks one of four layouts that differ in spacing, in which rows appear, in where the logos and
 * photo go and in the closing signature block. Database reads go through dataAccess, and the type
 * 3 attendance figures come from termattendance.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using Gios.Pdf;
using System.Text.RegularExpressions;

public partial class ReportCard_III_To_V : System.Web.UI.Page
{
    #region Commonfrontpage
    /// <summary>
    /// Draws a cover page for one student into mydoc. rpthead is the title inside the boxed banner
    /// and studclass is the bold line under it. The three images are optional and each one is
    /// skipped when null. When either table has no rows, no page is created at all. status is only
    /// read here: the finished page is committed to the document only when status is true, so a
    /// caller can lay a page out without keeping it.
    /// </summary>
    public void CommonFrontPage(PdfDocument mydoc, DataTable dtStudInfo, DataTable dtcolinfo, string rpthead, string studclass, ref bool status, int type = 0, PdfImage colLeftLogo = null, PdfImage studPhoto = null, PdfImage colRightLogo = null)
    {
        // Any exception is caught below and shown in lblErrSearch rather than rethrown. The page
        // is committed only by SaveToDocument at the very end, so a failure partway through leaves
        // the document without this page and the caller carries on.
        try
        {

            PdfPage mypdfpage;
            // Every text on the page uses Times New Roman. Bold 16 is for the college name, bold
            // 14 for the banner title, bold 13 for the class line, bold 12 for section captions,
            // and regular 13 for all other text.
            Font Fontheader = new Font("Times New Roman", 16, FontStyle.Bold);
            Font Fontcolinfo = new Font("Times New Roman", 13, FontStyle.Regular);
            Font Fontrpthead = new Font("Times New Roman", 14, FontStyle.Bold);

            Font Fontstudclass = new Font("Times New Roman", 13, FontStyle.Bold);
            Font Fontstudinfo = new Font("Times New Roman", 13, FontStyle.Regular);
            Font bold12 = new Font("Times New Roman", 12, FontStyle.Bold);

            // The header settings are loaded only while the dictionary is empty. Later calls reuse
            // the filled dictionary, so when many pages are generated in one request the settings
            // are fetched once.
            if (dicHeaderAll.Count == 0)
            {
                reportHeaderBased = 0;
                GetHeaderSettings(ref dicHeaderAll, ref reportHeaderBased);
            }

            // fstartY is the top of the next band, in page units from the top edge. The college
            // block moves it to 50, 70, 90 and 110 (name, affiliation, address, email), and the
            // logo row then starts at 145.
            int fstartY = 30;

            // Only the first row of the college table is read; any further rows are ignored.
            if (dtcolinfo.Rows.Count > 0)
            {
                string collname = Convert.ToString(dtcolinfo.Rows[0]["collname"]).Trim();
                // The affiliation is always wrapped in parentheses, so an empty value still prints
                // as "()".
                string collAffliated = "(" + Convert.ToString(dtcolinfo.Rows[0]["affliatedby"]).Trim() + ")";
                string col_add1 = Convert.ToString(dtcolinfo.Rows[0]["address1"]).Trim();
                string col_add2 = Convert.ToString(dtcolinfo.Rows[0]["address2"]).Trim();
                string col_add3 = Convert.ToString(dtcolinfo.Rows[0]["address3"]).Trim();
                string col_district = Convert.ToString(dtcolinfo.Rows[0]["district"]).Trim();
                string col_pincode = Convert.ToString(dtcolinfo.Rows[0]["pincode"]).Trim();
                string col_email = "Email : " + Convert.ToString(dtcolinfo.Rows[0]["email"]).Trim();
                string col_website = "Website : " + Convert.ToString(dtcolinfo.Rows[0]["website"]).Trim();
                string col_Address = string.Empty;

                // Each address part is trimmed of spaces and of leading and trailing commas,
                // skipped when nothing is left, and otherwise appended after ", ". For example,
                // parts "12 Main St,", "", "Town" and district "North" give "12 Main St, Town,
                // North".
                if (col_add1.Trim().Trim(',') != "")
                {
                    col_Address = col_add1.Trim().Trim(',');
                }
                if (col_add2.Trim().Trim(',') != "")
                {
                    if (col_Address != "")
                        col_Address = col_Address + ", " + col_add2.Trim().Trim(',');
                    else
                        col_Address = col_add2.Trim().Trim(',');
                }
                if (col_add3.Trim().Trim(',') != "")
                {
                    if (col_Address != "")
                        col_Address = col_Address + ", " + col_add3.Trim().Trim(',');
                    else
                        col_Address = col_add3.Trim().Trim(',');
                }
                if (col_district.Trim().Trim(',') != "")
                {
                    if (col_Address != "")
                        col_Address = col_Address + ", " + col_district.Trim().Trim(',');
                    else
                        col_Address = col_district.Trim().Trim(',');
                }
                // The pincode also loses any leading or trailing dots, then gets a hyphen in front
                // and a single dot after it. "12 Main St, Town, North" with pincode "600001."
                // becomes "12 Main St, Town, North-600001.".
                if (col_pincode.Trim().Trim(',') != "")
                {
                    if (col_Address != "")
                        col_Address = col_Address + "-" + col_pincode.Trim().Trim(',').Trim('.') + ".";
                    else
                        col_Address = col_pincode.Trim().Trim(',').Trim('.') + ".";
                }
                // As with the college table, only the first student row is used, so the caller
                // must pass a table filtered to one student.
                if (dtStudInfo.Rows.Count > 0)
                {
                    string stud_name = Convert.ToString(dtStudInfo.Rows[0]["stud_name"]).Trim();
                    string admno = Convert.ToString(dtStudInfo.Rows[0]["roll_admit"]).Trim();
                    string rollno = Convert.ToString(dtStudInfo.Rows[0]["Roll_No"]).Trim();
                    string regno = Convert.ToString(dtStudInfo.Rows[0]["Reg_No"]).Trim();
                    string admdate = Convert.ToString(dtStudInfo.Rows[0]["adm_date"]).Trim();
                    string semester = Convert.ToString(dtStudInfo.Rows[0]["Current_Semester"]).Trim();
                    string deptname = Convert.ToString(dtStudInfo.Rows[0]["Dept_Name"]).Trim();
                    string sections = Convert.ToString(dtStudInfo.Rows[0]["Sections"]).Trim();
                    string dob = Convert.ToString(dtStudInfo.Rows[0]["dob"]).Trim();
                    string bloodgrp = Convert.ToString(dtStudInfo.Rows[0]["Blood_Grp"]).Trim();
                    string mother = Convert.ToString(dtStudInfo.Rows[0]["mother"]).Trim();
                    string father = Convert.ToString(dtStudInfo.Rows[0]["parent_name"]).Trim();
                    string guardian = Convert.ToString(dtStudInfo.Rows[0]["guardian_name"]).Trim();
                    string degcode = Convert.ToString(dtStudInfo.Rows[0]["degree_code"]).Trim();
                    string batchyear = Convert.ToString(dtStudInfo.Rows[0]["Batch_Year"]).Trim();
                    string pradd = Convert.ToString(dtStudInfo.Rows[0]["parent_addressP"]).Trim();
                    string streetp = Convert.ToString(dtStudInfo.Rows[0]["Streetp"]).Trim();
                    string cityp = Convert.ToString(dtStudInfo.Rows[0]["Cityp"]).Trim();
                    string Districtp = Convert.ToString(dtStudInfo.Rows[0]["Districtp"]).Trim();
                    string statep = Convert.ToString(dtStudInfo.Rows[0]["parent_statep"]).Trim();
                    string countryp = Convert.ToString(dtStudInfo.Rows[0]["countryp"]).Trim();
                    string parent_pincodep = Convert.ToString(dtStudInfo.Rows[0]["parent_pincodep"]).Trim();
                    string student_mob = Convert.ToString(dtStudInfo.Rows[0]["student_mobile"]).Trim();
                    string Phoneno = Convert.ToString(dtStudInfo.Rows[0]["parentF_Mobile"]).Trim();
                    string mothermobile = Convert.ToString(dtStudInfo.Rows[0]["parentM_Mobile"]).Trim();
                    string guardianmob = Convert.ToString(dtStudInfo.Rows[0]["guardian_mobile"]).Trim();
                    string emailM = Convert.ToString(dtStudInfo.Rows[0]["emailM"]).Trim();
                    string emailp = Convert.ToString(dtStudInfo.Rows[0]["emailp"]).Trim();
                    string gurdian_email = Convert.ToString(dtStudInfo.Rows[0]["gurdian_email"]).Trim();

                    // Joins the father's and the guardian's mobile numbers with a comma. With both
                    // present, "98" and "97" give "98,97"; with only one, that number alone; with
                    // neither, an empty string, which leaves the phone field blank.
                    string phonemobile = ((Phoneno != "") ? (Phoneno) : ((""))) + ((Phoneno != "" && guardianmob != "") ? (","+guardianmob) : ((guardianmob != "") ? (guardianmob) : (("")))); 

                    string str_address = "";
                    string str_address1 = string.Empty;

                    // The first address line is built from house, street and city in the same way
                    // as the college address: parts are trimmed of commas, empty parts are
                    // skipped, and the rest are joined with ", ".
                    if (pradd.Trim().Trim(',') != "")
                    {
                        str_address = pradd.Trim().Trim(',');
                    }
                    if (streetp.Trim().Trim(',') != "")
                    {
                        if (str_address != "")
                            str_address = str_address + ", " + streetp.Trim().Trim(',');
                        else
                            str_address = streetp.Trim().Trim(',');
                    }
                    if (cityp.Trim().Trim(',') != "")
                    {
                        if (str_address != "")
                            str_address = str_address + ", " + cityp.Trim().Trim(',');
                        else
                            str_address = cityp.Trim().Trim(',');
                    }

                    // The first address line is capped at 40 characters and any overflow starts
                    // the second line. The split is by character count, so a 50-character value
                    // keeps characters 0 to 39 on line one and moves the last 10 to line two, even
                    // when that cuts a word.
                    if (str_address.Length > 40)
                    {
                        str_address1 = str_address.Substring(40, str_address.Length - 40);
                        str_address = str_address.Substring(0, 40);
                    }

                    // District, state, country and pincode are appended to the second line after
                    // any overflow text. When there was no overflow, the second line begins with
                    // the district.
                    if (Districtp.Trim().Trim(',') != "")
                    {
                        if (str_address1 != "")
                            str_address1 = str_address1 + ", " + Districtp.Trim().Trim(',');
                        else
                            str_address1 = Districtp.Trim().Trim(',');
                    }
                    if (statep.Trim().Trim(',') != "")
                    {
                        if (str_address1 != "")
                            str_address1 = str_address1 + ", " + statep.Trim().Trim(',');
                        else
                            str_address1 = statep.Trim().Trim(',');
                    }
                    if (countryp.Trim().Trim(',') != "")
                    {
                        if (str_address1 != "")
                            str_address1 = str_address1 + ", " + countryp.Trim().Trim(',');
                        else
                            str_address1 = countryp.Trim().Trim(',');
                    }
                    // The pincode is the only part that carries a label, so a lone pincode prints
                    // as "Pincode : " followed by the number.
                    if (parent_pincodep.Trim().Trim(',') != "")
                    {
                        if (str_address1 != "")
                            str_address1 = str_address1 + ", Pincode : " + parent_pincodep.Trim().Trim(',');
                        else
                            str_address1 = "Pincode : " + parent_pincodep.Trim().Trim(',');
                    }
                    // The new page holds the drawing until SaveToDocument commits it at the end.
                    mypdfpage = mydoc.NewPage();

                    // Page border, inset 25 from every edge, with a stroke width of 3.
                    PdfRectangle pr2 = new PdfRectangle(mydoc, new PdfArea(mydoc, 25, 25, mydoc.PageWidth - 50, mydoc.PageHeight - 50), Color.Black, 3);
                    mypdfpage.Add(pr2);

                    fstartY = fstartY + 20;
                    // Each header line is a 20-high text area spanning the full page width from x
                    // 5, centred, so the text sits about the page's middle.
                    PdfTextArea ptaclgname = new PdfTextArea(Fontheader, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, collname);
                    mypdfpage.Add(ptaclgname);

                    fstartY = fstartY + 20;
                    ptaclgname = new PdfTextArea(Fontcolinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, collAffliated);
                    mypdfpage.Add(ptaclgname);

                    fstartY = fstartY + 20;
                    ptaclgname = new PdfTextArea(Fontcolinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, col_Address);
                    mypdfpage.Add(ptaclgname);

                    fstartY = fstartY + 20;
                    ptaclgname = new PdfTextArea(Fontcolinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, col_email);
                    mypdfpage.Add(ptaclgname);

                    // A 35-unit gap before the logo row, which starts at y 145.
                    fstartY = fstartY + 35;

                    // Empty 98 by 98 frame for the student photo, right of centre. Types 0 and 1
                    // put its top 5 above the logo row; types 2 and 3 put it 85 lower. The photo
                    // is drawn 5 inside the frame either way.
                    if (type == 0 || type == 1)
                    {
                        PdfRectangle logosq = new PdfRectangle(mydoc, new PdfArea(mydoc, mydoc.PageWidth / 2 + 145, fstartY - 5, 98, 98), System.Drawing.Color.Black);
                        mypdfpage.Add(logosq);
                    }
                    else
                    {
                        PdfRectangle logosq = new PdfRectangle(mydoc, new PdfArea(mydoc, mydoc.PageWidth / 2 + 145, fstartY + 80, 98, 98), System.Drawing.Color.Black);
                        mypdfpage.Add(logosq);
                    }
                    // The last Add argument is the image resolution, so a higher value draws the
                    // same image smaller. The right-hand logo is placed only for types 1, 2 and 3;
                    // type 0 never draws it, and types 2 and 3 move it 85 down to line up with the
                    // lowered photo frame.
                    if (colRightLogo != null)
                    {
                        if (type == 1)
                        {
                            mypdfpage.Add(colRightLogo, 70, fstartY, 285);
                        }
                        else if (type == 2 || type == 3)
                        {
                            mypdfpage.Add(colRightLogo, 50, fstartY + 85, 300);
                        }

                    }
                    // The second logo is drawn at the same resolution for every type, just left of
                    // the page centre on the logo row.
                    if (colLeftLogo != null)
                    {
                        mypdfpage.Add(colLeftLogo, mydoc.PageWidth / 2 - 40, fstartY, 285);
                    }
                    // The photo is drawn 5 right of and 5 below the frame's corner, matching the
                    // frame's vertical offset for each type.
                    if (studPhoto != null)
                    {
                        if (type == 0 || type == 1)
                        {
                            mypdfpage.Add(studPhoto, mydoc.PageWidth / 2 + 150, fstartY , 285);
                        }
                        else
                        {
                            mypdfpage.Add(studPhoto, mydoc.PageWidth / 2 + 150, fstartY + 85, 285);
                        }
                    }

                    // Skips 108 past the logo row, so the banner starts at y 253.
                    fstartY = fstartY + 108;

                    int ystd = 50;
                    double rectw = 0;
                    double rectpos = 0;
                    double repoStartpos = 0;
                    double rectfposy = fstartY;
                    // Width of the title banner for each type. A type outside 0 to 3 leaves it at
                    // 0, so both banner rectangles come out with no width.
                    if (type == 0)
                        rectw = 290;
                    else if (type == 1)
                        rectw = 235;
                    else if (type == 2)
                        rectw = 235;
                    else if (type == 3)
                        rectw = 200;

                    // Two boxes of the same width are drawn: a black one and a white one over it,
                    // offset by 3. For types 0 to 2 the black box sits 3 left of and 3 above the
                    // white one; for type 3 it sits 3 right and 3 below. With a page width of 600
                    // and type 0, the black box starts at x 152 and the white one at x 155, both
                    // 290 wide.
                    if (type != 3)
                    {
                        ystd = 40;
                        rectpos = (mydoc.PageWidth / 2) - ((rectw / 2) + 3);
                        repoStartpos = (mydoc.PageWidth / 2) - (rectw / 2);
                        rectfposy = fstartY - 3;
                    }
                    else
                    {
                        ystd = 30;
                        rectpos = (mydoc.PageWidth / 2) - ((rectw / 2) - 3);
                        repoStartpos = (mydoc.PageWidth / 2) - (rectw / 2);
                        rectfposy = fstartY + 3;
                    }

                    // Order matters here: the filled black box goes down first and the white box
                    // is painted over it, so only a 3-unit black strip shows along two sides as a
                    // shadow.
                    PdfRectangle pr = new PdfRectangle(mydoc, new PdfArea(mydoc, rectpos, rectfposy, rectw, 30), System.Drawing.Color.Black, Color.Black);
                    pr.StrokeWidth = 3;
                    mypdfpage.Add(pr);
                    PdfRectangle pr1 = new PdfRectangle(mydoc, new PdfArea(mydoc, repoStartpos, fstartY, rectw, 30), System.Drawing.Color.Black, Color.White);
                    pr1.StrokeWidth = 2;
                    mypdfpage.Add(pr1);

                    // The title is centred across the whole page and 7 below the banner's top, so
                    // it sits inside the 30-high box.
                    PdfTextArea ptarptname = new PdfTextArea(Fontrpthead, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 7, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, rpthead);
                    mypdfpage.Add(ptarptname);

                    // The stored setting has its outer commas trimmed and its inner commas turned
                    // into hyphens, so a value "X,Y" becomes "(Academic Year X-Y)". The lookup
                    // runs once for each page drawn.
                    string Academicyear = dataAccess.GetFunctionv("select value from master_settings where settings='Academic year'");
                    Academicyear = "(Academic Year " + Academicyear.Trim().Trim(',').Replace(",", "-") + ")";

                    // Types 1 and 2 print the academic year just under the banner. Type 3 prints
                    // it below the class line instead, and type 0 never prints it.
                    if (type == 1 || type == 2)
                    {
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 40, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, Academicyear);
                        mypdfpage.Add(ptarptname);
                       
                    }
                    // Moves 50 past the banner; the class line is drawn 10 below the new cursor.
                    fstartY = fstartY + 50;

                    ptarptname = new PdfTextArea(Fontstudclass, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 10, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, studclass);
                    mypdfpage.Add(ptarptname);
                    // Type 3 adds the academic year and a bold "Student Profile" caption before
                    // the detail rows, advancing the cursor by 20 and then by ystd (30 for this
                    // type).
                    if (type == 3)
                    {
                        fstartY = fstartY + 20;
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 10, mydoc.PageWidth, 20), System.Drawing.ContentAlignment.MiddleCenter, Academicyear);
                        mypdfpage.Add(ptarptname);
                        fstartY = fstartY + ystd;
                        ptarptname = new PdfTextArea(bold12, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Student Profile");
                        mypdfpage.Add(ptarptname);
                    }
                    // Only type 0 puts the admission number up here, right-aligned on its own
                    // line; the other types list it among the detail rows.
                    if (type == 0)
                    {
                        fstartY = fstartY + 35;
                        // Both text areas are right-aligned, but the number ends 15 short of the
                        // label's right edge and sits 3 higher, so it is drawn over the dotted
                        // part of the "Admn.No" label.
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 7, mydoc.PageWidth - 60, 20), System.Drawing.ContentAlignment.MiddleRight, admno);
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 5, fstartY + 10, mydoc.PageWidth - 45, 20), System.Drawing.ContentAlignment.MiddleRight, "Admn.No..................");
                        mypdfpage.Add(ptarptname);
                    }

                    #region Student details

                    string studinfo;
                    studinfo = "";
                    // The first row's label depends on the type; a type outside 0 to 3 leaves it
                    // empty and only the colon is printed.
                    if (type == 0 || type == 3)
                    {
                        studinfo = "Name of the Student ";
                    }
                    else if (type == 1 || type == 2)
                    {
                        studinfo = "Name \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t";
                    }
                    // Every detail row follows one pattern: the label starts at x 60 in a box half
                    // the page wide minus 30, the value starts at half the page width minus 50,
                    // and an underline runs 15 below the row top to 40 short of the right edge.
                    // Rows are ystd apart: 40, or 30 for type 3.
                    fstartY = fstartY + ystd;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2-30, 20), System.Drawing.ContentAlignment.MiddleLeft, studinfo + "\t\t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t : " + "\t\t\t");
                    mypdfpage.Add(ptarptname);
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, stud_name);
                    mypdfpage.Add(ptarptname);
                    PdfLine pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);

                    fstartY = fstartY + ystd;
                    // Except for type 3, class and section share one row: the department name is
                    // underlined up to 80 right of centre, and the section label and value follow
                    // after it.
                    if (type != 3)
                    {
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc,  60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Class\t\t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t: " + "\t\t\t");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth / 2 + 80, 20), System.Drawing.ContentAlignment.MiddleLeft, deptname);
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth / 2 + 80), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 83, fstartY + 10, mydoc.PageWidth / 2 + 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Section \t\t\t : " + "\t\t\t");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 145, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, sections);
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 145), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);
                    }
                    else
                    {
                        // Type 3 prints department and section together as one value, such as
                        // "Dept & A", on a single underline.
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Class & Sec \t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t: " + "\t\t\t");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth / 2 - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, deptname + " & " + sections);
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);
                        
                    }
                   
                    // Type 3 lists admission number and exam number before the date of birth;
                    // types 1 and 2 list them after it, and type 0 does not repeat them.
                    if (type != 0)
                    {
                        if (type == 3)
                        {
                            fstartY = fstartY + ystd;
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Admission No. \t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t: " + "\t\t\t");
                            mypdfpage.Add(ptarptname);
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth / 2 + 80, 20), System.Drawing.ContentAlignment.MiddleLeft, admno);
                            mypdfpage.Add(ptarptname);
                            pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth / 2 + 80), fstartY + 25), System.Drawing.Color.Black, 1);
                            mypdfpage.Add(pLinestart);

                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 83, fstartY + 10, mydoc.PageWidth / 2 + 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Exam. No \t\t : " + "\t\t\t");
                            mypdfpage.Add(ptarptname);
                            // The value printed as the exam number is the Reg_No column.
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 148, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, regno);
                            mypdfpage.Add(ptarptname);
                            pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 148), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                            mypdfpage.Add(pLinestart);
                        }
                    }
                    // The date of birth is printed as the text stored in the dob column, with no
                    // date formatting applied.
                    fstartY = fstartY + ystd;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Date of Birth \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t : " + "\t\t\t");
                    mypdfpage.Add(ptarptname);
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, dob);
                    mypdfpage.Add(ptarptname);
                    pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);

                    // Types 0 and 3 skip this row. Every other value, including types outside 0 to
                    // 3, draws the admission and exam number row here, after the date of birth.
                    switch (type)
                    {
                        case 0:
                        case 3:
                            break;
                        default:
                            fstartY = fstartY + ystd;
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Admission No. \t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t: " + "\t\t\t");
                            mypdfpage.Add(ptarptname);
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth / 2 + 80, 20), System.Drawing.ContentAlignment.MiddleLeft, admno);
                            mypdfpage.Add(ptarptname);
                            pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth / 2 + 80), fstartY + 25), System.Drawing.Color.Black, 1);
                            mypdfpage.Add(pLinestart);

                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 83, fstartY + 10, mydoc.PageWidth / 2 + 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Exam. No \t: " + "\t\t\t");
                            mypdfpage.Add(ptarptname);
                            ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 148, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, regno);
                            mypdfpage.Add(ptarptname);
                            pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 148), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                            mypdfpage.Add(pLinestart);
                            break;
                    }
                    fstartY = fstartY + ystd;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Name of the Father/Guardian \t\t\t: " + "\t\t\t");
                    mypdfpage.Add(ptarptname);
                    // The father's name is shown when present; otherwise the guardian's name is
                    // used under the same label.
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, father != ""? father : guardian );
                    mypdfpage.Add(ptarptname);
                    pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);

                    fstartY = fstartY +ystd;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Name of the Mother \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  : " + "\t\t\t");
                    mypdfpage.Add(ptarptname);
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, mother);
                    mypdfpage.Add(ptarptname);
                    pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);

                    fstartY = fstartY + ystd;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Residential Address \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  : " + "\t\t\t");
                    mypdfpage.Add(ptarptname);
                    // The first address line gets a fixed 350-wide box while its underline still
                    // runs to the right margin.
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, 350, 20), System.Drawing.ContentAlignment.MiddleLeft, str_address);
                    mypdfpage.Add(ptarptname);
                    pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);

                    // The second address line sits only 25 below the first, not a full ystd, so
                    // both lines read as one field.
                    fstartY = fstartY + 25;
                    ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, 350, 20), System.Drawing.ContentAlignment.MiddleLeft, str_address1);
                    mypdfpage.Add(ptarptname);
                    pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                    mypdfpage.Add(pLinestart);


                    // Type 0 puts blood group and phone on one row at fixed x positions (label at
                    // 60 and 280, values at 160 and 380); the other types show only a telephone
                    // row in the usual label and value layout.
                    fstartY = fstartY + ystd;
                    if (type == 0)
                    {
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Blood Group : ");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 160, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, bloodgrp);
                        mypdfpage.Add(ptarptname);
                        PdfLine pLine1 = new PdfLine(mydoc, new PointF(160, fstartY + 25), new PointF(270, fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLine1);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 280, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Phone/Mobile No. : ");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 380, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, phonemobile);
                        mypdfpage.Add(ptarptname);
                        PdfLine pLine2 = new PdfLine(mydoc, new PointF(380, fstartY + 25), new PointF(mydoc.PageWidth - 40, fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLine2);
                    }
                    else
                    {
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Telephone No. \t\t\t\t\t\t\t\t\t\t\t\\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t: " + "\t\t\t");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth - 40, 20), System.Drawing.ContentAlignment.MiddleLeft, phonemobile);
                        mypdfpage.Add(ptarptname);
                        PdfLine pLinestart1 = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 50), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart1);
                    }

                    #region
                    // Type 3 alone gets a two-column attendance table, for Term-I and Term-II.
                    if (type == 3)
                    {

                        string term1presentdays = "";
                        string term1workingdays = "";
                        string term2presentdays = "";
                        string term2workingdays = string.Empty;
                        int sem;
                        // If the current semester is not a whole number, sem stays 0, the loop
                        // does not run, and both term columns print their empty forms.
                        int.TryParse(semester.Trim(), out sem);
                        DataSet dsgetsemdate = new DataSet();
                        // Attendance is computed for every semester up to the current one, but
                        // only semesters 1 and 2 are kept, as Term-I and Term-II. termattendance
                        // leaves its results in presentdays and workingdays.
                        for (int l = 1; l <= sem; l++)
                        {

                            // Reads the start and end dates of semester l for the student's degree
                            // and batch. Style 111 makes SQL Server return them as yyyy/mm/dd
                            // text. Only the first row is used, and a semester with no row is
                            // skipped.
                            string strgetsemdate = "select CONVERT(VARCHAR(30),start_date,111) as start_date ,CONVERT(VARCHAR(30),end_date,111) as end_date from seminfo where semester='" + l + "' and degree_code='" + degcode.Replace("'", "''") + "' and batch_year='" + batchyear.Replace("'", "''") + "'";
                            dsgetsemdate = dataAccess.select_method_wo_parameter(strgetsemdate, "Text");
                            if (dsgetsemdate.Tables.Count > 0 && dsgetsemdate.Tables[0].Rows.Count > 0)
                            {
                                string semstartdate = Convert.ToString(dsgetsemdate.Tables[0].Rows[0]["start_date"]);
                                string semenddate = Convert.ToString(dsgetsemdate.Tables[0].Rows[0]["end_date"]);
                                // currentsem is assigned the semester number just before
                                // termattendance runs for that semester's dates.
                                currentsem = l.ToString();
                                termattendance(rollno, admdate, semstartdate, semenddate);
                                // Read only when the term's row was found, so a missing term
                                // stays blank.
                                if (l == 1)
                                {
                                    term1presentdays = Convert.ToString(presentdays);
                                    term1workingdays = Convert.ToString(workingdays);
                                }
                                else if (l == 2)
                                {
                                    term2presentdays = Convert.ToString(presentdays);
                                    term2workingdays = Convert.ToString(workingdays);
                                }
                            }
                        }

                        // An extra 10 beyond ystd separates the table from the telephone row.
                        fstartY =fstartY + ystd +10;

                        ptarptname = new PdfTextArea(bold12, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2-30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Attendance");
                        mypdfpage.Add(ptarptname);
                        // The Term-I column starts 20 right of centre and the Term-II column at
                        // three quarters of the page width; both are a quarter page minus 30 wide,
                        // and their headers are centred over them.
                        ptarptname = new PdfTextArea(bold12, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 20, fstartY + 10, mydoc.PageWidth / 4- 30, 20), System.Drawing.ContentAlignment.MiddleCenter, "Term-I");
                        mypdfpage.Add(ptarptname);

                        ptarptname = new PdfTextArea(bold12, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + (mydoc.PageWidth / 4), fstartY + 10, mydoc.PageWidth / 4 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, "Term-II");
                        mypdfpage.Add(ptarptname);

                        fstartY = fstartY + ystd;
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Total Working Days ");
                        mypdfpage.Add(ptarptname);
                        // A term with no result prints nothing for working days but "--" for days
                        // present, as shown in the row below.
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 20, fstartY + 10, mydoc.PageWidth / 4 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, term1workingdays.Trim() != "" ? (term1workingdays) + " Days" : "" );
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 20), fstartY + 25), new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4) - 10), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + (mydoc.PageWidth / 4), fstartY + 10, mydoc.PageWidth / 4 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, term2workingdays.Trim() != "" ? (term2workingdays) + " Days" : "" );
                        mypdfpage.Add(ptarptname);
                        // The Term-II underline runs from three quarters of the page width to 30
                        // short of the right edge.
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4)), fstartY + 25), new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4) + (mydoc.PageWidth / 4) - 30), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);

                        fstartY = fstartY + ystd;
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Total Attendance of the Student ");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 20, fstartY + 10, mydoc.PageWidth / 4 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, term1presentdays.Trim() != "" ? (term1presentdays) + " Days" : "--" );
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 20), fstartY + 25), new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4) - 10), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + (mydoc.PageWidth / 4), fstartY + 10, mydoc.PageWidth / 4 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, term2presentdays.Trim() != "" ? (term2presentdays) + " Days" : "--" );
                        mypdfpage.Add(ptarptname);
                        pLinestart = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4)), fstartY + 25), new PointF((mydoc.PageWidth / 2 + (mydoc.PageWidth / 4) + (mydoc.PageWidth / 4) - 30), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLinestart);

                    }
                    #endregion

                    #endregion

                    #region CommonInfo
                    // Leaves a 90-unit gap for signatures below the last detail row; type 3 uses
                    // only 10 here and adds 30 more in its own branch below.
                    if (type != 3)
                        fstartY = fstartY + 90;
                    else
                        fstartY = fstartY+10;

                    // Type 0 closes with class teacher and principal captions, each centred in one
                    // half of the page.
                    if (type == 0)
                    {
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleCenter, "Class Teacher");
                        mypdfpage.Add(ptarptname);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2, fstartY + 10, mydoc.PageWidth / 2 - 45, 20), System.Drawing.ContentAlignment.MiddleCenter, "Principal");
                        mypdfpage.Add(ptarptname);
                    }
                    else if (type != 3)
                    {
                        // The parents' caption sits in a 90-high box aligned top-left and is
                        // narrower than half the page, so its text can wrap across lines. Father
                        // and mother signature lines follow on the same row.
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 60, fstartY + 10, mydoc.PageWidth / 2 - 170, 90), System.Drawing.ContentAlignment.TopLeft, "Speciment Signature of Parents / Guardian ");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Father ");
                        mypdfpage.Add(ptarptname);
                        PdfLine pLine1 = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 - 10), fstartY + 25), new PointF((mydoc.PageWidth / 2 + 78), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLine1);

                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 83, fstartY + 10, mydoc.PageWidth / 2 + 100, 20), System.Drawing.ContentAlignment.MiddleLeft, "Mother ");
                        mypdfpage.Add(ptarptname);
                        PdfLine pLine2 = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2 + 128), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLine2);

                        // The guardian signature line goes one ystd lower, starting at the page
                        // centre.
                        fstartY = fstartY + ystd;
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY + 10, mydoc.PageWidth / 2 - 30, 20), System.Drawing.ContentAlignment.MiddleLeft, "Guardian ");
                        mypdfpage.Add(ptarptname);
                        PdfLine pLine3 = new PdfLine(mydoc, new PointF((mydoc.PageWidth / 2), fstartY + 25), new PointF((mydoc.PageWidth - 40), fstartY + 25), System.Drawing.Color.Black, 1);
                        mypdfpage.Add(pLine3);
                    }
                    else
                    {
                        // Type 3 puts five captions on one row: "Signature" and "Student" at the
                        // left, "Class Teacher" and "Principal" near the centre, and "Parent"
                        // right-aligned to end 75 short of the right edge. Each box is 90 high
                        // with the text centred vertically.
                        fstartY = fstartY + 30;
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 45, fstartY, 100, 90), System.Drawing.ContentAlignment.MiddleLeft, "Signature");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 145, fstartY, 100, 90), System.Drawing.ContentAlignment.MiddleLeft, "Student");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 - 50, fstartY, 100, 90), System.Drawing.ContentAlignment.MiddleLeft, "Class Teacher");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, mydoc.PageWidth / 2 + 70, fstartY, 100, 90), System.Drawing.ContentAlignment.MiddleLeft, "Principal");
                        mypdfpage.Add(ptarptname);
                        ptarptname = new PdfTextArea(Fontstudinfo, System.Drawing.Color.Black, new PdfArea(mydoc, 0, fstartY, mydoc.PageWidth - 75, 90), System.Drawing.ContentAlignment.MiddleRight, "Parent");
                        mypdfpage.Add(ptarptname);
                    }
                    #endregion

                    // The page is committed only when the caller passes status as true; otherwise
                    // the drawing is discarded.
                    if (status == true)
                    {
                        mypdfpage.SaveToDocument();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The full exception text, including its type and stack trace, is put in the error
            // label and made visible.
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }

    }

    #endregion
}
