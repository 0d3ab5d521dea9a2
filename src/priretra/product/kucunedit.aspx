<%@ Page Language="C#" AutoEventWireup="true" CodeFile="kucunedit.aspx.cs" Inherits="priretra_product_kucunedit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改库存</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>修改库存 <a href="kucun.aspx">库存列表</a></h3>
        型号 <input type="text" name="parts" value="<%: parts %>" /><br />
        品牌 <input type="text" name="brand" value="<%: brand %>" /><br />
        批号 <input type="text" name="dc" value="<%: dc %>" /><br />
        数量 <input type="text" name="qty" value="<%: qty %>" /><br />
        封装 <input type="text" name="packaging" value="<%: packaging %>" /><br />
        说明 <input type="text" name="content" value="<%: content %>" /><br />
        排序 <input type="text" name="kuorder" value="<%: kuorder %>" /><br />
        <asp:Button ID="Button1" runat="server" Text="保 存" OnClick="Button1_Click" />
    </form>
</body>
</html>
