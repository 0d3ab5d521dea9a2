<%@ Page Language="C#" AutoEventWireup="true" CodeFile="kurequiredit.aspx.cs" Inherits="priretra_product_kurequiredit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>处理询价</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>处理询价 <a href="kurequire.aspx">库存询价</a></h3>
        型号: <%: parts %><br />
        品牌: <%: brand %><br />
        批号: <%: dc %><br />
        数量: <%: num %><br />
        封装: <%: packaging %><br />
        说明: <%: content %><br />
        公司: <%: company %><br />
        联系人: <%: linkman %><br />
        电话: <%: tel %><br />
        邮箱: <%: email %><br />
        留言: <%: message %><br />
        询价时间: <%: updatetime %><br />
        状态 <input type="text" name="state" value="<%: state %>" /><br />
        备注 <textarea name="remark" rows="4" cols="60"><%: remark %></textarea><br />
        处理时间 <input type="text" name="redatetime" value="<%: redatetime %>" /><br />
        <asp:Button ID="Button1" runat="server" Text="保 存" OnClick="Button1_Click" />
    </form>
</body>
</html>
