using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_product_template : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack && Request.QueryString["lan"] == null)
        {
            // Checks run in order and only the first match clears a style. Codes 1 and 2 both show
            // cn. This runs only on first load when there is no lan query value.
            if (access.languagesa("0").IndexOf("1") != -1)
                cn.Style.Value = "";
            else if (access.languagesa("0").IndexOf("2") != -1)
                cn.Style.Value = "";
            else if (access.languagesa("0").IndexOf("3") != -1)
                en.Style.Value = "";
            else if (access.languagesa("0").IndexOf("4") != -1)
                other.Style.Value = "";
        }
    }
}
