/*
 * Tests the report card page for standards III to V, both through HTTP requests and by calling the
 * page class directly. Db.Run alters the seeded rows first, such as the institution type, the
 * header settings, the logos, the photo and the term dates, and the test then requests the page
 * and checks its labels, its check boxes or the PDF it sends back. The PDF text is split on form
 * feeds into pages, and for each student a cover page comes before a report page. The attendance
 * and cover tests skip HTTP and call termattendance and CommonFrontPage on a new page object.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DravanoDataAccess;
using Gios.Pdf;
using Xunit;

namespace CAM.Tests
{
    public class ReportCardTests : SeededTest
    {
        const string Page = "ReportCard_III_To_V.aspx";
        /// <summary>
        /// The six search labels in screen order; Labels.Select(school.Text) reads them in this
        /// same order.
        /// </summary>
        static readonly string[] Labels = { "lblCollege", "lblBatch", "lblDegree", "lblDept", "lblSem", "lblsec" };

        static WebPage GenerateStandardFour()
        {
            // Posting ddlBranch 101 picks standard IV before Generate is clicked.
            return WebPage.Get(Page).Post("ddlBranch", "ddlBranch", "101").Click("btnGenerate", "Generate");
        }

        /// <summary>
        /// Builds a 60 by 60 PNG of one colour, stored as the logos and the student photo as bytes.
        /// </summary>
        static byte[] Png(Color color)
        {
            using (Bitmap picture = new Bitmap(60, 60, PixelFormat.Format24bppRgb))
            using (MemoryStream png = new MemoryStream())
            {
                Graphics.FromImage(picture).Clear(color);
                picture.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        [Fact]
        public void OpeningThePageNamesTheSearchListsForASchoolOrACollege()
        {
            WebPage school = WebPage.Get(Page);
            Assert.Equal(new[] { "School", "Year", "School Type", "Standard", "Term", "Section" }, Labels.Select(school.Text));
            Assert.Equal(new[] { "III", "IV" }, school.Options("ddlBranch"));
            Assert.Null(school.Text("lblErrSearch"));

            // A fresh GET after the setting is changed renames every label for a college.
            Db.Run("update master_settings set value='College' where settings='Institution Type'");
            Assert.Equal(new[] { "College", "Batch", "Degree", "Department", "Semester", "Section" }, Labels.Select(WebPage.Get(Page).Text));
        }

        [Fact]
        public void SavedHeaderSettingsAreTickedWhenThePanelOpensAgain()
        {
            WebPage panel = WebPage.Get(Page).Post("lnlbtnHeaderSettings");
            string[] options = panel.CheckBoxes.Where(c => c.EndsWith("chkSetOrReset")).ToArray();
            // Nine options, one for each entry of the Report Header Settings value written below,
            // from Institution Name to Right Logo.
            Assert.Equal(9, options.Length);
            // Only the first and third options and cbHeaderBased are posted as ticked.
            panel.Click("btnSaveHeader", "Save", options[0], "on", options[2], "on", "cbHeaderBased", "on");

            WebPage reopened = WebPage.Get(Page).Post("lnlbtnHeaderSettings");
            // Only a ticked box has a value in Fields, so this keeps exactly the saved three, with
            // cbHeaderBased ahead of the two options.
            Assert.Equal(new[] { WebPage.Prefix + "cbHeaderBased", options[0], options[2] }, reopened.CheckBoxes.Where(reopened.Fields.ContainsKey));
            // Close hides the settings panel, so its div is gone from the page.
            Assert.Null(reopened.Click("btnCloseHeader", "Close").Text("divHeaderSettings"));
        }

        [Fact]
        public void GenerateMakesACoverAndAReportPageForEachStudent()
        {
            // @p0, @p1 and @p2 take the three PNGs in order: red for the left logo, blue for the
            // right logo and green for the photo of S09.
            Db.Run("update college set left_logo=@p0, right_logo=@p1; update student set photo=@p2 where Roll_No='S09'", Png(Color.Red), Png(Color.Blue), Png(Color.Green));
            // Ilango is in term 2, whose dates are missing: Term-II stays blank.
            Db.Run("update student set Current_Semester=2 where Roll_No='S09'; delete from seminfo where degree_code=101 and semester=2");
            WebPage file = GenerateStandardFour();
            Assert.Equal("application/pdf", file.Response.Content.Headers.ContentType.MediaType);
            // Pages 0 and 1 are Ilango's cover and report, and pages 2 and 3 are Janani's.
            string[] pages = Pdf.Text(file.Body).Split('\f');
            Assert.Contains("Ilango", pages[0]);
            // The line ends after term 1's 4 Days, as the Term-II cell is empty.
            Assert.Matches(@"Total Working Days\s+4 Days *\n", pages[0]);
            Assert.Matches(@"Total Attendance of the Student\s+3 Days\s+--", pages[0]);
            // 41 and 87 add up to the 128 total, which grades B; likewise, 39 and 71 give 110 for
            // Arithmetic, which grades C.
            Assert.Matches(@"Tamil\s+41\s+87\s+128\s+B", pages[1]);
            Assert.Contains("Record of Academic Performance", pages[1]);
            Assert.Contains("Janani", pages[2]);
            Assert.Matches(@"Arithmetic\s+39\s+71\s+110\s+C", pages[3]);
            // The two logos and Ilango's photo.
            Assert.Equal(3, Regex.Matches(System.Text.Encoding.ASCII.GetString(file.Body), "/Subtype\\s*/Image").Count);
        }

        [Fact]
        public void HeaderSettingsChooseTheHeaderLinesOfTheReportPage()
        {
            // Only Institution Name and Website are set to 1.
            Db.Run("insert into master_settings values ('Report Header Settings', 'Institution Name:1;Affiliated By:0;Address:0;Website:1;Email:0;Report Type:0;Academic Year:0;Left Logo:0;Right Logo:0')");
            // Without Report Header Based, the saved choices have no effect: the report type line
            // stays and the website does not appear.
            string[] off = Pdf.Text(GenerateStandardFour().Body).Split('\f');
            Db.Run("insert into master_settings values ('Report Header Based', '1')");
            // With Report Header Based set to 1, only the chosen lines are printed, so the website
            // appears and the report type and affiliation lines go.
            string[] on = Pdf.Text(GenerateStandardFour().Body).Split('\f');
            Assert.Contains("Record of Academic Performance", off[1]);
            Assert.DoesNotContain("Website", off[1]);
            Assert.DoesNotContain("Record of Academic Performance", on[1]);
            Assert.DoesNotContain("(CBSE)", on[1]);
            Assert.Contains("Website : greenvalley.test", on[1]);
        }

        [Fact]
        public void GenerateWithNoStudentSaysSoAndSendsNothing()
        {
            // School 2 has no students, so Generate sends the page back as HTML with a message and
            // no PDF.
            WebPage page = WebPage.Get(Page).Post("ddlCollege", "ddlCollege", "2").Click("btnGenerate", "Generate");
            Assert.Equal("text/html", page.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("No Students Found", page.Text("lblErrSearch"));
        }

        [Fact]
        public void AttendanceCountsFromTheAdmissionDateAndHalfDays()
        {
            // Made without a request, because termattendance works only from its arguments and the
            // database and leaves its counts in workingdays and presentdays.
            ReportCard_III_To_V page = new ReportCard_III_To_V();
            // The admission date is yyyy-MM-dd, while the term dates are yyyy/MM/dd as the seminfo
            // query returns them; S02, admitted on 15 July, is counted on 2 of the term's 3
            // working days.
            page.termattendance("S02", "2024-07-15", "2024/06/01", "2024/09/30");
            Assert.Equal(2, page.workingdays);
            Assert.Equal(1, page.presentdays);
            page.termattendance("S01", "2024-06-01", "2024/06/01", "2024/09/30");
            Assert.Equal(3, page.workingdays);
            // Admitted on the first day, S01 is counted on all 3 days, and the 0.5 in 2.5 comes
            // from a half day.
            Assert.Equal(2.5, page.presentdays);
        }

        [Fact]
        public void CoverLayoutsZeroToTwoDrawTheirOwnText()
        {
            DAccess dataAccess = new DAccess();
            DataTable dtStudInfo = dataAccess.select_method_wo_parameter("select s.*, d.Dept_Name from student s, department d where s.degree_code=d.degree_code and s.Roll_No='S01'", "Text").Tables[0];
            DataTable dtcolinfo = dataAccess.select_method_wo_parameter("select * from college where college_code=1", "Text").Tables[0];
            string[] covers = new string[3];
            // Layouts 0, 1 and 2 each draw a cover for Anitha on a new A4 document, which is saved
            // and read back as text.
            for (int type = 0; type < 3; type++)
            {
                PdfDocument mydoc = new PdfDocument(PdfDocumentFormat.A4);
                bool status = true;
                new ReportCard_III_To_V().CommonFrontPage(mydoc, dtStudInfo, dtcolinfo, "REPORT CARD", "Standard III", ref status, type);
                MemoryStream pdf = new MemoryStream();
                mydoc.SaveToStream(pdf);
                covers[type] = Pdf.Text(pdf.ToArray());
                Assert.Contains("Anitha", covers[type]);
                // None of these three layouts prints the attendance lines.
                Assert.DoesNotContain("Attendance", covers[type]);
            }
            // Layout 0 prints admission number and blood group but no academic year, while layouts
            // 1 and 2 print the academic year and the signature line but no admission number.
            Assert.Contains("Admn.No", covers[0]);
            Assert.Contains("Blood Group", covers[0]);
            Assert.DoesNotContain("Academic Year", covers[0]);
            foreach (string cover in covers.Skip(1))
            {
                Assert.Contains("(Academic Year 2024-2025)", cover);
                Assert.Contains("Speciment Signature", cover);
                Assert.DoesNotContain("Admn.No", cover);
            }
        }
    }
}
