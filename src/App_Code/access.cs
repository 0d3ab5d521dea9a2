using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;

/// <summary>
/// 数据库操作 (Access, Jet OLE DB)
/// </summary>
public class access
{
    /// <summary>
    /// The database file path comes from the "database" app setting and is taken relative to the
    /// application root.
    /// </summary>
    private static string constr()
    {
        return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["database"]);
    }

    //values: 依次填入 sql 中的 ? 参数
    public static DataSet GreatDs(string sql, params object[] values)
    {
        OleDbConnection conn = new OleDbConnection(constr());
        conn.Open();
        try
        {
            OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
            foreach (object value in values)
            {
                // OLE DB parameters are positional. Each value fills the next ? in order, so the
                // number and order of values must match the placeholders.
                da.SelectCommand.Parameters.AddWithValue("?", value);
            }
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }
        finally
        {
            // Closing in finally frees the connection even when Fill throws. The filled DataSet is
            // still usable after the close.
            conn.Close();
        }
    }

    public static void DoSql(string sql)
    {
        OleDbConnection conn = new OleDbConnection(constr());
        conn.Open();
        try
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        finally
        {
            conn.Close();
        }
    }

    //语言编号连成一串: visible=False 关闭的语言, visible=True 开放的语言
    private static string languageids(string visible)
    {
        string ids = "";
        // Ids are joined with no separator, so visible languages 1 and 3 give "13". Callers search
        // this string for single digits.
        foreach (DataRow dr in GreatDs("select languageid from DB_Languages where visible=" + visible + " order by languageid").Tables[0].Rows)
        {
            ids += dr["languageid"].ToString();
        }
        return ids;
    }

    public static string languages(string id)
    {
        return languageids("False");
    }

    public static string languagesa(string id)
    {
        return languageids("True");
    }

    public static string languagesab(string id)
    {
        return languageids("True");
    }
}
