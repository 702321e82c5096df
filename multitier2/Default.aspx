<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Shop administration</title></head>
<body>
    <h1>Shop administration</h1>
    <ul>
        <li><a href="administrator/product.aspx">Products</a></li>
        <li><a href="administrator/category2.aspx">Categories</a></li>
        <li><a href="administrator/order.aspx">Orders</a></li>
        <li><a href="customer.aspx">Customers</a></li>
        <li><a href="administrator/learning.aspx">Learning</a></li>
        <li><a href="Account/Login.aspx">Log in</a></li>
        <li><a href="Account/Register">Register</a></li>
        <li><a href="Account/Manage">Manage account</a></li>
    </ul>
</body>
</html>
