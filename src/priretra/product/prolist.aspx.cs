/*
 * Publishes product detail pages as static HTML and tracks which language versions exist.
 * GridView1 lists visible products. For each checked row, Button2_Click requests the dynamic
 * products_01.aspx page over HTTP, saves the returned markup as an .html file under the template
 * folder, and records the file name and a flag for the chosen language. GridView1_RowDataBound
 * reads those columns back per product to mark published languages with √ or *. Button1_Click
 * clears one language's link for checked rows, and Button3_Click resets the flags for every
 * product. Access needs Session["Adminlogin"].
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net;
using System.Text;

public partial class priretra_product_prolist : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // Client CheckSelect runs before the postback and can cancel it.
        Button1.Attributes["onclick"] = "return CheckSelect(true,'del');";
        Button2.Attributes["onclick"] = "return CheckSelect(true,'update');";
        if (!IsPostBack)
        {
            bind();
        }
    }

    private void bind()
    {
        // Only products with visible=true appear, so hidden ones cannot be published or cleared
        // from this page.
        string sql = "select * from DB_Product where visible=true order by productorder";
        GridView1.DataSource = access.GreatDs(sql);
        GridView1.DataBind();
    }
    /// <summary>
    /// Unlike the other buttons, this handler ends without an alert or redirect.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        string strsql;
        string path = "";
        // Rows are paired with DataKeys by index, and each row's DropDownList1 supplies its
        // language folder: cn, hr, en or anything else.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ck = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            DropDownList dd = (DropDownList)GridView1.Rows[i].FindControl("DropDownList1");
            Label lbtypeid=(Label)GridView1.Rows[i].FindControl("typeid");
            if (ck.Checked == true)
            {
                // The template comes from a single DB_Model row marked visible and isright; if
                // there is none, the checked row is skipped without notice.
                strsql = "select top 1 * from DB_Model where visible=true and isright=true";
                DataTable dt1 = access.GreatDs(strsql).Tables[0];
                if (dt1.Rows.Count > 0)
                {
                    // path becomes /{path}/ and is later joined with the language folder for
                    // Server.MapPath.
                    path = "/" + dt1.Rows[0]["path"].ToString() + "/";



                    //生成html具体操作
                    //写内容页面
                    Encoding encoding = Encoding.GetEncoding("utf-8");
                    StreamReader sr = null;
                    StreamWriter sw = null;
                    string str = null;
                    // Fetches the dynamic product page over HTTP and captures what it renders. The
                    // URL is fun.geturl1("") followed by the template path, the language folder,
                    // and the row's typeid label and product id as query parameters.
                    WebRequest wrt = WebRequest.Create(fun.geturl1("") + dt1.Rows[0]["path"].ToString() + "/" + dd.SelectedValue.Trim() + "/products_01.aspx?typeid=" + lbtypeid.Text.Trim() + "&pid=" + GridView1.DataKeys[i].Value + "");
                    WebResponse wrp = wrt.GetResponse();
                    sr = new StreamReader(wrp.GetResponseStream(), encoding);
                    try
                    {
                        sr = new StreamReader(wrp.GetResponseStream(), encoding);
                        // The whole response is read as UTF-8 into str.
                        str = sr.ReadToEnd();
                    }
                    catch (Exception exc)
                    {
                        throw (exc);
                    }
                    finally
                    {
                        sr.Close();
                    }

                    // The file name is template path + _pro + product id; for example, path m1 and
                    // id 15 give m1_pro15.html.
                    string hurl = dt1.Rows[0]["path"].ToString() + "_pro" + GridView1.DataKeys[i].Value + ".html";

                    try
                    {
                        // The file is written to the mapped /{path}/{language}/ folder; append is
                        // false, so an existing file of that name is overwritten.
                        sw = new StreamWriter(Server.MapPath(path.Trim() + dd.SelectedValue.Trim() + "/") + hurl, false, encoding);
                        sw.Write(str);
                        sw.Flush();
                    }
                    catch (Exception exc)
                    {
                        throw (exc);
                    }
                    finally
                    {
                        sw.Close();
                    }


                    // 更新数据库
                    if (dd.SelectedValue.ToString() == "cn")
                    {
                        // cn, hr and en each have their own link and isnew columns, and any other
                        // language value updates linkother and isnewother. The flag is set to 1,
                        // so the list then shows √ for that language.
                        strsql = "update DB_Product set linkcn='" + hurl + "',isnewcn=1 where productid=" + GridView1.DataKeys[i].Value + "";
                    }
                    else if (dd.SelectedValue.ToString() == "hr")
                    {
                        strsql = "update DB_Product set linkhr='" + hurl + "',isnewhr=1 where productid=" + GridView1.DataKeys[i].Value + "";
                    }
                    else if (dd.SelectedValue.ToString() == "en")
                    {
                        strsql = "update DB_Product set linken='" + hurl + "',isnewen=1 where productid=" + GridView1.DataKeys[i].Value + "";
                    }
                    else
                    {
                        strsql = "update DB_Product set linkother='" + hurl + "',isnewother=1 where productid=" + GridView1.DataKeys[i].Value + "";
                    }
                    access.DoSql(strsql);
                }
            }
        }



    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            // Cells 5 and 6 are hidden for both header and data rows; cell 6 holds the product id,
            // which is read below before it is hidden.
            e.Row.Cells[5].Visible = false;
            if (access.languages("0").IndexOf("1") != -1 && access.languages("0").IndexOf("2") != -1)
            {
                e.Row.Cells[1].Visible = false;
            }
            if (access.languages("0").IndexOf("3") != -1)
            {
                e.Row.Cells[2].Visible = false;
            }
            if (access.languages("0").IndexOf("4") != -1)
            {
                e.Row.Cells[3].Visible = false;
            }

            CheckBox ckb = (CheckBox)e.Row.FindControl("CheckBox1");
            if (ckb != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // One extra query per data row fetches the full product to decide each
                    // language marker.
                    string strsql = "select * from DB_Product where productid=" + e.Row.Cells[6].Text + "";
                    DataTable dt = access.GreatDs(strsql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // A language counts as published only when its link is non-empty and
                        // contains the text returned by re.model(""); isnew True shows √,
                        // otherwise *.
                        if (dt.Rows[0]["linkcn"].ToString() != "" && dt.Rows[0]["linkcn"].ToString().IndexOf(re.model("")) != -1)
                        {
                            if (dt.Rows[0]["isnewcn"].ToString() == "True")
                            {
                                e.Row.Cells[1].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=cn>" + dt.Rows[0]["productname"].ToString() + "</a> <font color=#ff0000>简体√</font>";
                            }
                            else
                            {
                                e.Row.Cells[1].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=cn>" + dt.Rows[0]["productname"].ToString() + "</a> <font color=#ff0000>简体*</font>";
                            }
                        }
                        // hr shares cell 1 with cn and runs second, so when both qualify, the
                        // traditional marker replaces the simplified one; both links carry lan=cn.
                        if (dt.Rows[0]["linkhr"].ToString() != "" && dt.Rows[0]["linkhr"].ToString().IndexOf(re.model("")) != -1)
                        {
                            if (dt.Rows[0]["isnewhr"].ToString() == "True")
                            {
                                e.Row.Cells[1].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=cn>" + dt.Rows[0]["productname"].ToString() + "</a> <font color=#ff0000>繁体√</font>";
                            }
                            else
                            {
                                e.Row.Cells[1].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=cn>" + dt.Rows[0]["productname"].ToString() + "</a> <font color=#ff0000>繁体*</font> ";
                            }
                        }
                        // en and other write their own cells 2 and 3, linking with lan=en and
                        // lan=other.
                        if (dt.Rows[0]["linken"].ToString() != "" && dt.Rows[0]["linken"].ToString().IndexOf(re.model("")) != -1)
                        {
                            if (dt.Rows[0]["isnewen"].ToString() == "True")
                            {
                                e.Row.Cells[2].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=en>" + dt.Rows[0]["productnameen"].ToString() + "</a> <font color=#ff0000>√</font>";
                            }
                            else
                            {
                                e.Row.Cells[2].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=en>" + dt.Rows[0]["productnameen"].ToString() + "</a> <font color=#ff0000>*</font> ";
                            }
                        }
                        if (dt.Rows[0]["linkother"].ToString() != "" && dt.Rows[0]["linkother"].ToString().IndexOf(re.model("")) != -1)
                        {
                            if (dt.Rows[0]["isnewother"].ToString() == "True")
                            {
                                e.Row.Cells[3].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=other>" + dt.Rows[0]["productnameother"].ToString() + "</a> <font color=#ff0000>√</font>";
                            }
                            else
                            {
                                e.Row.Cells[3].Text = "<a href=addpro.aspx?pid=" + e.Row.Cells[6].Text + "&lan=other>" + dt.Rows[0]["productnameother"].ToString() + "</a> <font color=#ff0000>*</font> ";
                            }
                        }
                    }
                    // The row's inline background colour is captured for mouseout; mouseover sets
                    // #efefef.
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header checkbox passes its checked state to client-side SelectAll.
                    ckb.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
            // Hiding cell 6 last keeps the id readable for the query above while keeping it off
            // screen.
            e.Row.Cells[6].Visible = false;
        }
    }
    /// <summary>
    /// For each checked row only, clearing a language empties its link column and sets its isnew
    /// flag to 0. The order in which languages are checked differs from Button2_Click, but the
    /// mapping is the same, with unknown values going to other.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strsql;
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox ck = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            DropDownList dd = (DropDownList)GridView1.Rows[i].FindControl("DropDownList1");
            if (ck.Checked == true)
            {
                if (dd.SelectedValue == "cn")
                {
                    strsql = "update DB_Product set linkcn='',isnewcn=0 where productid=" + GridView1.DataKeys[i].Value + "";
                }
                else if (dd.SelectedValue == "en")
                {
                    strsql = "update DB_Product set linken='',isnewen=0 where productid=" + GridView1.DataKeys[i].Value + "";
                }
                else if (dd.SelectedValue == "hr")
                {
                    strsql = "update DB_Product set linkhr='',isnewhr=0 where productid=" + GridView1.DataKeys[i].Value + "";
                }
                else
                {
                    strsql = "update DB_Product set linkother='',isnewother=0 where productid=" + GridView1.DataKeys[i].Value + "";
                }
                access.DoSql(strsql);
            }
        }
        // Response.End stops the page after the redirect script.
        Response.Write("<script language=javascript>alert('取消成功!');window.location.href='prolist.aspx';</script>");
        Response.End();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // No where clause: every product row has its four classlink columns emptied and all four
        // isnew flags set to 0, while the per-language link columns stay as they are.
        string strsql = "update DB_Product set classlinkcn='',classlinken='',classlinkhr='',classlinkother='',isnewcn=0,isnewen=0,isnewhr=0,isnewother=0";
        access.DoSql(strsql);
        Response.Write("<script language=javascript>alert('取消成功!');window.location.href='prolist.aspx';</script>");
        Response.End();
    }
}
