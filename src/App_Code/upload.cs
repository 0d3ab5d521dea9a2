using System;
using System.IO;
using System.Web;
using System.Web.UI.HtmlControls;

/// <summary>
/// 文件上传
/// </summary>
public class upload
{
    //上传后的文件, 从网站根目录起; 没有上传时为空
    public string s = "";
    /// <summary>
    /// Up returns the index of the message to show: "0" saved, "1" no file chosen, "2" extension
    /// not allowed.
    /// </summary>
    public string[] Resup = new string[] {
        "<script language=javascript>alert('上传成功!');</script>",
        "<script language=javascript>alert('请选择要上传的文件!');</script>",
        "<script language=javascript>alert('只能上传图片或Excel文件!');</script>" };

    //只收图片和Excel文件, 保存到 path (相对当前页面), 返回 Resup 中的提示序号
    public string Up(HtmlInputFile file, string path)
    {
        if (file.PostedFile == null || file.PostedFile.FileName == "")
        {
            return "1";
        }
        // Only the file name's extension is compared, in lower case.
        if (Array.IndexOf(new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp", ".xls" }, Path.GetExtension(file.PostedFile.FileName).ToLower()) == -1)
        {
            return "2";
        }
        string dir = HttpContext.Current.Server.MapPath(path);
        Directory.CreateDirectory(dir);
        // The file is renamed to the time down to milliseconds plus its extension. Two uploads
        // into the same folder in the same millisecond get the same name.
        string name = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(file.PostedFile.FileName));
        file.PostedFile.SaveAs(name);
        // Path relative to the application root with forward slashes, e.g.
        // "uploadfile/product/x.jpg".
        s = Path.GetFullPath(name).Substring(Path.GetFullPath(HttpRuntime.AppDomainAppPath).Length).TrimStart('/', '\\').Replace('\\', '/');
        return "0";
    }
}
