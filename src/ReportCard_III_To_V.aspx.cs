using System;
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
    /// Relabels the search fields for a school (true) or a college (false). Every label is set on
    /// each call, so switching modes twice leaves no stale text.
    /// </summary>
    public void ChangeHeaderName(bool isschool)
    {
        try
        {
            // Clears any earlier error first, so a successful relabel leaves the error label
            // hidden.
            lblErrSearch.Visible = false;
            lblErrSearch.Text = string.Empty;
            lblCollege.Text = isschool == false ? "College" : "School";
            lblBatch.Text = isschool == false ? "Batch" : "Year";
            lblDegree.Text = isschool == false ? "Degree" : "School Type";
            lblDept.Text = isschool == false ? "Department" : "Standard";
            lblSem.Text = isschool == false ? "Semester" : "Term";
            // Section keeps the same text in both modes.
            lblsec.Text = isschool == false ? "Section" : "Section";
        }
        catch (Exception ex)
        {
            // Shows the full exception text, not just the message.
            lblErrSearch.Text = Convert.ToString(ex);
            lblErrSearch.Visible = true;
        }
    }
}
