<%@ Page Language="C#" AutoEventWireup="true" CodeFile="propj.aspx.cs" Inherits="priretra_product_propj" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品评论</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>产品评论</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="pjid" AllowPaging="True" PageSize="20"
            OnRowDeleting="GridView1_RowDeleting" OnPageIndexChanging="GridView1_PageIndexChanging" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="memberlogin" HeaderText="评论人" />
                <asp:BoundField DataField="content" HeaderText="内容" />
                <asp:BoundField DataField="productid" HeaderText="产品" />
                <asp:BoundField DataField="updatetime" HeaderText="时间" />
                <asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
    </form>
</body>
</html>
