using System.IO;
using Xunit;

public class PictureTests
{
    [Fact]
    public void ProxgUploadsAddsEditsAndDeletesPictures()
    {
        // The table is emptied first, so a count of 0 at the end means both pictures went.
        Site.Sql("delete from DB_Productxg");
        var site = new Site();
        site.Submit(Site.Admin + "proxg.aspx?pid=730", ("Button3", "上传"));
        Assert.Contains("alert('请选择要上传的文件!')", site.Page);
        site.Post(Site.Admin + "proxg.aspx?pid=730", new[] { ("file1", Path.Combine(Site.Root, "priretra", "images", "save.gif")) }, ("Button3", "上传"));
        Assert.Contains("alert('上传成功!')", site.Page);
        // Posted on the page the upload returned, whose smallpic field holds the uploaded path
        // checked two lines down.
        site.Post(Site.Admin + "proxg.aspx?pid=730", null, ("xgname", "正面"), ("Button2", "添 加"));
        Assert.Contains("alert('产品相关图片添加成功')", site.Page);
        string front = Site.Sql("select xgid from DB_Productxg where xgname='正面'");
        Assert.Matches(@"^730\|uploadfile/product/\d+\.gif$", Site.Sql($"select productid,smallpic from DB_Productxg where xgid={front}"));
        site.Submit(Site.Admin + "proxg.aspx?pid=730", ("xgname", "背面"), ("smallpic", "uploadfile/product/back.gif"), ("Button2", "添 加"));

        var page = site.Get(Site.Admin + "proxg.aspx?pid=730");
        Assert.Contains("src=\"../../uploadfile/product/back.gif\"", page);
        Assert.Contains($"<a href=\"proxg.aspx?xgid={front}\">", page);
        site.Submit(Site.Admin + $"proxg.aspx?xgid={front}", ("xgname", "正面大图"), ("Button2", "修 改"));
        Assert.Contains("alert('产品相关图片修改成功')", site.Page);
        Assert.Equal("正面大图", Site.Sql($"select xgname from DB_Productxg where xgid={front}"));

        string back = Site.Sql("select xgid from DB_Productxg where xgname='背面'");
        // Read first so the grid's command indexes are those of this page.
        site.Get(Site.Admin + $"proxg.aspx?xgid={back}");
        site.Post(Site.Admin + $"proxg.aspx?xgid={back}", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", site.Command("背面", "Delete")));
        Assert.Null(site.Row("背面"));
        Assert.NotNull(site.Row("正面大图"));
        site.Get(Site.Admin + "proxg.aspx?pid=730");
        // The page is read again because the delete before left a different grid.
        site.Post(Site.Admin + "proxg.aspx?pid=730", null, (site.Input("正面大图", "CheckBox1"), "on"), ("Button1", "删除所选"));
        Assert.Contains("alert('删除成功!');window.location.href='proxg.aspx?pid=730'", site.Page);
        Assert.Equal("0", Site.Sql("select count(*) from DB_Productxg"));
    }
}
