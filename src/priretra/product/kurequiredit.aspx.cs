/*
 * Shows one DB_Kusearch row, selected by the kusearchid query-string value, and lets an
 * administrator set its handling fields. On the first, non-postback request, Bind copies the row's
 * columns into the public string fields. Button1_Click then updates only state, remark and
 * redatetime for the same id and returns to kurequire.aspx. Requests without Session["Adminlogin"]
 * are sent to the login page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
//声明名字空间

public partial class priretra_product_kurequiredit : System.Web.UI.Page
{
    public string parts = "";
    public string brand = "";
    public string dc = "";
    public string num = "0";
    public string packaging = "";
    public string content = "";
    public string company = "";
    public string linkman = "";
    public string tel = "";
    public string email = "";
    public string message = "";
    public string updatetime = "";
    public string state = "";
    public string remark = "";
    /// <summary>
    /// Set to the current server time whenever the page object is built; Bind replaces it only with
    /// a non-empty stored value, so a row with no redatetime shows the present time.
    /// </summary>
    public string redatetime = DateTime.Now.ToString();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }

        if (!IsPostBack)
        {
            if (Request.QueryString["kusearchid"] != null)
            {
                Bind();
            }
            
        }
    }

    private static string SqlText(string value)
    {
        // Same quoting rule as the stock edit page: single quotes are doubled and null becomes
        // empty.
        return value == null ? "" : value.Replace("'", "''");
    }

    private static string SqlNumber(string value)
    {
        int number;
        return int.TryParse(value, out number) ? number.ToString() : "0";
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void Bind()
    {
        // A non-integer kusearchid becomes "0", so the query then asks for id 0.
        string strsql = "select * from DB_Kusearch where kusearchid=" + SqlNumber(Request.QueryString["kusearchid"]) + "";
        DataTable dt = access.GreatDs(strsql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            parts = dt.Rows[0]["parts"].ToString();
            brand = dt.Rows[0]["brand"].ToString();
            dc = dt.Rows[0]["dc"].ToString();
            num = dt.Rows[0]["num"].ToString();
            packaging = dt.Rows[0]["packaging"].ToString();
            content = dt.Rows[0]["content"].ToString();
            company = dt.Rows[0]["company"].ToString();
            linkman = dt.Rows[0]["linkman"].ToString();
            tel = dt.Rows[0]["tel"].ToString();
            email = dt.Rows[0]["email"].ToString();
            message = dt.Rows[0]["message"].ToString();
            updatetime = dt.Rows[0]["updatetime"].ToString();
            state = dt.Rows[0]["state"].ToString();
            remark = dt.Rows[0]["remark"].ToString();
            if (dt.Rows[0]["redatetime"].ToString() != "")
            {
                redatetime = dt.Rows[0]["redatetime"].ToString();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["kusearchid"] != null)
        {
            // Only these three columns change; the contact and product fields loaded by Bind are
            // never written back. redatetime is stored as the posted text, quoted, without date
            // parsing.
            string strsql = "update DB_Kusearch set state='" + SqlText(Request.Form["state"]) + "',remark='" + SqlText(Request.Form["remark"]) + "',redatetime='" + SqlText(Request.Form["redatetime"]) + "' where kusearchid=" + SqlNumber(Request.QueryString["kusearchid"]) + "";
            access.DoSql(strsql);
            // Response.End ends the request after the script, so nothing later in the page
            // lifecycle runs.
            Response.Write("<script language=javascript>alert('设置成功!');window.location.href='kurequire.aspx';</script>");
            Response.End();
        }
        else
        {
            Response.Write("<script language=javascript>alert('修改失败!');window.location.href='kurequire.aspx';</script>");
            Response.End();
        }
    }
}
