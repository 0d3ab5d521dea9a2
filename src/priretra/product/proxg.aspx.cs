/*
 * Manages the related pictures in DB_Productxg for one product: it lists them, edits the one named
 * by the xgid query value or adds a new one, uploads an image, and deletes rows. The pid text box
 * carries the product id from bind to Button2_Click and to the redirects. Whether xgid is in the
 * query string decides the mode on load and on save. Every save or delete ends with a script
 * redirect back to the list for that product.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_product_proxg : System.Web.UI.Page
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
            if (Request.QueryString["xgid"] != null)
            {
                // With xgid present, Button2 switches to update mode, matching the branch in
                // Button2_Click.
                Button2.Text = "修 改";
            }
            bind();
        }
    }

    private void bind()
    {
        string sqlstr;
        if (Request.QueryString["xgid"] != null)
        {
            // Loads the single picture being edited into the form fields, including its productid.
            sqlstr = "select top 1 * from DB_Productxg where xgid=" + Convert.ToInt32(Request.QueryString["xgid"]);
            DataTable dt = access.GreatDs(sqlstr).Tables[0];
            if (dt.Rows.Count > 0)
            {
                xgname.Text = dt.Rows[0]["xgname"].ToString();
                smallpic.Text = dt.Rows[0]["smallpic"].ToString();
                pid.Text = dt.Rows[0]["productid"].ToString();
            }
            // The list then shows all pictures of the edited picture's product; an empty pid falls
            // back to 0 and lists nothing.
            sqlstr = "select * from DB_Productxg where productid=" + Convert.ToInt32(pid.Text == "" ? "0" : pid.Text) + "";
        }
        else
        {
            // Without xgid, the request must carry an integer pid; a missing value or a
            // non-integer throws here or on the next line.
            pid.Text = re.replace(Request["pid"].ToString());
            sqlstr = "select * from DB_Productxg where productid=" + Convert.ToInt32(Request["pid"].ToString()) + "";
        }

        GridView1.DataSource = access.GreatDs(sqlstr);
        GridView1.DataBind();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // 先从grid的的datakeys取出刚才删掉的 id
        int id = (int)GridView1.DataKeys[e.RowIndex].Value;
        // 写sql删除语句
        string sqlstr = "DELETE FROM DB_Productxg where xgid=" + id + "";
        access.DoSql(sqlstr);
        // 然后更新一下
        bind();
    }
    // 响应GridView的换页事件。
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        bind();
    }

    //添加GridView的行事件绑定函数
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox ck = (CheckBox)e.Row.FindControl("CheckBox1");

            if (ck != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.Attributes.Add(
                        "onmouseout",
                        "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\""
                        );

                    e.Row.Attributes.Add(
                     "onmouseover",
                     "this.style.backgroundColor=\"#efefef\""
                    );
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    ck.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            // Rows are read from the current page only, with DataKeys[i] matching Rows[i].
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cb.Checked)
            {
                string sqlstr = "DELETE FROM DB_Productxg where xgid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
            }
        }

        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='proxg.aspx?pid=" + re.replace(Request["pid"].ToString()) + "';</script>");
        Response.End();
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        string strtemp;
        upload t_upload = new upload();
        // The string returned by Up is parsed as an index into t_upload.Resup, and that entry is
        // written to the response. t_upload.s is copied into smallpic so the next save stores it.
        strtemp = t_upload.Up(file1, "../../uploadfile/product/");
        Response.Write(t_upload.Resup[Convert.ToInt32(strtemp)]);
        smallpic.Text = t_upload.s;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string sqlstr;
        if (Request.QueryString["xgid"] != null)
        {
            // The edit branch takes productid from the pid box through Convert.ToInt32, which
            // throws if the box is not an integer.
            sqlstr = "update DB_Productxg set productid=" + Convert.ToInt32(pid.Text) + ", xgname='" + re.replace(xgname.Text) + "',smallpic='" + re.replace(smallpic.Text) + "' where xgid=" + Convert.ToInt32(Request.QueryString["xgid"]) + "";
            access.DoSql(sqlstr);
            Response.Write("<script language='javascript'>alert('产品相关图片修改成功');window.location.href='proxg.aspx?pid=" + re.replace(pid.Text) + "';</script>");
            Response.End();
        }
        else
        {
            // The insert branch writes all three values as quoted strings, with productid taken
            // from the pid box.
            sqlstr = "insert into DB_Productxg (productid,xgname,smallpic) values ('" + re.replace(pid.Text) + "','" + re.replace(xgname.Text) + "','" + re.replace(smallpic.Text) + "')";
            access.DoSql(sqlstr);
            Response.Write("<script language='javascript'>alert('产品相关图片添加成功');window.location.href='proxg.aspx?pid=" + re.replace(pid.Text) + "';</script>");
            Response.End();
        }
    }
}
