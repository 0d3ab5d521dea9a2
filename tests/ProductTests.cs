using System.Linq;
using Xunit;

public class ProductTests
{
    /// <summary>
    /// Image button click point; Site never sends image inputs itself.
    /// </summary>
    static readonly (string, string)[] Save = { ("ImageButton1.x", "5"), ("ImageButton1.y", "5") };

    [Fact]
    public void AddproInsertsThenEditsTheEnglishFields()
    {
        Site.Sql("insert or replace into DB_Productclass (classid,parentid,classname,classnameen) values (30,0,'插座','Socket')");
        var site = new Site();
        // The quotes in FCKeditor1 must come back unchanged, and the non-numeric order 第三 is
        // stored as 0.
        site.Submit(Site.Admin + "addpro.aspx", Save.Concat(new[] { ("typeid", "30"), ("txtCn", "新增产品"), ("txtEn", "New product"), ("txtCode", "X-1"),
            ("FCKeditor1", "<p>它的'介绍'</p>"), ("txtOrder", "第三"), ("txtPrice", "12.5"), ("CheckBox2", "on") }).ToArray());
        Assert.Contains("alert('产品信息添加成功')", site.Page);
        string pid = Site.Sql("select productid from DB_Product where productname='新增产品'");
        Assert.Equal("30|X-1|<p>它的'介绍'</p>|0|12.5|1|1|0", Site.Sql($"select typeid,productcode,productcontent,productorder,price,visible,isnew,ishot from DB_Product where productid={pid}"));

        // Both flags are set so the English edit can show it clears only isnewen.
        Site.Sql($"update DB_Product set isnewcn=1,isnewen=1 where productid={pid}");
        var form = site.Get(Site.Admin + $"addpro.aspx?pid={pid}&lan=en");
        Assert.Contains("修改产品信息", form);
        Assert.Contains("<div id=\"en\" style=\"\">", form);
        Assert.Contains("<div id=\"cn\" style=\"display:none\">", form);
        // A null value drops CheckBox1 from the post, as an unticked box, so visible becomes 0;
        // the Chinese name is kept.
        site.Post(Site.Admin + $"addpro.aspx?pid={pid}&lan=en", null, Save.Concat(new[] { ("txtEn", "Renamed product"), ("CheckBox1", null) }).ToArray());
        Assert.Contains("alert('产品信息修改成功')", site.Page);
        Assert.Equal("新增产品|Renamed product|0|1|0", Site.Sql($"select productname,productnameen,visible,isnewcn,isnewen from DB_Product where productid={pid}"));
    }

