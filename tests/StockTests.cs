using System.IO;
using Xunit;

public class StockTests
{
    [Fact]
    public void GoodsAddsImportsTheWorkbookAndDeletesTheUpload()
    {
        Site.Sql("delete from DB_Ku");
        var site = new Site();
        // The upload is saved in the site root and must be deleted after the import, so the file
        // count must not change.
        var uploads = Directory.GetFiles(Site.Root).Length;
        site.Submit(Site.Admin + "goods_adds.aspx", new[] { ("file1", Path.Combine(Directory.GetCurrentDirectory(), "stock.xls")) }, ("Button1", "导 入"));
        Assert.Contains("alert('导入成功！')", site.Page);
        Assert.DoesNotContain("导入失败", site.Page);
        // The quote in AD'620 must be kept.
        Assert.Equal("1|LM317T|TI|2024+|500|三端稳压器|TO-220\n2|AD'620|ADI|23+|12|仪表放大器|SOIC-8", Site.Sql("select kuid,parts,brand,dc,qty,content,packaging from DB_Ku order by kuid"));
        Assert.Equal(uploads, Directory.GetFiles(Site.Root).Length);
    }

    [Fact]
    public void GoodsAddsRefusesWhatIsNotAWorkbook()
    {
        var site = new Site();
        var files = Directory.GetFiles(Site.Root).Length;
        // A CSV file is refused with both alerts and leaves no file behind.
        site.Submit(Site.Admin + "goods_adds.aspx", new[] { ("file1", Path.Combine(Site.Root, "priretra", "product", "Book.csv")) }, ("Button1", "导 入"));
        Assert.Contains("alert('只能上传图片或Excel文件!')", site.Page);
        Assert.Contains("alert('导入失败！')", site.Page);
        Assert.Equal(files, Directory.GetFiles(Site.Root).Length);
        // No file gives both alerts as well.
        site.Submit(Site.Admin + "goods_adds.aspx", ("Button1", "导 入"));
        Assert.Contains("alert('请选择要上传的文件!')", site.Page);
        Assert.Contains("alert('导入失败！')", site.Page);
    }

    [Fact]
    public void GoodsAddsDownloadsTheTemplate()
    {
        var site = new Site();
        // The LinkButton1 postback answers with the template text instead of a page.
        site.Submit(Site.Admin + "goods_adds.aspx", ("__EVENTTARGET", "LinkButton1"));
        Assert.Equal("parts,brand,dc,qty,content,packaging\r\n", site.Page);
    }

