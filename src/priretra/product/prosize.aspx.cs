using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

public partial class priretra_product_prosize : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack)
        {
            // Only on first load, so a postback keeps the typed values for the click handler to
            // read.
            Bind();
        }
    }
    private void Bind()
    {
        string sql;
        sql = "select * from DB_Prosize where prosizeid=1";
        System.Data.DataTable dt;
        dt = access.GreatDs(sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            indexw.Text = dt.Rows[0]["indexw"].ToString();
            indexh.Text = dt.Rows[0]["indexh"].ToString();
            prow.Text = dt.Rows[0]["prow"].ToString();
            proh.Text = dt.Rows[0]["proh"].ToString();
            prosw.Text = dt.Rows[0]["prosw"].ToString();
            prosh.Text = dt.Rows[0]["prosh"].ToString();
        }
    }
    /// <summary>
    /// Values are pasted straight into the SQL text, so only an optional minus sign, digits and an
    /// optional fraction pass. Anything else, including empty or null, becomes 0. Example: " 12.5 "
    /// gives "12.5", "1e3" gives "0".
    /// </summary>
    private static string ToNumber(string value)
    {
        if (value != null && Regex.IsMatch(value.Trim(), @"^-?\d+(\.\d+)?$"))
            return value.Trim();
        return "0";
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string sql;
        sql = "update DB_Prosize set indexw=" + ToNumber(indexw.Text) + ",indexh=" + ToNumber(indexh.Text) + ",prow=" + ToNumber(prow.Text) + ",proh=" + ToNumber(proh.Text) + ",prosw=" + ToNumber(prosw.Text) + ",prosh=" + ToNumber(prosh.Text) + "";
        access.DoSql(sql);
        Response.Write("<script language=javascript>alert('更新成功!');window.location.href='prosize.aspx';</script>");
        Response.End();
    }
}