    [Fact]
    public void AddproUploadsThePicture()
    {
        var site = new Site();
        string file = System.IO.Path.Combine(Site.Root, "priretra", "images", "save.gif");
        site.Submit(Site.Admin + "addpro.aspx", new[] { ("file2", file) }, ("Button2", "上传"));
        Assert.Contains("alert('上传成功!')", site.Page);
        // The attributes may come in either order; the whole match holds more than the path, so
        // the path is taken out again below.
        string saved = System.Text.RegularExpressions.Regex.Match(site.Page, @"name=""bigpic"" value=""([^""]+)""|value=""([^""]+)"" name=""bigpic""").Value;
        Assert.Matches(@"uploadfile/product/\d+\.gif", saved);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Site.Root, System.Text.RegularExpressions.Regex.Match(saved, @"uploadfile/product/\d+\.gif").Value)));
    }

    [Fact]
    public void ProductsListsSearchesOrdersAndDeletes()
    {
        // Orders 2, 1 and 3 list 绿灯, 红灯, 蓝灯 in that order; the other-language name is not shown.
        Site.Sql("delete from DB_Product; insert into DB_Product (productname,productnameen,productnameother,productcode,productorder,typeid) values " +
            "('红灯','Red lamp','赤',  'R1',2,7),('绿灯','Green lamp','緑','G1',1,8),('蓝灯','Blue lamp','青','B1',3,7)");
        var site = new Site();
        var page = site.Get(Site.Admin + "products.aspx");
        Assert.True(page.IndexOf("绿灯") < page.IndexOf("红灯") && page.IndexOf("红灯") < page.IndexOf("蓝灯"));
        Assert.DoesNotContain("日文名称", page);
        Assert.DoesNotContain("<td>赤</td>", page);

        // "lamp" matches the English names; class 0 means all classes.
        site.Post(Site.Admin + "products.aspx", null, ("keyname", "lamp"), ("DropDownList1", "0"), ("Button3", "搜 索"));
        Assert.Contains("蓝灯", site.Page);
        // The product code is searched too.
        site.Post(Site.Admin + "products.aspx", null, ("keyname", "R1"), ("Button3", "搜 索"));
        Assert.Contains("红灯", site.Page);
        Assert.DoesNotContain("蓝灯", site.Page);

        site.Get(Site.Admin + "products.aspx");
        // Only ticked rows are saved: 蓝灯 gets 0, while 红灯's 9 is ignored and it keeps 2.
        site.Post(Site.Admin + "products.aspx", null, (site.Input("蓝灯", "CheckBox1"), "on"), (site.Input("蓝灯", "TextBox1"), "0"),
            (site.Input("红灯", "TextBox1"), "9"), ("Button2", "更新排序"));
        Assert.Contains("alert('更新成功!')", site.Page);
        Assert.Equal("蓝灯|0\n绿灯|1\n红灯|2", Site.Sql("select productname,productorder from DB_Product order by productorder"));

        site.Get(Site.Admin + "products.aspx");
        site.Post(Site.Admin + "products.aspx", null, (site.Input("蓝灯", "CheckBox1"), "on"), ("Button1", "删除所选"));
        Assert.Contains("alert('删除成功!')", site.Page);
        site.Get(Site.Admin + "products.aspx");
        site.Post(Site.Admin + "products.aspx", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", site.Command("绿灯", "Delete")));
        Assert.DoesNotContain("绿灯", site.Page);
        Assert.Equal("红灯", Site.Sql("select productname from DB_Product"));
    }

    [Fact]
    public void ProductsFiltersByClassAndPages()
    {
        // 21 products in subclass 41 and one in class 40; a grid page holds 20.
        Site.Sql("delete from DB_Product; delete from DB_Productclass; insert into DB_Productclass (classid,parentid,classname,amount) values (40,0,'灯具',1),(41,40,'台灯',0);" +
            "with recursive n(i) as (select 1 union all select i+1 from n where i<21) insert into DB_Product (productname,productorder,typeid) select '灯'||i, i, 41 from n;" +
            "insert into DB_Product (productname,productorder,typeid) values ('风扇',30,40)");
        var site = new Site();
        var page = site.Get(Site.Admin + "products.aspx");
        // Subclasses are indented with |-|-- in the class list.
        Assert.Contains("<option value=\"41\">|-|--台灯</option>", page);
        Assert.Contains("<td>灯20</td>", page);
        Assert.DoesNotContain("<td>灯21</td>", page);
        site.Post(Site.Admin + "products.aspx", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Page$2"));
        Assert.Contains("<td>灯21</td>", site.Page);
        Assert.DoesNotContain("<td>灯20</td>", site.Page);

        // Class 40 lists only its own products, not those of subclass 41.
        site.Post(Site.Admin + "products.aspx", null, ("DropDownList1", "40"), ("Button3", "搜 索"));
        Assert.Contains("风扇", site.Page);
        Assert.DoesNotContain("<td>灯1</td>", site.Page);
    }

    [Fact]
    public void ProsizeShowsAndSavesTheSizes()
    {
        var site = new Site();
        // The non-numeric 很大 is stored as 0.
        site.Submit(Site.Admin + "prosize.aspx", Save.Concat(new[] { ("indexw", "640"), ("prosh", "很大") }).ToArray());
        Assert.Contains("alert('更新成功!')", site.Page);
        Assert.Equal("640|150|300|300|100|0", Site.Sql("select indexw,indexh,prow,proh,prosw,prosh from DB_Prosize where prosizeid=1"));
        Assert.Contains("value=\"640\"", site.Get(Site.Admin + "prosize.aspx"));
        // Puts back the two sizes this test changed, 150 and 100.
        Site.Sql("update DB_Prosize set indexw=150,prosh=100");
    }
}
