<%@ Page Language="C#" AutoEventWireup="true" CodeFile="login.aspx.cs" Inherits="priretra_login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>管理员登录</h3>
        用户名 <asp:TextBox ID="adminname" runat="server"></asp:TextBox><br />
        密　码 <asp:TextBox ID="adminpwd" runat="server" TextMode="Password"></asp:TextBox><br />
        <asp:Button ID="Button1" runat="server" Text="登 录" OnClick="Button1_Click" />
    </form>
</body>
</html>
