namespace ASP
{
    /// <summary>
    /// The compiled form of ~/UserControls/PrintMaster.ascx. The print control has no markup of its
    /// own: it only writes the PDF that its code-behind class draws.
    /// </summary>
    public class usercontrols_printmaster_ascx : global::UserControls_PrintMaster
    {
        public usercontrols_printmaster_ascx()
        {
            AppRelativeVirtualPath = "~/UserControls/PrintMaster.ascx";
        }
    }
}
