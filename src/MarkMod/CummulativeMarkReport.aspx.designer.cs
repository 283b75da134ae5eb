public partial class CummulativeMarkReport
{
    // The controls of the page, created and assigned by the compiled page class
    // ASP.markmod_cummulativemarkreport_aspx.
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lbl;
    protected global::System.Web.UI.WebControls.Label lblschool;
    protected global::System.Web.UI.WebControls.DropDownList ddschool;
    protected global::System.Web.UI.WebControls.Label lblyear;
    protected global::System.Web.UI.WebControls.DropDownList dropyear;
    protected global::System.Web.UI.WebControls.Label lblschooltype;
    protected global::System.Web.UI.WebControls.DropDownList ddschooltype;
    protected global::System.Web.UI.WebControls.Label lblstandard;
    protected global::System.Web.UI.WebControls.DropDownList ddstandard;
    protected global::System.Web.UI.WebControls.Label lblterm;
    protected global::System.Web.UI.WebControls.DropDownList dropterm;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList dropsec;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender27;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender22;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.TextBox txttodate;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender28;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender23;
    protected global::System.Web.UI.WebControls.Button btngo;
    protected global::System.Web.UI.WebControls.Label lblerrormsg;
    protected global::System.Web.UI.WebControls.GridView reportgrid1;
    protected global::FarPoint.Web.Spread.FpSpread FpSpread2;
    protected global::System.Web.UI.WebControls.Label lblvalidation;
    protected global::System.Web.UI.WebControls.Label lblrptname;
    protected global::System.Web.UI.WebControls.TextBox txt_excel;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
    protected global::System.Web.UI.WebControls.Button g1btnexcel;
    protected global::System.Web.UI.WebControls.Button g1btnprint;
    protected global::ASP.usercontrols_printmaster_ascx Printcontrol;
}
