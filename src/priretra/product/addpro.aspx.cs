using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

public partial class priretra_addpro : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the admin session, the script sends the whole frame set to the login page and
        // Response.End stops the page.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["lan"] == null)
            {
                // Opens the panel for the first listed id found among the visible languages. Ids 1
                // and 2 both open the cn panels, so the order of these checks decides which panel
                // shows.
                if (access.languagesa("0").IndexOf("1") != -1)
                {
                    cn.Style.Value = "";
                    typecn.Style.Value = "";
                }
                else if (access.languagesa("0").IndexOf("2") != -1)
                {
                    cn.Style.Value = "";
                    typecn.Style.Value = "";
                }
                else if (access.languagesa("0").IndexOf("3") != -1)
                {
                    en.Style.Value = "";
                    typeen.Style.Value = "";
                }
                else if (access.languagesa("0").IndexOf("4") != -1)
                {
                    other.Style.Value = "";
                    typeother.Style.Value = "";
                }
            }
            // All three type lists are filled whatever panel is shown. upbind must run after this,
            // because it selects the saved typeid in each list.
            Display("0", "|--");
            Displayen("0", "|--");
            Displayother("0", "|--");
            if (Request.QueryString["pid"] != null)
            {
                upbind();
                Label1.Text = "修改产品信息";
            }

        }
    }
    /// <summary>
    /// Returns the trimmed text only if it is an optional minus, digits and an optional decimal
    /// part. " 12.5 " gives "12.5"; "", "1e3" or "abc" give "0".
    /// </summary>
    private static string ToNumber(string value)
    {
        if (value != null && Regex.IsMatch(value.Trim(), @"^-?\d+(\.\d+)?$"))
            return value.Trim();
        return "0";
    }
    private void upbind()
    {
        // A pid that is not a number becomes productid=0.
        string sql = "select top 1 * from DB_Product where productid=" + ToNumber(Request.QueryString["pid"]);
        System.Data.DataTable dt = access.GreatDs(sql).Tables[0];
        // With no matching product, Rows[0] throws.
        typeid.SelectedValue = dt.Rows[0]["typeid"].ToString();
        typeiden.SelectedValue = dt.Rows[0]["typeid"].ToString();
        typeidother.SelectedValue = dt.Rows[0]["typeid"].ToString();
        txtNo.Text = dt.Rows[0]["productno"].ToString();
        txtCode.Text = dt.Rows[0]["productcode"].ToString();
        txtCn.Text = dt.Rows[0]["productname"].ToString();
        FCKeditor1.Value = dt.Rows[0]["productcontent"].ToString();
        txtEn.Text = dt.Rows[0]["productnameen"].ToString();
        FCKeditor3.Value = dt.Rows[0]["productcontenten"].ToString();
        txtOther.Text = dt.Rows[0]["productnameother"].ToString();
        FCKeditor4.Value = dt.Rows[0]["productcontentother"].ToString();
        txtOrder.Text = dt.Rows[0]["productorder"].ToString();
        txtPrice.Text = dt.Rows[0]["price"].ToString();
        CheckBox1.Checked = Convert.ToBoolean(dt.Rows[0]["visible"]);
        CheckBox2.Checked = Convert.ToBoolean(dt.Rows[0]["isnew"]);
        CheckBox3.Checked = Convert.ToBoolean(dt.Rows[0]["ishot"]);
        smallpic.Text = dt.Rows[0]["smallpic"].ToString();
        bigpic.Text = dt.Rows[0]["bigpic"].ToString();
        // The lan value picks the panel to open; "hr" shares the cn panels.
        if (Request.QueryString["lan"] != null)
        {
            if (Request.QueryString["lan"].ToString() == "cn")
            {
                cn.Style.Value = "";
                typecn.Style.Value = "";
            }
            else if (Request.QueryString["lan"].ToString() == "hr")
            {
                cn.Style.Value = "";
                typecn.Style.Value = "";
            }
            else if (Request.QueryString["lan"].ToString() == "en")
            {
                en.Style.Value = "";
                typeen.Style.Value = "";
            }
            else if (Request.QueryString["lan"].ToString() == "other")
            {
                other.Style.Value = "";
                typeother.Style.Value = "";
            }
        }

    }
    /// <summary>
    /// Adds each class and then its children, depth first, ordered by classorder. Each level adds
    /// "|-" in front: "|--", "|-|--", "|-|-|--". A class with an empty classname is left out
    /// together with its whole subtree.
    /// </summary>
    private void Display(string parentid, string space)
    {
        System.Data.DataTable ExdbTable;
        string strSql;
        strSql = "Select * From DB_Productclass Where parentid =" + parentid +" and classname<>'' Order By classorder";
        ExdbTable = access.GreatDs(strSql).Tables[0];
        if (ExdbTable.Rows.Count > 0)
        {

            foreach (DataRow Exdr in ExdbTable.Rows)
            {
                typeid.Items.Add(new ListItem(space + "" + Exdr["classname"].ToString() + "", "" + Exdr["classid"].ToString() + ""));
                Display(Exdr["classid"].ToString(), "|-" + space);

            }

        }
    }
    /// <summary>
    /// Same tree built from classnameen; classes with no English name and their subtrees are left
    /// out.
    /// </summary>
    private void Displayen(string parentid, string space)
    {
        System.Data.DataTable ExdbTable;
        string strSql;
        strSql = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameen<>'' Order By classorder";
        ExdbTable = access.GreatDs(strSql).Tables[0];
        if (ExdbTable.Rows.Count > 0)
        {
            foreach (DataRow Exdr in ExdbTable.Rows)
            {
                typeiden.Items.Add(new ListItem(space + "" + Exdr["classnameen"].ToString() + "", "" + Exdr["classid"].ToString() + ""));
                Displayen(Exdr["classid"].ToString(), "|-" + space);
            }
        }
    }
    /// <summary>
    /// Same tree built from classnameother.
    /// </summary>
    private void Displayother(string parentid, string space)
    {
        System.Data.DataTable ExdbTable;
        string strSql;
        strSql = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameother<>'' Order By classorder";
        ExdbTable = access.GreatDs(strSql).Tables[0];
        if (ExdbTable.Rows.Count > 0)
        {
            foreach (DataRow Exdr in ExdbTable.Rows)
            {
                typeidother.Items.Add(new ListItem(space + "" + Exdr["classnameother"].ToString() + "", "" + Exdr["classid"].ToString() + ""));
                Displayother(Exdr["classid"].ToString(), "|-" + space);
            }
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strsql;
        string typeids;
        // The type comes from the first visible panel (empty Style) whose list has a selection
        // other than "0". If there is none, the type is 0.
        if (typeid.SelectedItem.Value.ToString() != "0" && typecn.Style.Value.ToString() == "")
        {
            typeids=typeid.SelectedItem.Value.ToString();
        }
        else if (typeiden.SelectedItem.Value.ToString() != "0" && typeen.Style.Value.ToString() == "")
        {
            typeids = typeiden.SelectedItem.Value.ToString();
        }
        else if (typeidother.SelectedItem.Value.ToString() != "0" && typeother.Style.Value.ToString() == "")
        {
            typeids = typeidother.SelectedItem.Value.ToString();
        }
        else
        {
            typeids = "0";
        }
        if (Request.QueryString["pid"] != null)
        {
            // An edit clears the isnew flag of the language whose panel is shown. The cn panel
            // also clears isnewhr.
            if (cn.Style.Value.ToString() == "")
            {
                strsql = "update DB_Product set isnewcn=0,isnewhr=0";
            }
            else if (en.Style.Value.ToString() == "")
            {
                strsql = "update DB_Product set isnewen=0";
            }
            else
            {
                strsql = "update DB_Product set isnewother=0";
            }
            // Values are joined into the SQL text. Text fields go through re.replace and numbers
            // through ToNumber. Editor content only has its quotes doubled and is not trimmed.
            // Booleans are written as True/False, and the time uses the server's culture format.
            strsql = strsql + ",typeid=" + typeids + ",productno='" + re.replace(txtNo.Text) + "',productname='" + re.replace(txtCn.Text) + "',productorder=" + ToNumber(re.replace(txtOrder.Text)) + ",productcode='" + re.replace(txtCode.Text) + "',price=" + ToNumber(re.replace(txtPrice.Text)) + ",visible=" + CheckBox1.Checked + ",productcontent='" + FCKeditor1.Value.Replace("'", "''") + "',productnameen='" + re.replace(txtEn.Text) + "',productnameother='" + re.replace(txtOther.Text) + "',productcontenten='" + FCKeditor3.Value.Replace("'", "''") + "',productcontentother='" + FCKeditor4.Value.Replace("'", "''") + "',updatetime='" + DateTime.Now + "',isnew=" + CheckBox2.Checked + ",ishot=" + CheckBox3.Checked + ",bigpic='" + re.replace(bigpic.Text) + "',smallpic='" + re.replace(smallpic.Text) + "' where productid=" + ToNumber(Request.QueryString["pid"]) + "";
            access.DoSql(strsql);
            Response.Write("<script language='javascript'>alert('产品信息修改成功');window.location.href='products.aspx';</script>");
            Response.End();
        }
        else
        {
            // Column list and value list must stay in the same order.
            strsql = "insert into DB_Product (typeid,productname,productcontent,productorder,visible,productcode,price,updatetime,productnameen,productnameother,productcontenten,productcontentother,isnew,bigpic,smallpic,ishot,productno) values (" + typeids + ",'" + re.replace(txtCn.Text) + "','" + FCKeditor1.Value.Replace("'", "''") + "'," + ToNumber(re.replace(txtOrder.Text)) + "," + CheckBox1.Checked + ",'" + re.replace(txtCode.Text) + "'," + ToNumber(re.replace(txtPrice.Text)) + ",'" + DateTime.Now + "','" + re.replace(txtEn.Text) + "','" + re.replace(txtOther.Text) + "','" + FCKeditor3.Value.Replace("'", "''") + "','" + FCKeditor4.Value.Replace("'", "''") + "'," + CheckBox2.Checked + ",'" + re.replace(bigpic.Text) + "','" + re.replace(smallpic.Text) + "'," + CheckBox3.Checked + ",'" + re.replace(txtNo.Text) + "')";
            access.DoSql(strsql);
            Response.Write("<script language='javascript'>alert('产品信息添加成功');window.location.href='products.aspx';</script>");
            Response.End();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string str;
        upload upfile = new upload();
        str = upfile.Up(file1, "../../uploadfile/product/");
        // Up returns "0" to "2", which index Resup.
        Response.Write(upfile.Resup[Convert.ToInt32(str)]);
        // s stays empty when nothing was saved, so a failed upload clears the picture field.
        smallpic.Text = upfile.s;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string str;
        upload upfile = new upload();
        str = upfile.Up(file2, "../../uploadfile/product/");
        Response.Write(upfile.Resup[Convert.ToInt32(str)]);
        bigpic.Text = upfile.s;
    }
}
