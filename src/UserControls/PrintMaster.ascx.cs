/*
 * Turns a bound GridView into a paged A4 landscape PDF and sends it to the browser as a download.
 * loadspreaddetails looks up the college's name and address by code and copies the visible rows of
 * the grid's rendered table, spans included, into a Gios PdfTable. It then draws pages until the
 * table is used up, each page with the same four heading lines above the part of the table that
 * fits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using DravanoDataAccess;
using Gios.Pdf;

public partial class UserControls_PrintMaster : System.Web.UI.UserControl
{
    DAccess dataAccess = new DAccess();

    #region Print
    /// <summary>
    /// Draws the rows of the grid as it stands (header rows and column spans included) as a table
    /// under the school's name and address and the title, going on to a new page when the rows
    /// don't fit, and sends the PDF to the browser as pagename.pdf.
    /// </summary>
    public void loadspreaddetails(GridView grid, string collegecode, string pagename, string degreedetails)
    {
        Font fontheader = new Font("Book Antiqua", 14, FontStyle.Bold);
        Font fontsmall = new Font("Book Antiqua", 10, FontStyle.Regular);
        Font fonttable = new Font("Book Antiqua", 8, FontStyle.Regular);

        string collname = "";
        string address = "";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@college", collegecode);
        DataSet ds = dataAccess.select_method("select collname, address1, address2, address3, district, pincode from college where college_code=@college", parameters, "Text");
        if (ds.Tables[0].Rows.Count > 0)
        {
            DataRow college = ds.Tables[0].Rows[0];
            collname = Convert.ToString(college["collname"]).Trim();
            foreach (string part in new string[] { "address1", "address2", "address3", "district" })
            {
                // Each part is trimmed of spaces and of commas at its ends, empty parts are
                // dropped, and the rest are joined with ", ". The pincode follows after "-", so
                // parts "A,", "", "B", "C" and pincode "P" give "A, B, C-P".
                string value = Convert.ToString(college[part]).Trim().Trim(',');
                if (value != "")
                    address = address == "" ? value : address + ", " + value;
            }
            string pincode = Convert.ToString(college["pincode"]).Trim().Trim(',');
            if (pincode != "")
                address = address == "" ? pincode : address + "-" + pincode;
        }

        List<TableRow> rows = new List<TableRow>();
        int columns = 0;
        // Controls[0] is the table the grid renders, so rows added to it after binding, such as
        // the report page's subject row, are included.
        foreach (TableRow row in ((Table)grid.Controls[0]).Rows)
        {
            if (!row.Visible)
                continue;
            rows.Add(row);
            int span = 0;
            foreach (TableCell cell in row.Cells)
                span += Math.Max(1, cell.ColumnSpan);
            columns = Math.Max(columns, span);
        }

        PdfDocument mydoc = new PdfDocument(PdfDocumentFormat.A4_Horizontal);
        PdfTable table = mydoc.NewTable(fonttable, rows.Count, columns, 3);
        // The grid's header rows are drawn as ordinary rows, so the PdfTable's own header is
        // turned off.
        table.VisibleHeaders = false;
        table.SetBorders(Color.Black, 1, BorderType.CompleteGrid);
        for (int r = 0; r < rows.Count; r++)
        {
            int c = 0;
            foreach (TableCell cell in rows[r].Cells)
            {
                // Grid cell text is HTML. Decoding restores encoded subject names and turns &nbsp;
                // in empty cells into a non-breaking space, which Trim removes.
                table.Cell(r, c).SetContent(HttpUtility.HtmlDecode(cell.Text).Trim());
                table.Cell(r, c).ColSpan = Math.Max(1, cell.ColumnSpan);
                // c moves past the columns that a spanned cell covers: in the subject row the
                // first cell sits at 0 and the next at 4.
                c += table.Cell(r, c).ColSpan;
            }
        }
        // Each pass draws as many remaining rows as fit below the headings on a new page, so the
        // headings repeat on every page.
        while (table.HasRowsToDraw)
        {
            PdfPage mypdfpage = mydoc.NewPage();
            mypdfpage.Add(new PdfTextArea(fontheader, Color.Black, new PdfArea(mydoc, 0, 20, mydoc.PageWidth, 20), ContentAlignment.MiddleCenter, collname));
            mypdfpage.Add(new PdfTextArea(fontsmall, Color.Black, new PdfArea(mydoc, 0, 40, mydoc.PageWidth, 20), ContentAlignment.MiddleCenter, address));
            mypdfpage.Add(new PdfTextArea(fontheader, Color.Black, new PdfArea(mydoc, 0, 60, mydoc.PageWidth, 20), ContentAlignment.MiddleCenter, pagename));
            mypdfpage.Add(new PdfTextArea(fontsmall, Color.Black, new PdfArea(mydoc, 0, 80, mydoc.PageWidth, 20), ContentAlignment.MiddleCenter, degreedetails));
            mypdfpage.Add(table.CreateTablePage(new PdfArea(mydoc, 20, 110, mydoc.PageWidth - 40, mydoc.PageHeight - 130)));
            mypdfpage.SaveToDocument();
        }

        // Clear drops the page's own output and End stops the request after the PDF, so only the
        // PDF reaches the browser.
        Response.Clear();
        Response.ContentType = "application/pdf";
        Response.AddHeader("Content-Disposition", "attachment; filename=\"" + pagename + ".pdf\"");
        mydoc.SaveToStream(Response.OutputStream);
        Response.End();
    }
    #endregion
}
