<%@ Page Language="C#" AutoEventWireup="true" CodeFile="template.aspx.cs" Inherits="priretra_product_template" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品模板</title>
</head>
<body>
    <asp:Panel ID="cn" runat="server" style="display:none"><h3>中文产品模板</h3></asp:Panel>
    <asp:Panel ID="en" runat="server" style="display:none"><h3>English product template</h3></asp:Panel>
    <asp:Panel ID="other" runat="server" style="display:none"><h3>日本語製品テンプレート</h3></asp:Panel>
</body>
</html>
