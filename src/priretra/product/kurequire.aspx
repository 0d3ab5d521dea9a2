<%@ Page Language="C#" AutoEventWireup="true" CodeFile="kurequire.aspx.cs" Inherits="priretra_product_kurequire" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>库存询价</title>
    <script type="text/javascript" src="../js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>库存询价</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="kusearchid" AllowPaging="True" PageSize="20"
            PagerSettings-Visible="False" OnRowDataBound="GridView1_RowDataBound" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="parts" HeaderText="型号" />
                <asp:BoundField DataField="brand" HeaderText="品牌" />
                <asp:BoundField DataField="num" HeaderText="数量" />
                <asp:BoundField DataField="company" HeaderText="公司" />
                <asp:BoundField DataField="linkman" HeaderText="联系人" />
                <asp:BoundField DataField="updatetime" SortExpression="updatetime" HeaderText="询价时间" />
                <asp:BoundField DataField="state" HeaderText="状态" />
                <asp:TemplateField HeaderText="处理">
                    <ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl='<%# "kurequiredit.aspx?kusearchid=" + Eval("kusearchid") %>' Text="处理"></asp:HyperLink></ItemTemplate>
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
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
    </form>
</body>
</html>
