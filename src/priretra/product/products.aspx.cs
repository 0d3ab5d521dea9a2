/*
 * Administers the DB_Product list: GridView1 shows all products ordered by productorder,
 * DropDownList1 holds a category tree built from DB_Productclass, and the buttons delete, reorder
 * or search. On the first request Page_Load fills the tree with Display("0", "|--") and the grid
 * with bind(). Later postbacks act on the rows currently rendered in the grid, pairing each row
 * index with the same index in GridView1.DataKeys. The batch buttons run their SQL once per
 * checked row and then redirect back to products.aspx, which reloads the full list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class products : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // CheckSelect is client script; returning its result lets it cancel the postback before
        // the server handler runs.
        Button1.Attributes["onclick"] = "return CheckSelect(true,'del');";
        Button2.Attributes["onclick"] = "return CheckSelect(true,'update');";
        if (!IsPostBack)
        {
            Display("0", "|--");
            bind();
        }
    }

    private void bind()
    {
        string sql = "select * from DB_Product order by productorder";
        GridView1.DataSource = access.GreatDs(sql);
        GridView1.DataBind();
    }


    private void Display(string parentid, string space)
    {
        string strsql;
        // The lowest of the digits 1–4 present in access.languagesa("0") decides which name column
        // must be non-empty; with none of them, all child classes are read.
        if (access.languagesa("0").IndexOf("1") != -1)
        {
            strsql = "Select * From DB_Productclass Where parentid =" + parentid + " and classname<>'' Order By classorder";
        }
        else if (access.languagesa("0").IndexOf("2") != -1)
        {
            strsql = "Select * From DB_Productclass Where parentid =" + parentid + " and classname<>'' Order By classorder";
        }
        else if (access.languagesa("0").IndexOf("3") != -1)
        {
            strsql = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameen<>'' Order By classorder";
        }
        else if (access.languagesa("0").IndexOf("4") != -1)
        {
            strsql = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameother<>'' Order By classorder";
        }
        else
        {
            strsql = "Select * From DB_Productclass Where parentid =" + parentid + " Order By classorder";
        }
        DataTable dt = access.GreatDs(strsql).Tables[0];
        if (dt.Rows.Count > 0)
        {

            // Depth-first: each class is added, then its children with one more "|-" prefix, so
            // roots read |--Name, their children |-|--Name, and grandchildren |-|-|--Name.
            foreach (DataRow dr in dt.Rows)
            {

                // With none of the four digits present, no item is added, though the recursion
                // below still walks the children.
                if (access.languagesa("0").IndexOf("1") != -1)
                {
                    DropDownList1.Items.Add(new ListItem(space + "" + dr["classname"].ToString() + "", "" + dr["classid"].ToString() + ""));
                }
                else if (access.languagesa("0").IndexOf("2") != -1)
                {
                    DropDownList1.Items.Add(new ListItem(space + "" + dr["classname"].ToString() + "", "" + dr["classid"].ToString() + ""));
                }
                else if (access.languagesa("0").IndexOf("3") != -1)
                {
                    DropDownList1.Items.Add(new ListItem(space + "" + dr["classnameen"].ToString() + "", "" + dr["classid"].ToString() + ""));
                }
                else if (access.languagesa("0").IndexOf("4") != -1)
                {
                    DropDownList1.Items.Add(new ListItem(space + "" + dr["classnameother"].ToString() + "", "" + dr["classid"].ToString() + ""));
                }

                Display(dr["classid"].ToString(), "|-" + space);
            }
        }
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The cast requires the grid's data key to be an int.
        int id = (int)GridView1.DataKeys[e.RowIndex].Value;
        string sql = "DELETE FROM DB_Product where productid=" + id;
        access.DoSql(sql);
        bind();
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        // bind() reloads the unfiltered product list, so paging after a search shows all products
        // again.
        bind();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            // Cells are hidden in both header and data rows, so each column disappears as a whole;
            // columns 1–3 are hidden when access.languages("0") contains the listed digits.
            e.Row.Cells[5].Visible = false;
            if (access.languages("0").IndexOf("1") != -1 && access.languages("0").IndexOf("2") != -1)
            {
                e.Row.Cells[1].Visible = false;
            }

            if (access.languages("0").IndexOf("3") != -1)
            {
                e.Row.Cells[2].Visible = false;
            }

            if (access.languages("0").IndexOf("4") != -1)
            {
                e.Row.Cells[3].Visible = false;
            }



            CheckBox ckb = (CheckBox)e.Row.FindControl("CheckBox1");
            if (ckb != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The row's own inline background colour is captured now and restored on
                    // mouseout; mouseover sets #efefef.
                    e.Row.Attributes.Add("onmouseout",
                        "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover",
                        "this.style.backgroundColor=\"#efefef\"");
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header checkbox passes its checked state to client-side SelectAll.
                    ckb.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only rows on the current grid page are visited; DataKeys[i] gives the id of row i.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ck = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (ck.Checked == true)
            {

                string strsql = "DELETE FROM DB_Product where productid=" + GridView1.DataKeys[i].Value + "";

                access.DoSql(strsql);
            }
        }
        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='products.aspx';</script>");
        Response.End();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ck = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");

            TextBox tbc = (TextBox)GridView1.Rows[i].FindControl("TextBox1");
            if (ck.Checked == true)
            {
                // The TextBox1 text, after re.replace, is inserted unquoted as the numeric
                // productorder.
                string strsql = "update DB_Product set productorder=" + re.replace(tbc.Text) + "  where productid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(strsql);
            }
        }
        Response.Write("<script language=javascript>alert('更新成功!');window.location.href='products.aspx';</script>");
        Response.End();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Starting with 1=1 lets every optional filter be appended with a leading and.
        string strsql = "select * from DB_Product where 1=1";
        // A selected value of "0" applies no category filter.
        if (DropDownList1.SelectedItem.Value.ToString() != "0")
        {
            strsql = strsql + " and typeid=" + DropDownList1.SelectedItem.Value.ToString() + "";
        }
        if (re.replace(keyname.Text) != "")
        {
            // The keyword is matched as a substring against the code and all three name columns.
            strsql = strsql + " and (productcode like '%" + re.replace(keyname.Text) + "%' or productname like '%" + re.replace(keyname.Text) + "%' or productnameen like '%" + re.replace(keyname.Text) + "%' or productnameother like '%" + re.replace(keyname.Text) + "%')";
        }

        strsql = strsql + " order by productorder";
        // Results are bound here directly rather than through bind(), so they last only until the
        // next rebind.
        GridView1.DataSource = access.GreatDs(strsql);
        GridView1.DataBind();

    }
}
