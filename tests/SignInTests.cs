using Xunit;

public class SignInTests
{
    [Fact]
    public void GoodCredentialsReachTheStartPage()
    {
        var site = new Site();
        // Signing in lands on the start frame that links the stock requests page.
        Assert.Contains("product/kurequire.aspx", site.Page);
        Assert.Contains("product/goods_adds.aspx", site.Get("priretra/index.aspx"));
    }

    [Fact]
    public void WrongPasswordStaysOnTheSignInPage()
    {
        var site = new Site(signIn: false);
        site.Submit("priretra/login.aspx", ("adminname", "admin"), ("adminpwd", "nimda"), ("Button1", "登 录"));
        Assert.Contains("alert('用户名或密码错误!')", site.Page);
        Assert.Contains("name=\"adminpwd\"", site.Page);
        // A failed sign-in leaves the session signed out.
        Assert.DoesNotContain("kurequire.aspx", site.Get("priretra/index.aspx"));
    }

    [Fact]
    public void EmptyEntryIsAskedFor()
    {
        var site = new Site(signIn: false);
        site.Submit("priretra/login.aspx", ("adminname", ""), ("adminpwd", ""), ("Button1", "登 录"));
        Assert.Contains("alert('请输入用户名和密码!')", site.Page);
    }

    [Fact]
    public void SignedOutVisitorIsSentToSignIn()
    {
        var page = new Site(signIn: false).Get(Site.Admin + "products.aspx");
        // A signed-out visitor gets only a script that sends the top frame to sign in.
        Assert.StartsWith("<script language=javascript>window.top.location.href='../login.aspx';</script>", page);
    }
}
