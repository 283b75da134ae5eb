/*
 * Runs the seminfo query that feeds the cover's term dates through DAccess and checks that
 * CONVERT(VARCHAR(30), date, 111) returns them as yyyy/MM/dd text.
 */
using System.Data;
using DravanoDataAccess;
using Xunit;

namespace CAM.Tests
{
    public class DataLayerTests : SeededTest
    {
        [Fact]
        public void TheTermDatesQueryOfTheCoverGivesTheDatesAsYearMonthDay()
        {
            // The seminfo query that CommonFrontPage runs for each term of the type 3 cover.
            DataSet ds = new DAccess().select_method_wo_parameter("select CONVERT(VARCHAR(30),start_date,111) as start_date ,CONVERT(VARCHAR(30),end_date,111) as end_date from seminfo where semester='" + 1 + "' and degree_code='100' and batch_year='2024'", "Text");
            // Rows[0] needs the query to match a seeded row, and Assert.Equal compares the cell as
            // an object, so the cell must come back as a string, not a DateTime.
            Assert.Equal("2024/06/01", ds.Tables[0].Rows[0]["start_date"]);
            Assert.Equal("2024/09/30", ds.Tables[0].Rows[0]["end_date"]);
        }
    }
}
