using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

public partial class priretra_product_kucun : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // The client-side CheckSelect runs first; returning false cancels the postback.
        Button2.Attributes.Add("onclick", "return CheckSelect(true,'del');");
        Button1.Attributes.Add("onclick", "return CheckSelect(true,'update');");
        if (!IsPostBack)
        {
            GridViewBind("");
        }
     
    }
    private void GridViewBind(string Sqlsort)
    {
        string strSql = "select * from DB_ku order by kuorder,parts";
        System.Data.DataTable ExdbTable = access.GreatDs(strSql).Tables[0];
        GridView1.DataSource = ExdbTable.DefaultView;
        GridView1.DataBind();
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + ExdbTable.Rows.Count.ToString() + "个记录";
        // With no rows, the pager and all labels are hidden. With one page, only the buttons are
        // hidden.
        if (ExdbTable.Rows.Count == 0)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            LblCurrentIndex.Visible = false;
            LblPageCount.Visible = false;
            LblRecordCount.Visible = false;
        }
        else if (GridView1.PageCount == 1)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
        }
        // CommandName holds 1-based page numbers, and PagerButtonClick subtracts one. On the
        // fourth page (PageIndex 3), Prev is "3" and Next is "5". On the first page, Prev stays
        // "1".
        this.btnFirst.CommandName = "1";
        btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
        btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        this.btnLast.CommandName = GridView1.PageCount.ToString();
        ddlCurrentPage.Items.Clear();
        // The list holds pages 1 to PageCount, so its SelectedIndex equals the 0-based PageIndex.
        if (GridView1.PageCount > 0)
        {
            for (int i = 1; i <= GridView1.PageCount; i++)
                ddlCurrentPage.Items.Add(i.ToString());
            ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
        }
    }
    private static string ToNumber(string value)
    {
        if (value != null && Regex.IsMatch(value.Trim(), @"^-?\d+(\.\d+)?$"))
            return value.Trim();
        return "0";
    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        GridViewBind("");
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string strSql = "select * from DB_ku order by kuorder";
        GridViewBind(strSql);
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView1.PageIndex = ddlCurrentPage.SelectedIndex;
        GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Data rows get a hover colour that is restored on mouse out. The header checkbox calls
        // SelectAll. Rows without CheckBox1 are left alone.
        if (e.Row.RowType == DataControlRowType.DataRow || DataControlRowType.Header == e.Row.RowType)
        {
            CheckBox ItemSelect = (CheckBox)e.Row.FindControl("CheckBox1");
            if (ItemSelect != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    ItemSelect.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }        
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Rows holds only the current page. DataKeys[i] belongs to the same row as Rows[i], so it
        // gives that row's kuid.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ItemSelect = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            TextBox txtOrder = (TextBox)GridView1.Rows[i].FindControl("TextBox1");
            if (ItemSelect.Checked == true)
            {
                // An order that is not a number is stored as 0.
                string msq = "update DB_Ku set kuorder=" + ToNumber(re.replace(txtOrder.Text)) + " where kuid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(msq);
            }
        }
        // Reloading the page rebinds from the first page.
        Response.Write("<script language=javascript>alert('排序更新成功!');window.location.href='kucun.aspx';</script>");
        Response.End();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ItemSelect = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (ItemSelect.Checked == true)
            {
                string msq = "delete from DB_Ku where kuid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(msq);
            }
        }
        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='kucun.aspx';</script>");
        Response.End();
    }
}
