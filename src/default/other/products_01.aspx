<%@ Page Language="C#" %>
<% System.Data.DataRow dr = access.GreatDs("select productnameother, productcontentother from DB_Product where productid=" + Convert.ToInt32(Request.QueryString["pid"])).Tables[0].Rows[0]; %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%: dr[0] %></title></head>
<body>
    <h1><%: dr[0] %></h1>
    <div><%= dr[1] %></div>
</body>
</html>
