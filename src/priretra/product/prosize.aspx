<%@ Page Language="C#" AutoEventWireup="true" CodeFile="prosize.aspx.cs" Inherits="priretra_product_prosize" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>图片尺寸</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>产品图片尺寸</h3>
        首页图片 宽 <asp:TextBox ID="indexw" runat="server" Width="50"></asp:TextBox> 高 <asp:TextBox ID="indexh" runat="server" Width="50"></asp:TextBox><br />
        产品图片 宽 <asp:TextBox ID="prow" runat="server" Width="50"></asp:TextBox> 高 <asp:TextBox ID="proh" runat="server" Width="50"></asp:TextBox><br />
        产品小图 宽 <asp:TextBox ID="prosw" runat="server" Width="50"></asp:TextBox> 高 <asp:TextBox ID="prosh" runat="server" Width="50"></asp:TextBox><br />
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
