<%@ Page Language="C#" AutoEventWireup="true" CodeFile="kucun.aspx.cs" Inherits="priretra_product_kucun" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>库存列表</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>库存列表 <a href="goods_adds.aspx">导入库存</a></h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="kuid" AllowPaging="True" PageSize="20"
            PagerSettings-Visible="False" OnRowDataBound="GridView1_RowDataBound" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="parts" HeaderText="型号" />
                <asp:BoundField DataField="brand" HeaderText="品牌" />
                <asp:BoundField DataField="dc" HeaderText="批号" />
                <asp:BoundField DataField="qty" HeaderText="数量" />
                <asp:BoundField DataField="packaging" HeaderText="封装" />
                <asp:TemplateField SortExpression="kuorder" HeaderText="排序">
                    <ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("kuorder") %>' Width="40"></asp:TextBox></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="修改">
                    <ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl='<%# "kucunedit.aspx?kuid=" + Eval("kuid") %>' Text="修改"></asp:HyperLink></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnFirst" runat="server" Text="首页" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnPrev" runat="server" Text="上一页" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnNext" runat="server" Text="下一页" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnLast" runat="server" Text="尾页" OnClick="PagerButtonClick" />
        转到 <asp:DropDownList ID="ddlCurrentPage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"></asp:DropDownList>
        <asp:Label ID="LblCurrentIndex" runat="server"></asp:Label>
        <asp:Label ID="LblPageCount" runat="server"></asp:Label>
        <asp:Label ID="LblRecordCount" runat="server"></asp:Label><br />
        <asp:Button ID="Button1" runat="server" Text="更新排序" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" />
    </form>
</body>
</html>
