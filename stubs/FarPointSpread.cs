// Stand-in for FarPoint.Web.Spread, a commercial grid control that can't be had here: FpSpread as a
// web control holding its sheets, with the members that the project calls.
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    public class FpSpread : WebControl
    {
        public List<SheetView> Sheets { get; } = new List<SheetView>();
    }

    public class SheetView
    {
        public string SheetName { get; set; }
    }
}
