/*
 * Admin page that imports stock rows from an uploaded Excel workbook into DB_Ku and offers a
 * sample file for download. Button1_Click uploads the file, reads Sheet1 through the Jet OLE DB
 * Excel provider, and inserts one row per sheet line whose first cell is not empty. It then
 * deletes the uploaded file and alerts success or failure before ending the response.
 * LinkButton1_Click streams Book.csv as an attachment.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.IO;


public partial class priretra_product_goods_adds : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string up;
        string sqlt, id;
        upload s1 = new upload();
        // The upload helper's message for the returned index is written first; the workbook path
        // is then built from the folder two levels up plus s1.s.
        up = s1.Up(file1, "/");
        Response.Write(s1.Resup[Convert.ToInt32(up)]);
        try
        {
            string strCon = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + Server.MapPath("../../") + "" + s1.s + ";Extended Properties=Excel 8.0";
            OleDbConnection myConn = new OleDbConnection(strCon);
            myConn.Open();
            string strCom = "select * from [Sheet1$]";
            OleDbDataAdapter myAdapter = new OleDbDataAdapter(strCom, myConn);
            DataSet myDataSet = new DataSet();
            myAdapter.Fill(myDataSet, "[Sheet1$]");
            myConn.Close();
            int rowsnum = myDataSet.Tables["[Sheet1$]"].Rows.Count;
            // Columns are read by position, 0 to 5 as parts, brand, dc, qty, content and
            // packaging, so the sheet must keep that order; a row with an empty first cell is
            // skipped, and each single quote is doubled before the values go into the insert.
            for (int i = 0; i < rowsnum; i++)
            {
                string parts = myDataSet.Tables["[Sheet1$]"].Rows[i][0].ToString();
                string brand = myDataSet.Tables["[Sheet1$]"].Rows[i][1].ToString();
                string dc = myDataSet.Tables["[Sheet1$]"].Rows[i][2].ToString();
                string qty = myDataSet.Tables["[Sheet1$]"].Rows[i][3].ToString();
                string content = myDataSet.Tables["[Sheet1$]"].Rows[i][4].ToString();
                string packaging = myDataSet.Tables["[Sheet1$]"].Rows[i][5].ToString();

                if (parts.ToString() != "")
                {

                    // The key comes from re.maxa for DB_ku and kuid and is written explicitly with
                    // each row.
                    id = re.maxa("DB_ku", "kuid");
                    sqlt = "insert into DB_Ku (kuid,parts,brand,dc,qty,content,packaging) values (" + id + ",'" + parts.Replace("'", "''") + "','" + brand.Replace("'", "''") + "','" + dc.Replace("'", "''") + "','" + qty.Replace("'", "''") + "','" + content.Replace("'", "''") + "','" + packaging.Replace("'", "''") + "')";
                    access.DoSql(sqlt);

                }
            }
            FileInfo myFile = new FileInfo(Server.MapPath("/" + s1.s + ""));
            if (myFile.Exists)
            {
                myFile.Delete();
            }
            Response.Write("<script language=javascript>alert('导入成功！');location.href='kucun.aspx';</script>");
        }
        catch
        {
            // Any exception in the import shows the failure alert; rows inserted before it stay in
            // DB_Ku.
            Response.Write("<script language=javascript>alert('导入失败！');location.href='kucun.aspx';</script>");
        }
        Response.End();

    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        string aimPath ="Book.csv";
        // Book.csv is resolved next to this page; the whole file is read into one buffer sized to
        // its length, and Response.End stops the page markup so only the file bytes are sent.
        string path = Server.MapPath(""+aimPath+""); //路径
        FileStream fileStream = new FileStream(path, FileMode.Open);
        long fileSize = fileStream.Length;
        Context.Response.ContentType = "application/octet-stream";
        Context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + HttpUtility.UrlEncode(aimPath, System.Text.Encoding.UTF8) + "\"");
        Context.Response.AddHeader("Content-Length", fileSize.ToString());
        Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
        byte[] buffer = new byte[fileSize];
        fileStream.Read(buffer, 0, (int)fileSize);
        fileStream.Close();
        Context.Response.BinaryWrite(buffer);
        Context.Response.End();
    }
}
