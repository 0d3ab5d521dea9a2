using Xunit;

public class TemplateTests
{
    [Fact]
    public void FirstOpenLanguagePanelIsShown()
    {
        var page = new Site().Get(Site.Admin + "template.aspx");
        // Matches exact markup; only cn has an empty style, so it shows.
        Assert.Contains("<div id=\"cn\" style=\"\">", page);
        Assert.Contains("<div id=\"en\" style=\"display:none\">", page);
        Assert.Contains("<div id=\"other\" style=\"display:none\">", page);
    }
}
