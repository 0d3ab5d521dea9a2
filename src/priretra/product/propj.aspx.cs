/*
 * Lists DB_Productpj rows in GridView1, newest updatetime first, optionally only those for the
 * product given by pid. It supports single-row delete, paging and a checkbox bulk delete, and
 * every change reruns bind so the grid matches the table. While rows bind, the product-id cell
 * becomes a link showing the product's names, and a member login cell becomes a link to that
 * member.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_product_propj : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //登录判断
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        Button1.Attributes["onclick"] = "return CheckSelect(true);";

        if (!IsPostBack)
        {
            bind();
        }
    }

    private void bind()
    {
        string sqlstr = "select * from DB_Productpj";
        if (Request["pid"] != null)
        {
            // Convert.ToInt32 throws on a non-numeric pid, so only an integer is placed into the
            // filter.
            sqlstr += " where productid=" + Convert.ToInt32(Request["pid"].ToString()) + "";
        }
        sqlstr += " order by updatetime desc";

        GridView1.DataSource = access.GreatDs(sqlstr);
        GridView1.DataBind();
    }

    /// <summary>
    /// Assumes GridView1's DataKeys hold pjid as an int; the direct cast fails for any other key
    /// type.
    /// </summary>
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // 先从grid的的datakeys取出刚才删掉的 id
        int id = (int)GridView1.DataKeys[e.RowIndex].Value;
        // 写sql删除语句
        string sqlstr = "DELETE FROM DB_Productpj where pjid=" + id + "";
        access.DoSql(sqlstr);
        // 然后更新一下
        bind();
    }
    // 响应GridView的换页事件。
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index only takes effect after the grid is rebound.
        GridView1.PageIndex = e.NewPageIndex;
        bind();
    }

    //添加GridView的行事件绑定函数
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            // Header and data rows both need CheckBox1; rows without it are left untouched.
            CheckBox ck = (CheckBox)e.Row.FindControl("CheckBox1");

            if (ck != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Captures the row's bound background color so mouse-out restores it after the
                    // hover color.
                    e.Row.Attributes.Add(
                        "onmouseout",
                        "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\""
                        );

                    e.Row.Attributes.Add(
                     "onmouseover",
                     "this.style.backgroundColor=\"#efefef\""
                    );

                    // Cells[3] must hold the productid when this runs; one extra query is made per
                    // data row. If no product matches, the cell keeps the raw id.
                    string sqlstr = "select productname,productnameen,productnameother,productid from DB_Product where productid=" + e.Row.Cells[3].Text + "";
                    DataTable bt = access.GreatDs(sqlstr).Tables[0];
                    if (bt.Rows.Count > 0)
                    {
                        // The three product names are joined with spaces into one link to
                        // addpro.aspx for that product.
                        e.Row.Cells[3].Text = "<a href=addpro.aspx?pid=" + bt.Rows[0]["productid"].ToString() + ">"
                            + bt.Rows[0]["productname"].ToString() + " "
                             + bt.Rows[0]["productnameen"].ToString() + " "
                              + bt.Rows[0]["productnameother"].ToString() + "</a>";
                    }
                    // Rows showing 游客 are left as plain text and get no member lookup.
                    if (e.Row.Cells[1].Text.ToString() != "游客")
                    {
                        sqlstr = "select memberid,memberlogin from DB_Member where memberlogin=?";
                        // The cell text is HTML-decoded before matching against memberlogin, and
                        // the login is re-encoded when it is written back as link text.
                        bt = access.GreatDs(sqlstr, Server.HtmlDecode(e.Row.Cells[1].Text)).Tables[0];
                        if (bt.Rows.Count > 0)
                        {
                            e.Row.Cells[1].Text = "<a href=addmember.aspx?mid=" + bt.Rows[0]["memberid"].ToString() + ">"
                                + Server.HtmlEncode(bt.Rows[0]["memberlogin"].ToString()) + "</a>";
                        }
                    }
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header checkbox calls SelectAll with its own checked state.
                    ck.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only rows on the current page are visited, and DataKeys[i] lines up with Rows[i]. The
        // redirect afterwards drops any pid filter.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cb.Checked)
            {
                string sqlstr = "DELETE FROM DB_Productpj where pjid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
            }
        }

        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='propj.aspx';</script>");
        Response.End();
    }
}
