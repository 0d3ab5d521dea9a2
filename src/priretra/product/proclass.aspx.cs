/*
 * Renders the product category tree from DB_Productclass as nested HTML tables inside Label1, and
 * handles bulk deletion and bulk reordering of categories. Page_Load checks the admin session,
 * writes the header row on first load, then calls Display with parent "0", which recurses down the
 * tree by parentid. Every category row posts a text box named order_<classid>, and non-system rows
 * also post a checkbox named chk. Button1_Click and Button2_Click read those posted fields back.
 * Which name columns appear depends on the digits found in access.languagesab("0").
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class proclass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //登录判断
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            // Response.End stops the request here, so a visitor without an admin session never
            // gets the tree or reaches the button handlers.
            Response.End();
        }
        // Returning the result of CheckSelect from onclick lets the client script cancel the
        // postback before either bulk action runs.
        Button1.Attributes["onclick"] = "return CheckSelect(chk);";
        Button2.Attributes["onclick"] = "return CheckSelect(chk);";

        // The tree is built only on the first request; both button handlers end with a script
        // redirect back to proclass.aspx, so the tree is rebuilt on that fresh GET.
        if (!IsPostBack)
        {

            // The header checkbox is also named chk with value 0, so "0" can appear in the posted
            // chk list; Button2_Click skips it explicitly.
            Label1.Text += "<table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width=5%><input id='Checkbox1' type='checkbox' name='chk' value='0' onClick='SelectCheckBox(chk,this)' /></td><td align='left'  height=22 width=70%><b>";

            // Digit 1 or 2 shows the Chinese-name column, 3 the English column and 4 the
            // other-language column. Display repeats the same checks so the row cells line up with
            // this header.
            if (access.languagesab("0").IndexOf("1") != -1 || access.languagesab("0").IndexOf("2") != -1)
            {
                Label1.Text += "类别中文名称 ";
            }
            if (access.languagesab("0").IndexOf("3") != -1)
            {
                Label1.Text += " | 类别英文名称 ";
            }
            if (access.languagesab("0").IndexOf("4") != -1)
            {
                Label1.Text += " | 类别日文名称";
            }
            Label1.Text += "</b></td><td width=7%><b>排序</b></td><td width=5%><b>修改</b></td><td width=8%><b>对应序号</b></td></tr></table>";
            // Starts at the root categories (parentid 0) with the prefix "|--"; each deeper level
            // gets two more &nbsp; in front.
            Display("0", "|--");
        }
    }
    /// <summary>
    /// Writes one row per child of parentid in classorder order and recurses for children that have
    /// subcategories. A row whose Amount is not "0" becomes a toggle link calling
    /// open_menu(tr_&lt;classid&gt;) and opens a wrapper row with id tr_&lt;classid&gt; that holds
    /// its children. Example: a root child is prefixed "|--", its child "&amp;nbsp;&amp;nbsp;|--",
    /// and the next level "&amp;nbsp;&amp;nbsp;&amp;nbsp;&amp;nbsp;|--". A row whose Amount is "0"
    /// is a leaf whose names link to addproclass.aspx.
    /// </summary>
    private void Display(string parentid, string space)
    {
        string sqlstring;
        DataTable dt;
        //读取DB_Productclass表，将大类的内容读取出来
        sqlstring = "Select * From DB_Productclass Where parentid =" + parentid + " Order By classorder";
        // Only the first table of the returned set is read; a parent with no children adds nothing
        // to Label1.
        dt = access.GreatDs(sqlstring).Tables[0];
        if (dt.Rows.Count > 0)
        {
            //若存在相应内容则将其列出
            //注意分类时的标识符，classid和parentid
            foreach (DataRow drr in dt.Rows)
            {
                //若Amount的值不为0， 则对该大类已经有了下属小类
                if (drr["Amount"].ToString() != "0")
                {
                    // The system column must hold a boolean; a DBNull value would make this cast
                    // throw. System rows get an empty cell instead of a checkbox, so they can
                    // never be picked for bulk delete or reorder, even though their order box is
                    // still posted.
                    if ((bool)drr["system"])
                    {
                        Label1.Text = Label1.Text + "<table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width=5%>&nbsp;</td><td align=left height=22>" + space + "<a href='javascript:open_menu(tr_" + drr["classid"].ToString() + ");'>";
                        if (access.languagesab("0").IndexOf("1") != -1 || access.languagesab("0").IndexOf("2") != -1)
                        {
                            Label1.Text += "" + drr["classname"].ToString() + "";
                        }
                        if (access.languagesab("0").IndexOf("3") != -1)
                        {
                            Label1.Text += " |" + drr["classnameen"].ToString() + "";
                        }
                        if (access.languagesab("0").IndexOf("4") != -1)
                        {
                            Label1.Text += " |" + drr["classnameother"].ToString() + "";
                        }
                        // The wrapper table and the tr_<classid> row are left open here on
                        // purpose: the recursive call fills them and the line after it closes
                        // them, so these three steps must stay in this order.
                        Label1.Text += "</a></td><td width=7%><input id='Text1' type='text' name='order_" + drr["classid"].ToString() + "' size='3' value='" + drr["classorder"].ToString() + "' /></td><td width=5%><a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "'>修改</a></td><td width=8%>" + drr["classid"].ToString() + "</td></tr></table><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr id='tr_" + drr["classid"].ToString() + "' style='display:; '><td>";
                    }
                    else
                    {
                        Label1.Text = Label1.Text + "<table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width=5%><input id='Checkbox1' type='checkbox' name='chk' value=" + drr["classid"].ToString() + " /></td><td align=left height=22>" + space + "<a href='javascript:open_menu(tr_" + drr["classid"].ToString() + ");'>";
                        if (access.languagesab("0").IndexOf("1") != -1 || access.languagesab("0").IndexOf("2") != -1)
                        {
                            Label1.Text += "" + drr["classname"].ToString() + "";
                        }
                        if (access.languagesab("0").IndexOf("3") != -1)
                        {
                            Label1.Text += " |" + drr["classnameen"].ToString() + "";
                        }
                        if (access.languagesab("0").IndexOf("4") != -1)
                        {
                            Label1.Text += " |" + drr["classnameother"].ToString() + "";
                        }
                        Label1.Text += "</a></td><td width=7%><input id='Text1' type='text' name='order_" + drr["classid"].ToString() + "' size='3' value='" + drr["classorder"].ToString() + "' /></td><td width=5%><a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "'>修改</a></td><td width=8%>" + drr["classid"].ToString() + "</td></tr></table><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr id='tr_" + drr["classid"].ToString() + "' style='display:; '><td>";
                    }
                    // Recurses with this row's classid as the new parent and two extra
                    // non-breaking spaces added to the indent.
                    Display(drr["classid"].ToString(), "&nbsp;&nbsp;" + space);
                    // Closes the cell, row and table opened at the end of this row's markup.
                    Label1.Text += "</td></tr></table>";
                }
                //若Amount的值为0，则对该大类已经没有小类，则该类为最小类能够包含产品信息
                else
                {
                    // Leaf categories get one link per shown language, passing lan=cn, en or
                    // other, and open no wrapper row.
                    if ((bool)drr["system"])
                    {
                        Label1.Text = Label1.Text + "<table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width=5%>&nbsp;</td><td align='left'  height=22>" + space + "";
                        if (access.languagesab("0").IndexOf("1") != -1 || access.languagesab("0").IndexOf("2") != -1)
                        {
                            Label1.Text += "<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=cn'>" + drr["classname"].ToString() + "</a>";
                        }
                        if (access.languagesab("0").IndexOf("3") != -1)
                        {
                            Label1.Text += " |<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=en'>" + drr["classnameen"].ToString() + "</a>";
                        }
                        if (access.languagesab("0").IndexOf("4") != -1)
                        {
                            Label1.Text += " |<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=other'>" + drr["classnameother"].ToString() + "</a>";
                        }
                        Label1.Text += "</td><td width=7%><input id='Text1' type='text' name='order_" + drr["classid"].ToString() + "' size='3' value='" + drr["classorder"].ToString() + "'/></td><td width=5%><a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "'>修改</a></td><td width=8%>" + drr["classid"].ToString() + "</td></tr></table>";
                    }
                    else
                    {
                        Label1.Text = Label1.Text + "<table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width=5%><input id='Checkbox1' type='checkbox' name='chk' value=" + drr["classid"].ToString() + " /></td><td align='left'  height=22>" + space + "";
                        if (access.languagesab("0").IndexOf("1") != -1 || access.languagesab("0").IndexOf("2") != -1)
                        {
                            Label1.Text += "<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=cn'>" + drr["classname"].ToString() + "</a>";
                        }
                        if (access.languagesab("0").IndexOf("3") != -1)
                        {
                            Label1.Text += " |<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=en'>" + drr["classnameen"].ToString() + "</a>";
                        }
                        if (access.languagesab("0").IndexOf("4") != -1)
                        {
                            Label1.Text += " |<a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "&lan=other'>" + drr["classnameother"].ToString() + "</a>";
                        }
                        Label1.Text += "</td><td width=7%><input id='Text1' type='text' name='order_" + drr["classid"].ToString() + "' size='3' value='" + drr["classorder"].ToString() + "'/></td><td width=5%><a href='addproclass.aspx?cid=" + drr["classid"].ToString() + "'>修改</a></td><td width=8%>" + drr["classid"].ToString() + "</td></tr></table>";
                    }
                }
            }
        }
    }
    //批量删除————————————————————
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The browser posts the values of all checked chk boxes as a single comma-separated
        // string.
        string strtemp = Request.Form["chk"];

        if (strtemp.ToString() != "")
        {
            string[] appid;
            string sqltext;
            appid = strtemp.Split(',');
            // The id list starts as "-1", so the IN clauses below always have at least one entry;
            // the result of re.returntype for each posted value is appended to it.
            string pid = "-1";
            //嵌套次数等于你要插入的字符串的大小数组的长度
            for (int i = 0; i <= appid.Length - 1; i++)
            {
                pid = pid + re.returntype("", appid[i]);
            }
            // The selected rows are read before anything is deleted, because their parentid values
            // are needed to adjust the parent counters.
            string sql = "Select * From DB_Productclass Where classid in (" + pid + ")";
            DataTable dt = access.GreatDs(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each selected child lowers its parent's amount by one, keeping the count
                    // Display uses to decide between a toggle row and a leaf row. Example:
                    // deleting two children of category 5 runs two updates and lowers its amount
                    // by 2.
                    if (dr["parentid"].ToString() != "0")
                    {
                        sqltext = "update DB_Productclass set amount=amount-1 where classid=" + dr["parentid"].ToString() + "";
                        access.DoSql(sqltext);
                    }
                }
            }
            // The categories are removed only after the parent counters are adjusted.
            sqltext = "delete From DB_Productclass Where classid in (" + pid + ")";
            access.DoSql(sqltext);
            // Products whose typeid is in the same id list are deleted along with their
            // categories.
            sqltext = "delete From DB_Product Where typeid in (" + pid + ")";
            access.DoSql(sqltext);
        }
        // The success alert and redirect run even when the posted list is empty.
        Response.Write("<script language=javascript>alert('删除成功!');window.location.href='proclass.aspx';</script>");
        Response.End();
    }

    //批量修改排序————————————————
    protected void Button2_Click(object sender, EventArgs e)
    {
        string strtemp = Request.Form["chk"];
        if (strtemp.ToString() != "")
        {
            string[] appid;
            string str_order;
            string sqltext;
            appid = strtemp.Split(',');
            //嵌套次数等于你要插入的字符串的大小数组的长度
            for (int i = 0; i <= appid.Length - 1; i++)
            {
                // Skips the header checkbox value "0".
                if (appid[i].ToString() != "0")
                {
                    // Reads the order box posted for this class id, e.g. order_12 for id 12.
                    str_order = Request.Form["order_" + appid[i]];
                    int order_value, class_id;
                    // A row is updated only when both its order text and its id parse as integers.
                    // Example: chk="0,12,15" with order_12="3" and order_15="a" sets classorder 3
                    // on class 12 and leaves 15 unchanged.
                    if (int.TryParse(str_order, out order_value) && int.TryParse(appid[i], out class_id))
                    {
                        sqltext = "update DB_Productclass set classorder=" + order_value + " Where classid =" + class_id + "";
                        access.DoSql(sqltext);
                    }
                }
            }

            // Unlike the delete handler, this alert and redirect run only when something was
            // posted.
            Response.Write("<script language=javascript>alert('更新成功!');window.location.href='proclass.aspx';</script>");
            Response.End();
        }
    }
}
