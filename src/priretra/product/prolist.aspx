<%@ Page Language="C#" AutoEventWireup="true" CodeFile="prolist.aspx.cs" Inherits="priretra_product_prolist" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>生成产品静态页</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>生成产品静态页</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="productid" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="productname" HeaderText="中文名称" />
                <asp:BoundField DataField="productnameen" HeaderText="英文名称" />
                <asp:BoundField DataField="productnameother" HeaderText="日文名称" />
                <asp:TemplateField HeaderText="语言">
                    <ItemTemplate>
                        <asp:DropDownList ID="DropDownList1" runat="server">
                            <asp:ListItem Value="cn">简体</asp:ListItem>
                            <asp:ListItem Value="hr">繁体</asp:ListItem>
                            <asp:ListItem Value="en">English</asp:ListItem>
                            <asp:ListItem Value="other">日本語</asp:ListItem>
                        </asp:DropDownList>
                        <asp:Label ID="typeid" runat="server" Text='<%# Eval("typeid") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="productorder" HeaderText="排序" />
                <asp:BoundField DataField="productid" HeaderText="编号" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button2" runat="server" Text="生成静态页" OnClick="Button2_Click" />
        <asp:Button ID="Button1" runat="server" Text="取消所选" OnClick="Button1_Click" />
        <asp:Button ID="Button3" runat="server" Text="全部取消" OnClick="Button3_Click" />
    </form>
</body>
</html>
