using Xunit;

public class ReviewTests
{
    [Fact]
    public void PropjListsNewestFirstLinksAndDeletes()
    {
        // The doubled quote stores O'Neil. The entry for product 721 must not show under pid=720.
        Site.Sql("delete from DB_Productpj; insert or replace into DB_Member (memberid,memberlogin) values (5,'小王'),(6,'O''Neil');" +
            "insert or replace into DB_Product (productid,productname,productnameen,productnameother) values (720,'台扇','Desk fan','扇風機');" +
            "insert into DB_Productpj (productid,memberlogin,content,updatetime) values (720,'小王','很好用','2026-12-01 10:00:00'),(720,'游客','声音大','2026-12-02 10:00:00'),(721,'游客','别的产品','2026-12-03 10:00:00'),(720,'O''Neil','Bright','2026-11-30 10:00:00')");
        var site = new Site();
        var page = site.Get(Site.Admin + "propj.aspx?pid=720");
        Assert.DoesNotContain("别的产品", page);
        // Newest first by updatetime.
        Assert.True(page.IndexOf("声音大") < page.IndexOf("很好用"));
        Assert.Contains("<a href=addmember.aspx?mid=5>小王</a>", page);
        Assert.Contains("<a href=addmember.aspx?mid=6>O&#39;Neil</a>", page);
        // A name not in DB_Member shows as text, without a link.
        Assert.Contains("<td>游客</td>", page);
        Assert.Contains("<a href=addpro.aspx?pid=720>台扇 Desk fan 扇風機</a>", page);

        site.Post(Site.Admin + "propj.aspx?pid=720", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", site.Command("很好用", "Delete")));
        Assert.DoesNotContain("很好用", site.Page);
        site.Post(Site.Admin + "propj.aspx?pid=720", null, (site.Input("声音大", "CheckBox1"), "on"), ("Button1", "删除所选"));
        Assert.Contains("alert('删除成功!')", site.Page);
        Assert.Equal("别的产品,Bright", Site.Sql("select group_concat(content) from DB_Productpj"));
        // Without pid, every product's entries are listed.
        Assert.Contains("别的产品", site.Get(Site.Admin + "propj.aspx"));
    }
}
