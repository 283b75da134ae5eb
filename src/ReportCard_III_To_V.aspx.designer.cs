public partial class ReportCard_III_To_V
{
    // The controls of ~/ReportCard_III_To_V.aspx.
    protected global::System.Web.UI.WebControls.Label lblCollege;
    protected global::System.Web.UI.WebControls.DropDownList ddlCollege;
    protected global::System.Web.UI.WebControls.Label lblBatch;
    protected global::System.Web.UI.WebControls.DropDownList ddlBatch;
    protected global::System.Web.UI.WebControls.Label lblDegree;
    protected global::System.Web.UI.WebControls.DropDownList ddlDegree;
    protected global::System.Web.UI.WebControls.Label lblDept;
    protected global::System.Web.UI.WebControls.DropDownList ddlBranch;
    protected global::System.Web.UI.WebControls.Label lblSem;
    protected global::System.Web.UI.WebControls.DropDownList ddlSem;
    protected global::System.Web.UI.WebControls.Label lblsec;
    protected global::System.Web.UI.WebControls.DropDownList ddlSec;
    protected global::System.Web.UI.WebControls.Button btnGenerate;
    protected global::System.Web.UI.WebControls.LinkButton lnlbtnHeaderSettings;
    protected global::System.Web.UI.WebControls.Label lblErrSearch;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHeaderSettings;
    protected global::System.Web.UI.WebControls.CheckBox cbHeaderBased;
    protected global::System.Web.UI.WebControls.GridView gvHeaderSettings;
    protected global::System.Web.UI.WebControls.Button btnSaveHeader;
    protected global::System.Web.UI.WebControls.Button btnCloseHeader;
}
