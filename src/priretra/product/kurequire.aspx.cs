/*
 * Admin list of DB_kusearch records, newest updatetime first, shown in a paged GridView with
 * custom first, previous, next and last links, a page drop-down and checkbox deletion.
 * GridViewBind reloads the whole table on each call and rebuilds the pager labels, link targets
 * and drop-down from the grid's current PageIndex, so each paging handler sets PageIndex and then
 * calls it. Button1_Click deletes the checked rows of the current page and reloads the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class priretra_product_kurequire : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // Set on every request: when the CheckSelect script returns false the browser cancels the
        // delete postback.
        Button1.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
           
            GridViewBind("");
        }
    }
    private void GridViewBind(string Sqlsort)
    {
        string Sqlt = "select * from DB_kusearch order by updatetime desc";
        DataTable dt = access.GreatDs(Sqlt).Tables[0];
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + dt.Rows.Count.ToString() + "个记录";
        // With no records every pager control is hidden; with a single page only the four links
        // are hidden and the labels stay.
        if (dt.Rows.Count == 0)	//如果没有数据，则隐藏分页Button和Label
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            LblCurrentIndex.Visible = false;
            LblPageCount.Visible = false;
            LblRecordCount.Visible = false;

        }
        else if (GridView1.PageCount == 1)	//如果只有一页，隐藏几个Button
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
        }

        // CommandName holds a 1-based page number that PagerButtonClick turns back into a 0-based
        // index. Example with 5 pages on index 2: prev "2", next "4", last "5"; on index 0 prev
        // stays "1".
        btnFirst.CommandName = "1";
        btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
        btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        btnLast.CommandName = GridView1.PageCount.ToString();

        this.ddlCurrentPage.Items.Clear();
        if (GridView1.PageCount > 0)
        {
            // Items run from 1 to PageCount, so a SelectedIndex equals the 0-based PageIndex and
            // DropDownList1_SelectedIndexChanged can copy it directly.
            for (int i = 1; i <= GridView1.PageCount; i++)
            {
                this.ddlCurrentPage.Items.Add(i.ToString());
            }
            this.ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
        }

    }

    protected void PagerButtonClick(object sender, EventArgs e)
    {
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        this.GridViewBind("");
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string Sqlt = "select * from DB_kusearch order by updatetime desc";
        GridViewBind(Sqlt);
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView1.PageIndex = this.ddlCurrentPage.SelectedIndex;
        this.GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only rows that contain CheckBox1 get client script: data rows turn #efefef on hover and
        // restore their own background color afterwards, and the header box calls SelectAll with
        // its checked state.
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chb = (CheckBox)e.Row.FindControl("CheckBox1");
            if (chb != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    chb.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the rows of the page on screen are examined; the DataKeys entry at the same
        // position gives the kusearchid for each delete, one statement per checked row.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox chb = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (chb.Checked)
            {
                string sqlt = "delete from DB_Kusearch where kusearchid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlt);
            }

        }
        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='kurequire.aspx';</script>");
        Response.End();
    }
}
