<%@ Page Language="C#" AutoEventWireup="true" CodeFile="proxg.aspx.cs" Inherits="priretra_product_proxg" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品相关图片</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h3>产品相关图片</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="xgid" AllowPaging="True" PageSize="20"
            OnRowDeleting="GridView1_RowDeleting" OnPageIndexChanging="GridView1_PageIndexChanging" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="xgname" HeaderText="名称" />
                <asp:ImageField DataImageUrlField="smallpic" DataImageUrlFormatString="../../{0}" HeaderText="图片" ControlStyle-Height="60" />
                <asp:HyperLinkField DataNavigateUrlFields="xgid" DataNavigateUrlFormatString="proxg.aspx?xgid={0}" Text="修改" HeaderText="修改" />
                <asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" /><br />
        名称 <asp:TextBox ID="xgname" runat="server"></asp:TextBox><br />
        图片 <asp:TextBox ID="smallpic" runat="server"></asp:TextBox> <input id="file1" type="file" runat="server" />
        <asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click" /><br />
        产品编号 <asp:TextBox ID="pid" runat="server"></asp:TextBox><br />
        <asp:Button ID="Button2" runat="server" Text="添 加" OnClick="Button2_Click" />
    </form>
</body>
</html>
