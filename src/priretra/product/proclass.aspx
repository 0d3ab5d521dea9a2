<%@ Page Language="C#" AutoEventWireup="true" CodeFile="proclass.aspx.cs" Inherits="proclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品类别</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>产品类别 <a href="addproclass.aspx">添加类别</a></h3>
        <asp:Label ID="Label1" runat="server"></asp:Label>
        <asp:Button ID="Button2" runat="server" Text="更新排序" OnClick="Button2_Click" />
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
    </form>
</body>
</html>
