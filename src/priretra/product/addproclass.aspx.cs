/*
 * Admin form that creates a new product category, or edits the one named by the cid query value.
 * Each category has a name and rich-text content for three language sets, and a parent picked from
 * a tree list. On first load Page_Load opens the panels for one language set, fills the three
 * parent lists through the recursive Display methods and, when editing, has upbind select the
 * stored parent and fill the fields, so the lists must be filled before upbind runs. The save
 * handler takes the parent from the first open panel whose list has a non-root choice, adjusts the
 * amount counters of the old and new parent, then writes one update or insert and redirects to the
 * category list.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class addproclass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the script sends the whole window to the login page, and
        // Response.End stops the rest of the page from running.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack)
        {
            // Without a lan query value, the language setting is checked for the codes 1 to 4 in
            // that order and only the first match opens a panel pair; codes 1 and 2 both open the
            // cn panels.
            if (Request.QueryString["lan"] == null)
            {
                if (access.languagesa("0").IndexOf("1") != -1)
                {
                    // Clearing the inline style is what marks a panel as open; ImageButton1_Click
                    // tests typecn, typeen and typeother for an empty style to decide which list
                    // supplies the parent.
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
            // Each list starts at parentid 0 and gets its items in tree order, so the indents read
            // "|--" for the top level, "|-|--" for their children and so on.
            Display("0", "|--");//调用函数 sepo为连接符
            Displayen("0", "|--");//调用函数 sepo为连接符
            Displayother("0", "|--");//调用函数 sepo为连接符
            // With cid present the page is in edit mode; upbind must come after the Display calls
            // because it selects the stored parent among their items.
            if (Request.QueryString["cid"] != null)
            {
                upbind();
                Label1.Text = "修改产品类别";
            }
        }
    }

    private void upbind()
    {
        // Convert.ToInt32 throws on a cid that is not a number, so only an integer reaches the
        // query; Rows[0] expects the category to exist.
        string Sqlt = "select top 1 * from DB_Productclass where classid=" + Convert.ToInt32(Request.QueryString["cid"]);
        DataTable dt = access.GreatDs(Sqlt).Tables[0];

        typeid.SelectedValue = dt.Rows[0]["parentid"].ToString();
        typeiden.SelectedValue = dt.Rows[0]["parentid"].ToString();
        typeidother.SelectedValue = dt.Rows[0]["parentid"].ToString();
        txtCn.Text = dt.Rows[0]["classname"].ToString();
        FCKeditor1.Value = dt.Rows[0]["classcontent"].ToString();
        txtEn.Text = dt.Rows[0]["classnameen"].ToString();
        FCKeditor3.Value = dt.Rows[0]["classcontenten"].ToString();
        txtOther.Text = dt.Rows[0]["classnameother"].ToString();
        FCKeditor4.Value = dt.Rows[0]["classcontentother"].ToString();
        classOrder.Text = dt.Rows[0]["classorder"].ToString();
        // The visible column is cast straight to bool, so it must hold a boolean.
        CheckBox1.Checked = (bool)dt.Rows[0]["visible"];
        classpic.Text = dt.Rows[0]["classpic"].ToString();
        // In edit mode the lan value picks the panels; "cn" and "hr" both open the cn pair, and
        // any other value leaves all of them as they were.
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
    /// Depth-first walk: for each child of parentid, ordered by classorder, its item is added and
    /// then its own children are added right below it with one more "|-" in front. Example:
    /// top-level A (id 5) with child B gives "|--A" with value 5, then "|-|--B". A category with an
    /// empty classname is skipped together with its whole subtree in this list, and each level runs
    /// its own query.
    /// </summary>
    private void Display(string parentid, string space)
    {
        string Sqlt;
        Sqlt = "Select * From DB_Productclass Where parentid =" + parentid + " and classname<>'' Order By classorder";
        DataTable dt = access.GreatDs(Sqlt).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                typeid.Items.Add(new ListItem(space + "" + dr["classname"].ToString() + "", "" + dr["classid"].ToString() + ""));
                Display(dr["classid"].ToString(), "|-" + space);
            }
        }
    }
    /// <summary>
    /// Same walk as Display, but over classnameen into typeiden.
    /// </summary>
    private void Displayen(string parentid, string space)
    {
        string Sqlt;
        Sqlt = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameen<>'' Order By classorder";
        DataTable dt = access.GreatDs(Sqlt).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                typeiden.Items.Add(new ListItem(space + "" + dr["classnameen"].ToString() + "", "" + dr["classid"].ToString() + ""));
                Displayen(dr["classid"].ToString(), "|-" + space);
            }
        }
    }
    /// <summary>
    /// Same walk as Display, but over classnameother into typeidother.
    /// </summary>
    private void Displayother(string parentid, string space)
    {
        string Sqlt;
        Sqlt = "Select * From DB_Productclass Where parentid =" + parentid + " and classnameother<>'' Order By classorder";
        DataTable dt = access.GreatDs(Sqlt).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                typeidother.Items.Add(new ListItem(space + "" + dr["classnameother"].ToString() + "", "" + dr["classid"].ToString() + ""));
                Displayother(dr["classid"].ToString(), "|-" + space);
            }
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string parentid;
        // The checks go cn, en, other; the first open panel whose list has a choice other than 0
        // wins, otherwise the category goes to the top level with parentid 0.
        if (typeid.SelectedItem.Value.ToString() != "0" && typecn.Style.Value.ToString() == "")
        {
            parentid = typeid.SelectedItem.Value.ToString();
        }
        else if (typeiden.SelectedItem.Value.ToString() != "0" && typeen.Style.Value.ToString() == "")
        {
            parentid = typeiden.SelectedItem.Value.ToString();
        }
        else if (typeidother.SelectedItem.Value.ToString() != "0" && typeother.Style.Value.ToString() == "")
        {
            parentid = typeidother.SelectedItem.Value.ToString();
        }
        else
        {
            parentid = "0";
        }

        string sqlt;
        // The amount column on a parent row is adjusted here: a new category adds one to its
        // parent, and an edit that moves to another non-root parent adds one to the new parent and
        // takes one from the old. Example: moving from parent 7 to 9 runs amount+1 on 9 and
        // amount-1 on 7.
        if (parentid != "0")
        {
            if (Request.QueryString["cid"] != null)
            {
                string ssql;
                ssql = "select top 1 * from DB_Productclass where classid=" + Convert.ToInt32(Request.QueryString["cid"]);
                DataTable sdt = access.GreatDs(ssql).Tables[0];
                if (sdt.Rows[0]["parentid"].ToString() != parentid)
                {

                    sqlt = "update DB_Productclass set amount=amount+1 where classid=" + parentid + "";
                    access.DoSql(sqlt);
                    sqlt = "update DB_Productclass set amount=amount-1 where classid=" + sdt.Rows[0]["parentid"].ToString() + "";
                    access.DoSql(sqlt);
                }
            }
            else
            {
                sqlt = "update DB_Productclass set amount=amount+1 where classid=" + parentid + "";
                access.DoSql(sqlt);
            }
        }
        if (Request.QueryString["cid"] != null)
        {
            // Text fields pass through re.replace and editor content has each single quote doubled
            // before going into the SQL text; classOrder must parse as an integer or
            // Convert.ToInt32 throws before anything is written, and Checked is written as True or
            // False.
            sqlt = "update DB_Productclass set parentid=" + parentid + ",classname='" + re.replace(txtCn.Text) + "',classorder=" + Convert.ToInt32(re.replace(classOrder.Text)) + ",visible=" + CheckBox1.Checked + ",classcontent='" + FCKeditor1.Value.Replace("'", "''") + "',classnameen='" + re.replace(txtEn.Text) + "',classnameother='" + re.replace(txtOther.Text) + "',classcontenten='" + FCKeditor3.Value.Replace("'", "''") + "',classcontentother='" + FCKeditor4.Value.Replace("'", "''") + "',classpic='" + re.replace(classpic.Text) + "' where classid=" + Convert.ToInt32(Request.QueryString["cid"]) + "";
            access.DoSql(sqlt);
            // The alert script then loads proclass.aspx, and Response.End keeps the page from
            // rendering after it.
            Response.Write("<script language='javascript'>alert('产品类别修改成功');window.location.href='proclass.aspx';</script>");
            Response.End();
        }
        else
        {
            sqlt = "insert into DB_Productclass (parentid,classname,classorder,visible,classcontent,classnameen,classnameother,classcontenten,classcontentother,classpic) values (" + parentid + ",'" + re.replace(txtCn.Text) + "'," + Convert.ToInt32(re.replace(classOrder.Text)) + "," + CheckBox1.Checked + ",'" + FCKeditor1.Value.Replace("'", "''") + "','" + re.replace(txtEn.Text) + "','" + re.replace(txtOther.Text) + "','" + FCKeditor3.Value.Replace("'", "''") + "','" + FCKeditor4.Value.Replace("'", "''") + "','" + re.replace(classpic.Text) + "')";
            access.DoSql(sqlt);
            Response.Write("<script language='javascript'>alert('产品类别添加成功');window.location.href='proclass.aspx';</script>");
            Response.End();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string up;
        upload s1 = new upload();
        // Up returns an index as text and the matching Resup message is written to the response;
        // s1.s is copied into classpic so it is stored with the next save.
        up = s1.Up(file1, "../../uploadfile/product/");
        Response.Write(s1.Resup[Convert.ToInt32(up)]);
        classpic.Text = s1.s;
    }
}
