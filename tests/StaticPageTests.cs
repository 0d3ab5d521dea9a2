using System.IO;
using Xunit;

public class StaticPageTests
{
    [Fact]
    public void PublicPageShowsTheProductInItsFolderLanguage()
    {
        Site.Sql("insert or replace into DB_Product (productid,productname,productnameen,productnameother,productcontent,productcontenten,productcontentother,visible) " +
            "values (700,'书桌','Desk','机','<p>木头</p>','<p>Wood</p>','<p>木</p>',1)");
        var site = new Site(signIn: false);
        // The folder picks the language: hr Chinese, en English, other the third language.
        Assert.Contains("<h1>书桌</h1>", site.Get("default/hr/products_01.aspx?typeid=0&pid=700"));
        Assert.Contains("<p>木头</p>", site.Page);
        Assert.Contains("<h1>Desk</h1>", site.Get("default/en/products_01.aspx?typeid=0&pid=700"));
        Assert.Contains("<div><p>木</p></div>", site.Get("default/other/products_01.aspx?typeid=0&pid=700"));
    }

    [Fact]
    public void ProlistWritesMarksAndCancelsStaticPages()
    {
        // 712 is not visible and must not be listed.
        Site.Sql("delete from DB_Product; insert into DB_Product (productid,productname,productnameen,productcontent,productcontenten,visible,typeid) values " +
            "(710,'吊灯','Pendant','<p>吊着</p>','<p>Hangs</p>',1,3),(711,'壁灯','Wall lamp','<p>墙上</p>','<p>On the wall</p>',1,4),(712,'旧灯','Old lamp','','',0,4)");
        var site = new Site();
        var page = site.Get(Site.Admin + "prolist.aspx");
        Assert.DoesNotContain("旧灯", page);
        Assert.Contains("<span id=\"GridView1_ctl02_typeid_0\">3</span>", page);
        Assert.DoesNotContain("<td>710</td>", page);

        // 壁灯's language is set to en, so its page is written under default/en; 吊灯 keeps cn.
        site.Post(Site.Admin + "prolist.aspx", null, (site.Input("吊灯", "CheckBox1"), "on"), (site.Input("壁灯", "CheckBox1"), "on"),
            (site.Input("壁灯", "DropDownList1"), "en"), ("Button2", "生成静态页"));
        Assert.Contains("<h1>吊灯</h1>", File.ReadAllText(Path.Combine(Site.Root, "default", "cn", "default_pro710.html")));
        Assert.Contains("<p>On the wall</p>", File.ReadAllText(Path.Combine(Site.Root, "default", "en", "default_pro711.html")));
        // Each language has its own link and flag: 710 is written in Chinese only, 711 in English
        // only.
        Assert.Equal("default_pro710.html|1||0\n|0|default_pro711.html|1", Site.Sql("select linkcn,isnewcn,linken,isnewen from DB_Product where productid in (710,711) order by productid"));
        page = site.Get(Site.Admin + "prolist.aspx");
        Assert.Contains("<a href=addpro.aspx?pid=710&lan=cn>吊灯</a> <font color=#ff0000>简体√</font>", page);
        Assert.Contains("<a href=addpro.aspx?pid=711&lan=en>Wall lamp</a> <font color=#ff0000>√</font>", page);

        // Cancelling a ticked row clears its Chinese link and flag.
        site.Post(Site.Admin + "prolist.aspx", null, (site.Input("吊灯", "CheckBox1"), "on"), ("Button1", "取消所选"));
        Assert.Contains("alert('取消成功!')", site.Page);
        Assert.Equal("|0", Site.Sql("select linkcn,isnewcn from DB_Product where productid=710"));

        site.Get(Site.Admin + "prolist.aspx");
        // Cancelling all leaves 711 marked with *.
        site.Post(Site.Admin + "prolist.aspx", null, ("Button3", "全部取消"));
        Assert.Contains("alert('取消成功!')", site.Page);
        Assert.Contains("Wall lamp</a> <font color=#ff0000>*</font>", site.Get(Site.Admin + "prolist.aspx"));
    }
}
