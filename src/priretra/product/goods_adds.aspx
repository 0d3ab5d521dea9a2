<%@ Page Language="C#" AutoEventWireup="true" CodeFile="goods_adds.aspx.cs" Inherits="priretra_product_goods_adds" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>导入库存</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h3>从 Excel 导入库存 <a href="kucun.aspx">库存列表</a></h3>
        Excel 文件 (.xls, 表 Sheet1) <input id="file1" type="file" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="导 入" OnClick="Button1_Click" /><br />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="下载模板 Book.csv" OnClick="LinkButton1_Click" />
    </form>
</body>
</html>
