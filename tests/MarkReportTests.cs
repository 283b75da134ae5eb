/*
 * Drives the cumulative mark report page through WebPage, with xUnit checks on what each request
 * gives back. Every test starts with a fresh GET, either directly or through Go, which also clicks
 * Go first. It then posts list or date changes, or clicks Export and Print, and reads the option
 * lists, field values, error labels, grid rows and file responses. The database rows come from
 * SeededTest, so the expected names, marks and dates all depend on that seed.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CAM.Tests
{
    public class MarkReportTests : SeededTest
    {
        const string Page = "MarkMod/CummulativeMarkReport.aspx";

        /// <summary>
        /// As used here, the changes are field name and value pairs set before the click, so
        /// Go("dropsec", "A") builds the report for section A only.
        /// </summary>
        static WebPage Go(params string[] changes)
        {
            return WebPage.Get(Page).Click("btngo", "Go", changes);
        }

        [Fact]
        public void FirstLoadFillsTheListsAndTheTermDates()
        {
            WebPage page = WebPage.Get(Page);
            Assert.Equal(new[] { "Green Valley School", "Hill Top School" }, page.Options("ddschool"));
            Assert.Equal(new[] { "2024", "2023" }, page.Options("dropyear"));
            // The year list puts 2024 first, and that first year is the one selected on first
            // load.
            Assert.Equal("2024", page.Fields[WebPage.Prefix + "dropyear"]);
            Assert.Equal(new[] { "Primary" }, page.Options("ddschooltype"));
            Assert.Equal(new[] { "III", "IV" }, page.Options("ddstandard"));
            Assert.Equal(new[] { "1", "2", "3" }, page.Options("dropterm"));
            Assert.Equal(new[] { "A", "B", "All" }, page.Options("dropsec"));
            // The term 1 dates are written as d/MM/yyyy, with no leading zero on the day but one
            // on the month, so 1 June is "1/06/2024".
            Assert.Equal("1/06/2024", page.Fields[WebPage.Prefix + "txtfromdate"]);
            Assert.Equal("30/09/2024", page.Fields[WebPage.Prefix + "txttodate"]);
            // Before Go is clicked, neither the spread nor the report grid is on the page.
            Assert.DoesNotContain("FpSpread2", page.Html);
            Assert.Null(page.Text("reportgrid1"));
        }

        [Fact]
        public void ChangingAListRefillsTheListsAfterItAndHidesTheReport()
        {
            // Standard 101 is posted after a report was built, and the section list refills to C
            // and All while the grid and its export button disappear.
            WebPage page = Go().Post("ddstandard", "ddstandard", "101");
            Assert.Equal(new[] { "C", "All" }, page.Options("dropsec"));
            Assert.Null(page.Text("reportgrid1"));
            Assert.DoesNotContain("g1btnexcel", page.Html);
            // Term 2 of standard 101 starts on 1 October, so the from date follows the term that
            // is picked.
            Assert.Equal("1/10/2024", page.Post("dropterm", "dropterm", "2").Fields[WebPage.Prefix + "txtfromdate"]);

            // School 2 has no years, yet the school type, standard, term and section lists after
            // it still fill, and the from date is left empty.
            page = page.Post("ddschool", "ddschool", "2");
            Assert.Empty(page.Options("dropyear"));
            Assert.Equal(new[] { "Secondary" }, page.Options("ddschooltype"));
            Assert.Equal(new[] { "IX" }, page.Options("ddstandard"));
            Assert.Equal(new[] { "1", "2" }, page.Options("dropterm"));
            Assert.Equal(new[] { "All" }, page.Options("dropsec"));
            Assert.Equal("", page.Fields[WebPage.Prefix + "txtfromdate"]);
        }

        [Fact]
        public void DatesMustBeDayMonthYearWithFromNotLaterThanTo()
        {
            WebPage page = Go();
            // An ISO-style date is refused, and the message gives the expected d/MM/yyyy form.
            WebPage wrong = page.Post("txtfromdate", "txtfromdate", "2024-06-01");
            Assert.Equal("Enter the From Date and the To Date as d/MM/yyyy", wrong.Text("lblerrormsg"));
            Assert.Null(wrong.Text("reportgrid1"));

            // This post starts from page, not from wrong, so the from date is still 1/06/2024 and
            // 31/05/2024 is one day earlier.
            WebPage later = page.Post("txttodate", "txttodate", "31/05/2024");
            Assert.Equal("From Date should not be later than To Date", later.Text("lblerrormsg"));
            // Clicking Go keeps the same message and still builds no grid while the dates stay
            // reversed.
            Assert.Equal("From Date should not be later than To Date", later.Click("btngo", "Go").Text("lblerrormsg"));
            Assert.Null(later.Click("btngo", "Go").Text("reportgrid1"));
            // A to date equal to the from date clears the message, so equal dates are allowed.
            Assert.Equal("", later.Post("txttodate", "txttodate", "1/06/2024").Text("lblerrormsg"));
        }

        [Fact]
        public void GoAddsUpEachSubjectsMarksBetweenTheDatesAndGradesThem()
        {
            // Row 0 holds the subject names over a blank first cell, row 1 the column captions
            // with a Mark and Grade pair for each subject, and student rows begin at index 2.
            List<string[]> rows = Go("dropsec", "A").Rows("reportgrid1");
            Assert.Equal(new[] { "", "English", "Maths", "Science" }, rows[0]);
            Assert.Equal(new[] { "S.No", "Roll No", "Reg No", "Student Name", "Mark", "Grade", "Mark", "Grade", "Mark", "Grade" }, rows[1]);
            // Anitha's 135 English marks out of 150 make exactly 90%, which grades A, while 134
            // would not.
            Assert.Equal(new[] { "1", "S01", "G01", "Anitha", "135", "A", "85", "B", "75", "B" }, rows[2]);
        }

        [Fact]
        public void BandLimitsMissingMarksDateEdgesAndSections()
        {
            List<string[]> all = Go("dropsec", "All").Rows("reportgrid1");
            // With All picked, the eight students of both sections come out in roll number order,
            // S01 to S08.
            Assert.Equal(new[] { "S01", "S02", "S03", "S04", "S05", "S06", "S07", "S08" }, all.Skip(2).Select(r => r[1]));
            // 134 of 150 is 89.33%, just below A; 75 of 100 is the lowest B.
            Assert.Equal(new[] { "134", "B", "75", "B" }, all[4].Skip(4).Take(4));
            // A missing mark counts 0.
            Assert.Equal(new[] { "20", "E" }, all[3].Skip(4).Take(2));
            // Section B holds only S05 to S08.
            Assert.Equal(new[] { "S05", "S06", "S07", "S08" }, Go("dropsec", "B").Rows("reportgrid1").Skip(2).Select(r => r[1]));

            // The Maths exam on 1/06 and the English one on 30/09 fall out of the range.
            List<string[]> inner = Go("dropsec", "A", "txtfromdate", "2/06/2024", "txttodate", "29/09/2024").Rows("reportgrid1");
            // Anitha keeps 45 of her 135 English marks and 45 of her 85 Maths marks, and both now
            // grade A, so the grade follows only the exams left inside the dates.
            Assert.Equal(new[] { "45", "A", "45", "A" }, inner[2].Skip(4).Take(4));
        }

        [Fact]
        public void GoWithNoExamInTheRangeSaysThereAreNoRecords()
        {
            // No exam falls in January 2020, so the page shows a message in place of an empty
            // grid.
            WebPage page = Go("txtfromdate", "1/01/2020", "txttodate", "31/01/2020");
            Assert.Equal("No Records Found", page.Text("lblerrormsg"));
            Assert.Null(page.Text("reportgrid1"));
        }

        [Fact]
        public void ExportSendsTheReportAsAnExcelFileNamedAfterIt()
        {
            // The name typed in txt_excel becomes the file name with .xls added.
            WebPage file = Go().Click("g1btnexcel", "Export Excel", "txt_excel", "Term1 Marks");
            Assert.Equal("application/vnd.ms-excel", file.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("filename=\"Term1 Marks.xls\"", file.Response.Content.Headers.GetValues("Content-Disposition").First());
            // The body is read as HTML and holds table cells, so the Excel file is an HTML table
            // sent under the Excel media type.
            Assert.Contains("<td>Anitha</td>", file.Html);
        }

        [Fact]
        public void ExportWithNoReportNameAsksForIt()
        {
            // Without a report name, the page comes back as HTML with a validation message and no
            // file.
            WebPage page = Go().Click("g1btnexcel", "Export Excel");
            Assert.Equal("text/html", page.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("Please Enter Your Report Name", page.Text("lblvalidation"));
        }

        [Fact]
        public void PrintSendsTheReportAsAPdf()
        {
            // Print takes the report as it stands after Go, so the section shown in the header
            // line is All.
            WebPage file = Go("dropsec", "All").Click("g1btnprint", "Print");
            Assert.Equal("application/pdf", file.Response.Content.Headers.ContentType.MediaType);
            // Pdf.Text turns the PDF into text, and the \s+ in the patterns allow for whatever
            // spacing the text extraction puts between cells.
            string text = Pdf.Text(file.Body);
            Assert.Contains("Green Valley School", text);
            Assert.Contains("12 Main Rd, Anna Nagar, Chennai-600040", text);
            Assert.Contains("Year : 2024, School Type : Primary, Standard : III, Term : 1, Section : All", text);
            Assert.Matches(@"English\s+Maths\s+Science", text);
            Assert.Matches(@"1\s+S01\s+G01\s+Anitha\s+135\s+A\s+85\s+B\s+75\s+B", text);
            // The last of the eight students, S08, must also appear in the printed text.
            Assert.Matches(@"8\s+S08\s+G08\s+Harini", text);
        }
    }
}
