using System;
using System.Data;

/// <summary>
/// 常用字符与查询函数
/// </summary>
public class re
{
    //去空格, 单引号变成两个, 用于SQL字符串
    public static string replace(string str)
    {
        return str.Trim().Replace("'", "''");
    }

    //ids加上该类别和它所有下级类别的编号, 以逗号分开; 0 不是类别
    public static string returntype(string ids, string classid)
    {
        // "0" returns ids unchanged. Otherwise the class is added, then each child in turn, depth
        // first. For example, ids "" with class 5 and child 7 gives ",5,7".
        if (classid != "0")
        {
            int id = Convert.ToInt32(classid);
            ids = ids + "," + id;
            foreach (DataRow dr in access.GreatDs("select classid from DB_Productclass where parentid=?", id).Tables[0].Rows)
            {
                ids = returntype(ids, dr["classid"].ToString());
            }
        }
        return ids;
    }

    //当前使用的模板目录
    public static string model(string str)
    {
        // Returns "" when no row has both visible and isright set.
        DataTable dt = access.GreatDs("select top 1 path from DB_Model where visible=True and isright=True").Tables[0];
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0]["path"].ToString();
        }
        return "";
    }

    //最大编号加一
    public static string maxa(string table, string field)
    {
        DataTable dt = access.GreatDs("select max(" + field + ") from " + table).Tables[0];
        // An empty table gives a null max, so numbering starts at 1. Otherwise it is max plus one.
        if (dt.Rows[0][0] == DBNull.Value)
        {
            return "1";
        }
        return (Convert.ToInt32(dt.Rows[0][0]) + 1).ToString();
    }
}
