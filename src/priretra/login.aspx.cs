using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class priretra_login : System.Web.UI.Page
{
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (re.replace(adminname.Text) == "" || adminpwd.Text == "")
        {
            Response.Write("<script language=javascript>alert('请输入用户名和密码!');</script>");
            return;
        }
        string sql = "select * from DB_Admin where adminname='" + re.replace(adminname.Text) + "' and adminpwd='" + FormsAuthentication.HashPasswordForStoringInConfigFile(adminpwd.Text, "MD5").ToLower() + "'";
        System.Data.DataTable dt = access.GreatDs(sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            Session["Adminlogin"] = dt.Rows[0]["adminname"].ToString();
            Response.Redirect("index.aspx");
        }
        else
        {
            Response.Write("<script language=javascript>alert('用户名或密码错误!');</script>");
        }
    }
}
