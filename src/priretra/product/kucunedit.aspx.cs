/*
 * Edits one DB_Ku row chosen by the kuid query-string value. On the first, non-postback request,
 * Page_Load calls Bind, which copies that row's columns into the public string fields. On
 * postback, Button1_Click writes the posted form values back to the same row and sends the browser
 * to kucun.aspx. Every value placed in SQL passes through SqlText or SqlNumber, and both requests
 * need Session["Adminlogin"] set or the top window is sent to the login page.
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

public partial class priretra_product_kucunedit : System.Web.UI.Page
{
    public string parts = "";
    public string brand = "";
    public string dc = "";
    public string qty = "";
    public string packaging = "";
    public string content = "";
    public string kuorder = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.End stops the page here, so nothing is loaded or saved without the session
        // flag.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }

        if (!IsPostBack)
        {
            if (Request.QueryString["kuid"] != null)
            {
                Bind();
            }
            
        }
    }

    private static string SqlText(string value)
    {
        // Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        // becomes O''Neil; null gives an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    private static string SqlNumber(string value)
    {
        int number;
        // Yields the parsed integer's text or "0": "42" stays 42, while "4x" and null both become
        // 0.
        return int.TryParse(value, out number) ? number.ToString() : "0";
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void Bind()
    {
        string strsql = "select * from DB_Ku where kuid=" + SqlNumber(Request.QueryString["kuid"]) + "";
        DataTable dt = access.GreatDs(strsql).Tables[0];
        // Only the first row is read; when none matches, the fields keep their defaults.
        if (dt.Rows.Count > 0)
        {
            parts = dt.Rows[0]["parts"].ToString();
            brand = dt.Rows[0]["brand"].ToString();
            dc = dt.Rows[0]["dc"].ToString();
            qty = dt.Rows[0]["qty"].ToString();
            packaging = dt.Rows[0]["packaging"].ToString();
            content = dt.Rows[0]["content"].ToString();
            kuorder = dt.Rows[0]["kuorder"].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["kuid"] != null)
        {
            // qty goes in as quoted text while kuorder passes through SqlNumber, so a non-numeric
            // order is stored as 0.
            string strsql = "update DB_Ku set parts='" + SqlText(Request.Form["parts"]) + "',brand='" + SqlText(Request.Form["brand"]) + "',dc='" + SqlText(Request.Form["dc"]) + "',qty='" + SqlText(Request.Form["qty"]) + "',packaging='" + SqlText(Request.Form["packaging"]) + "',content='" + SqlText(Request.Form["content"]) + "',kuorder=" + SqlNumber(Request.Form["kuorder"]) + " where kuid=" + SqlNumber(Request.QueryString["kuid"]) + "";
            access.DoSql(strsql);
            Response.Write("<script language=javascript>alert('修改成功!');window.location.href='kucun.aspx';</script>");
            Response.End();
        }
        else
        {
            Response.Write("<script language=javascript>alert('修改失败!');window.location.href='kucun.aspx';</script>");
            Response.End();
        }
    }
}
