using Xunit;

public class ClassTests
{
    static string AddClass(Site site, string query, string parent, string name)
    {
        // Image buttons post their click point as name.x and name.y, and Site skips image inputs,
        // so the click is given here.
        site.Submit(Site.Admin + "addproclass.aspx" + query, ("typeid", parent), ("txtCn", name), ("classOrder", "1"), ("ImageButton1.x", "3"), ("ImageButton1.y", "3"));
        // The class is found by its name, so names must be unique in the table and hold no quote.
        return Site.Sql($"select classid from DB_Productclass where classname='{name}'");
    }

    static string Amount(string classid) => Site.Sql($"select amount from DB_Productclass where classid={classid}");

    [Fact]
    public void AddproclassCountsSubclassesAndMovesTheCount()
    {
        var site = new Site();
        string lamps = AddClass(site, "", "0", "灯具类"), fans = AddClass(site, "", "0", "风扇类");
        Assert.Contains("alert('产品类别添加成功')", site.Page);
        string desk = AddClass(site, "", lamps, "台灯类");
        Assert.Equal(lamps, Site.Sql($"select parentid from DB_Productclass where classid={desk}"));
        // A parent's amount counts its subclasses: adding 台灯类 under 灯具类 makes it 1.
        Assert.Equal("1", Amount(lamps));

        Assert.Contains("修改产品类别", site.Get(Site.Admin + $"addproclass.aspx?cid={desk}"));
        Assert.Contains($"<option selected=\"selected\" value=\"{lamps}\">", site.Page);
        // Saving with cid moves the class to 风扇类, and the count moves with it: 灯具类 goes back to 0,
        // 风扇类 to 1.
        AddClass(site, $"?cid={desk}", fans, "台灯类");
        Assert.Contains("alert('产品类别修改成功')", site.Page);
        Assert.Equal($"{fans}|0|1", Site.Sql($"select parentid, (select amount from DB_Productclass where classid={lamps}), (select amount from DB_Productclass where classid={fans}) from DB_Productclass where classid={desk}"));
    }

    [Fact]
    public void ProclassShowsTheTreeOrdersAndDeletesWithSubclassesAndProducts()
    {
        // Fixed ids 50 to 59 are cleared first so the test can run again. Class 54 is a system
        // class: it gets an order box but no checkbox.
        Site.Sql("delete from DB_Productclass where classid between 50 and 59; delete from DB_Product where typeid between 50 and 59;" +
            "insert into DB_Productclass (classid,parentid,classname,classnameen,amount,system) values (50,0,'电器','Appliance',2,0),(51,50,'冰箱','Fridge',1,0),(52,51,'小冰箱','Mini fridge',0,0),(53,50,'空调','Air',0,0),(54,0,'系统类','System',0,1);" +
            "delete from DB_Product where typeid=0; insert into DB_Product (productname,typeid) values ('冰箱一号',52),('空调一号',53),('未分类',0)");
        var site = new Site();
        var page = site.Get(Site.Admin + "proclass.aspx");
        Assert.Contains("name='chk' value=52", page);
        Assert.Contains("<a href='addproclass.aspx?cid=52&lan=en'>Mini fridge</a>", page);
        Assert.DoesNotContain("name='chk' value=54", page);
        Assert.Contains("name='order_54'", page);

        // The order 九 is not a number and is saved as 0.
        site.Post(Site.Admin + "proclass.aspx", null, ("chk", "51"), ("chk", "53"), ("order_51", "8"), ("order_53", "九"), ("Button2", "更新排序"));
        Assert.Contains("alert('更新成功!')", site.Page);
        Assert.Equal("8|0", Site.Sql("select group_concat(classorder,'|') from DB_Productclass where classid in (51,53)"));

        site.Get(Site.Admin + "proclass.aspx");
        // chk=0 is posted too. Deleting 51 also removes its subclass 52 and the product in 52, and
        // lowers 50's amount from 2 to 1; the unclassified product stays.
        site.Post(Site.Admin + "proclass.aspx", null, ("chk", "0"), ("chk", "51"), ("Button1", "删除所选"));
        Assert.Contains("alert('删除成功!')", site.Page);
        Assert.Equal("50,53,54", Site.Sql("select group_concat(classid) from DB_Productclass where classid between 50 and 59"));
        Assert.Equal("1", Amount("50"));
        Assert.Equal("空调一号,未分类", Site.Sql("select group_concat(productname) from DB_Product where typeid between 50 and 59 or typeid=0"));
    }
}