    [Fact]
    public void KucunPagesOrdersEditsAndDeletes()
    {
        // 21 rows P101 to P121, each with qty and kuorder i; a grid page holds 20.
        Site.Sql("delete from DB_Ku; with recursive n(i) as (select 1 union all select i+1 from n where i<21) insert into DB_Ku (parts,brand,qty,kuorder) select 'P'||(100+i),'B',i,i from n");
        var site = new Site();
        var page = site.Get(Site.Admin + "kucun.aspx");
        Assert.Contains("<td>P120</td>", page);
        Assert.DoesNotContain("<td>P121</td>", page);
        Assert.Contains("总计 21个记录", page);
        site.Post(Site.Admin + "kucun.aspx", null, ("__EVENTTARGET", "btnNext"));
        Assert.Contains("<td>P121</td>", site.Page);
        Assert.Contains("当前第 2页", site.Page);
        // Choosing page 1 in the list goes back to the first page.
        site.Post(Site.Admin + "kucun.aspx", null, ("__EVENTTARGET", "ddlCurrentPage"), ("ddlCurrentPage", "1"));
        Assert.Contains("<td>P101</td>", site.Page);

        // 三 is not a number and saves as 0; P106 gets 30.
        site.Post(Site.Admin + "kucun.aspx", null, (site.Input("P105", "CheckBox1"), "on"), (site.Input("P105", "TextBox1"), "三"),
            (site.Input("P106", "CheckBox1"), "on"), (site.Input("P106", "TextBox1"), "30"), ("Button1", "更新排序"));
        Assert.Contains("alert('排序更新成功!')", site.Page);
        Assert.Equal("0|30", Site.Sql("select group_concat(kuorder,'|') from (select kuorder from DB_Ku where parts in ('P105','P106') order by parts)"));
        Assert.Contains("Sort$kuorder", site.Get(Site.Admin + "kucun.aspx"));
        // Sorting by kuorder puts P105 (0) before P101 (1) and P106 (30), the highest of 21, on
        // page 2.
        site.Post(Site.Admin + "kucun.aspx", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Sort$kuorder"));
        Assert.True(site.Page.IndexOf("<td>P105</td>") < site.Page.IndexOf("<td>P101</td>"));
        Assert.DoesNotContain("<td>P106</td>", site.Page);

        string id = Site.Sql("select kuid from DB_Ku where parts='P107'");
        Assert.Contains("value=\"P107\"", site.Get(Site.Admin + $"kucunedit.aspx?kuid={id}"));
        // kuorder x saves as 0; qty is not posted and keeps 7.
        site.Post(Site.Admin + $"kucunedit.aspx?kuid={id}", null, ("parts", "P107A"), ("brand", "O'Neil"), ("kuorder", "x"), ("Button1", "保 存"));
        Assert.Contains("alert('修改成功!')", site.Page);
        Assert.Equal("P107A|O'Neil|7|0", Site.Sql($"select parts,brand,qty,kuorder from DB_Ku where kuid={id}"));

        site.Get(Site.Admin + "kucun.aspx");
        site.Post(Site.Admin + "kucun.aspx", null, (site.Input("P107A", "CheckBox1"), "on"), ("Button2", "删除所选"));
        Assert.Contains("alert('删除成功!')", site.Page);
        // 21 rows less the one deleted.
        Assert.Equal("20", Site.Sql("select count(*) from DB_Ku"));
    }

    [Fact]
    public void KurequireListsNewestFirstThenHandlesAndDeletes()
    {
        // BC547 has the later updatetime.
        Site.Sql("delete from DB_Kusearch; insert into DB_Kusearch (kusearchid,parts,num,company,linkman,email,updatetime) values " +
            "(1,'BAV99',3000,'甲公司','张三','z@example.com','2026-12-01 09:00:00'),(2,'BC547',100,'乙公司','李四','l@example.com','2026-12-05 09:00:00')");
        var site = new Site();
        var page = site.Get(Site.Admin + "kurequire.aspx");
        Assert.True(page.IndexOf("BC547") < page.IndexOf("BAV99"));
        Assert.Contains("Sort$updatetime", page);
        // The first sort on updatetime still shows the newer BC547 first.
        site.Post(Site.Admin + "kurequire.aspx", null, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Sort$updatetime"));
        Assert.True(site.Page.IndexOf("BC547") < site.Page.IndexOf("BAV99"));
        // Checked on the page from the first read.
        Assert.Contains("href=\"kurequiredit.aspx?kusearchid=1\"", page);

        page = site.Get(Site.Admin + "kurequiredit.aspx?kusearchid=1");
        Assert.Contains("甲公司", page);
        Assert.Contains("z@example.com", page);
        site.Post(Site.Admin + "kurequiredit.aspx?kusearchid=1", null, ("state", "已报价"), ("remark", "报价 0.02 元"), ("redatetime", "2026-12-06"), ("Button1", "保 存"));
        Assert.Contains("alert('设置成功!')", site.Page);
        Assert.Equal("已报价|报价 0.02 元|2026-12-06", Site.Sql("select state,remark,redatetime from DB_Kusearch where kusearchid=1"));

        site.Get(Site.Admin + "kurequire.aspx");
        // Only BAV99 (id 1) may remain.
        site.Post(Site.Admin + "kurequire.aspx", null, (site.Input("BC547", "CheckBox1"), "on"), ("Button1", "删除所选"));
        Assert.Contains("alert('删除成功!')", site.Page);
        Assert.Equal("1", Site.Sql("select group_concat(kusearchid) from DB_Kusearch"));
    }
}
