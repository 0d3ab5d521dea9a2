<%@ Page Language="C#" AutoEventWireup="true" CodeFile="products.aspx.cs" Inherits="products" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品列表</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>产品列表 <a href="addpro.aspx">添加产品</a></h3>
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="0">所有类别</asp:ListItem>
        </asp:DropDownList>
        关键字 <asp:TextBox ID="keyname" runat="server"></asp:TextBox>
        <asp:Button ID="Button3" runat="server" Text="搜 索" OnClick="Button3_Click" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="productid" AllowPaging="True" PageSize="20"
            OnRowDeleting="GridView1_RowDeleting" OnPageIndexChanging="GridView1_PageIndexChanging" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="productname" HeaderText="中文名称" />
                <asp:BoundField DataField="productnameen" HeaderText="英文名称" />
                <asp:BoundField DataField="productnameother" HeaderText="日文名称" />
                <asp:TemplateField HeaderText="排序">
                    <ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("productorder") %>' Width="40"></asp:TextBox></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="productid" HeaderText="编号" />
                <asp:HyperLinkField DataNavigateUrlFields="productid" DataNavigateUrlFormatString="addpro.aspx?pid={0}" Text="修改" HeaderText="修改" />
                <asp:HyperLinkField DataNavigateUrlFields="productid" DataNavigateUrlFormatString="proxg.aspx?pid={0}" Text="相关图片" HeaderText="相关图片" />
                <asp:HyperLinkField DataNavigateUrlFields="productid" DataNavigateUrlFormatString="propj.aspx?pid={0}" Text="评论" HeaderText="评论" />
                <asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button2" runat="server" Text="更新排序" OnClick="Button2_Click" />
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
    </form>
</body>
</html>
