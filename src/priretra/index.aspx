<%@ Page Language="C#" AutoEventWireup="true" CodeFile="index.aspx.cs" Inherits="priretra_index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站管理</title>
</head>
<body>
    <h3>产品管理</h3>
    <ul>
        <li><a href="product/products.aspx">产品列表</a></li>
        <li><a href="product/addpro.aspx">添加产品</a></li>
        <li><a href="product/proclass.aspx">产品类别</a></li>
        <li><a href="product/addproclass.aspx">添加类别</a></li>
        <li><a href="product/prolist.aspx">生成产品静态页</a></li>
        <li><a href="product/propj.aspx">产品评论</a></li>
        <li><a href="product/prosize.aspx">图片尺寸</a></li>
        <li><a href="product/template.aspx">产品模板</a></li>
        <li><a href="product/kucun.aspx">库存列表</a></li>
        <li><a href="product/goods_adds.aspx">导入库存</a></li>
        <li><a href="product/kurequire.aspx">库存询价</a></li>
    </ul>
</body>
</html>
