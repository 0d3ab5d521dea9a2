<%@ Page Language="C#" AutoEventWireup="true" CodeFile="addproclass.aspx.cs" Inherits="addproclass" ValidateRequest="false" %>
<%@ Register Assembly="Stubs" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品类别</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h3><asp:Label ID="Label1" runat="server" Text="添加产品类别"></asp:Label></h3>
        <asp:Panel ID="typecn" runat="server" style="display:none">上级类别 <asp:DropDownList ID="typeid" runat="server"><asp:ListItem Value="0">顶级类别</asp:ListItem></asp:DropDownList></asp:Panel>
        <asp:Panel ID="typeen" runat="server" style="display:none">Parent <asp:DropDownList ID="typeiden" runat="server"><asp:ListItem Value="0">Top level</asp:ListItem></asp:DropDownList></asp:Panel>
        <asp:Panel ID="typeother" runat="server" style="display:none">上位類別 <asp:DropDownList ID="typeidother" runat="server"><asp:ListItem Value="0">トップ</asp:ListItem></asp:DropDownList></asp:Panel>
        <asp:Panel ID="cn" runat="server" style="display:none">类别名称 <asp:TextBox ID="txtCn" runat="server"></asp:TextBox><br />
            类别介绍 <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></asp:Panel>
        <asp:Panel ID="en" runat="server" style="display:none">Name <asp:TextBox ID="txtEn" runat="server"></asp:TextBox><br />
            Content <FCKeditorV2:FCKeditor ID="FCKeditor3" runat="server" /></asp:Panel>
        <asp:Panel ID="other" runat="server" style="display:none">類別名 <asp:TextBox ID="txtOther" runat="server"></asp:TextBox><br />
            類別紹介 <FCKeditorV2:FCKeditor ID="FCKeditor4" runat="server" /></asp:Panel>
        排序 <asp:TextBox ID="classOrder" runat="server" Text="0" Width="50"></asp:TextBox>
        <asp:CheckBox ID="CheckBox1" runat="server" Text="显示" Checked="True" /><br />
        类别图片 <asp:TextBox ID="classpic" runat="server"></asp:TextBox> <input id="file1" type="file" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /><br />
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
