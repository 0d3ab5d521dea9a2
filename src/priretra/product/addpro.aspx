<%@ Page Language="C#" AutoEventWireup="true" CodeFile="addpro.aspx.cs" Inherits="priretra_addpro" ValidateRequest="false" %>
<%@ Register Assembly="Stubs" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品信息</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h3><asp:Label ID="Label1" runat="server" Text="添加产品信息"></asp:Label></h3>
        <asp:Panel ID="typecn" runat="server" style="display:none">所属类别 <asp:DropDownList ID="typeid" runat="server"><asp:ListItem Value="0">请选择类别</asp:ListItem></asp:DropDownList></asp:Panel>
        <asp:Panel ID="typeen" runat="server" style="display:none">Class <asp:DropDownList ID="typeiden" runat="server"><asp:ListItem Value="0">Select a class</asp:ListItem></asp:DropDownList></asp:Panel>
        <asp:Panel ID="typeother" runat="server" style="display:none">類別 <asp:DropDownList ID="typeidother" runat="server"><asp:ListItem Value="0">類別を選択</asp:ListItem></asp:DropDownList></asp:Panel>
        产品编号 <asp:TextBox ID="txtNo" runat="server"></asp:TextBox>
        产品型号 <asp:TextBox ID="txtCode" runat="server"></asp:TextBox><br />
        <asp:Panel ID="cn" runat="server" style="display:none">产品名称 <asp:TextBox ID="txtCn" runat="server"></asp:TextBox><br />
            产品介绍 <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></asp:Panel>
        <asp:Panel ID="en" runat="server" style="display:none">Name <asp:TextBox ID="txtEn" runat="server"></asp:TextBox><br />
            Content <FCKeditorV2:FCKeditor ID="FCKeditor3" runat="server" /></asp:Panel>
        <asp:Panel ID="other" runat="server" style="display:none">製品名 <asp:TextBox ID="txtOther" runat="server"></asp:TextBox><br />
            製品紹介 <FCKeditorV2:FCKeditor ID="FCKeditor4" runat="server" /></asp:Panel>
        排序 <asp:TextBox ID="txtOrder" runat="server" Text="0" Width="50"></asp:TextBox>
        价格 <asp:TextBox ID="txtPrice" runat="server" Text="0" Width="80"></asp:TextBox>
        <asp:CheckBox ID="CheckBox1" runat="server" Text="显示" Checked="True" />
        <asp:CheckBox ID="CheckBox2" runat="server" Text="新品" />
        <asp:CheckBox ID="CheckBox3" runat="server" Text="热门" /><br />
        小图 <asp:TextBox ID="smallpic" runat="server"></asp:TextBox> <input id="file1" type="file" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /><br />
        大图 <asp:TextBox ID="bigpic" runat="server"></asp:TextBox> <input id="file2" type="file" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /><br />
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
