using System;
using System.Web;

/// <summary>
/// 网站函数
/// </summary>
public class fun
{
    //网站根地址, 以 / 结尾
    public static string geturl1(string str)
    {
        HttpRequest request = HttpContext.Current.Request;
        return request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/";
    }
}
