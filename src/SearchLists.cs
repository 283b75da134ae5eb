/*
 * Fills the six search lists of a report page, each from a query on the values already chosen in
 * the lists before it. The lists form a chain of college, batch, degree, department, semester and
 * section, and refill rebinds them in that order from a given level. Each query therefore sees the
 * new selections of the lists refilled before it. selection gathers the current values into the
 * parameter set used by these queries and by the page's own queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using DravanoDataAccess;

/// <summary>
/// The search lists that both report pages have: school (college), year (batch), school type
/// (degree), standard (department), term (semester) and section, each filled from the choices
/// before it.
/// </summary>
public class SearchLists
{
    readonly DAccess dataAccess;
    readonly DropDownList college, batch, degree, department, semester, section;

    public SearchLists(DAccess dataAccess, DropDownList college, DropDownList batch, DropDownList degree, DropDownList department, DropDownList semester, DropDownList section)
    {
        this.dataAccess = dataAccess;
        this.college = college;
        this.batch = batch;
        this.degree = degree;
        this.department = department;
        this.semester = semester;
        this.section = section;
    }

    void bind(DropDownList list, string sql, string text, string value)
    {
        list.Items.Clear();
        // selection() is read when bind runs, so the order of the calls in refill decides which
        // values a query sees. After DataBind a DropDownList counts its first item as selected, so
        // later lists follow that item.
        list.DataSource = dataAccess.select_method(sql, selection(), "Text");
        list.DataTextField = text;
        list.DataValueField = value;
        list.DataBind();
    }

    /// <summary>The chosen values as SQL parameters: @college, @batch, @course, @degree, @sem and @sec.</summary>
    public Dictionary<string, object> selection()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@college", college.SelectedValue);
        parameters.Add("@batch", batch.SelectedValue);
        // The keys do not follow the list names: @course is the degree list's value and @degree
        // the department list's. An empty list gives "".
        parameters.Add("@course", degree.SelectedValue);
        parameters.Add("@degree", department.SelectedValue);
        parameters.Add("@sem", semester.SelectedValue);
        parameters.Add("@sec", section.SelectedValue);
        return parameters;
    }

    /// <summary>Fills every list, the colleges first.</summary>
    public void bindall()
    {
        bind(college, "select college_code, collname from college order by collname", "collname", "college_code");
        refill(1);
    }

    /// <summary>Refills the lists from level on: 1 Year, 2 School Type, 3 Standard, 4 Term, 5 Section.</summary>
    public void refill(int level)
    {
        if (level <= 1)
            bind(batch, "select distinct Batch_Year from student where college_code=@college order by Batch_Year desc", "Batch_Year", "Batch_Year");
        if (level <= 2)
            bind(degree, "select course_id, course_name from course where college_code=@college order by course_name", "course_name", "course_id");
        if (level <= 3)
            bind(department, "select degree_code, Dept_Name from department where course_id=@course order by degree_code", "Dept_Name", "degree_code");
        if (level <= 4)
        {
            semester.Items.Clear();
            DataSet ds = dataAccess.select_method("select duration from department where degree_code=@degree", selection(), "Text");
            if (ds.Tables[0].Rows.Count > 0)
            {
                int duration = Convert.ToInt32(ds.Tables[0].Rows[0]["duration"]);
                // The terms are the numbers 1 to the department's duration, so a duration of 3
                // gives 1, 2 and 3. With no department row the list stays empty.
                for (int sem = 1; sem <= duration; sem++)
                    semester.Items.Add(Convert.ToString(sem));
            }
        }
        // Sections are rebound at every level, including 5. "All" is added last to match the
        // @sec='All' test of the student query, and it is the only choice when the standard has no
        // sections.
        bind(section, "select distinct Sections from student where college_code=@college and Batch_Year=@batch and degree_code=@degree and Sections<>'' order by Sections", "Sections", "Sections");
        section.Items.Add("All");
    }
}
