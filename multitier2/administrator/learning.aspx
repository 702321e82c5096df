<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="learning.aspx.cs" Inherits="multitier2.administrator.learning" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>learning</title></head>
<body>
    <form id="form1" runat="server">
        <h1>learning</h1>
    </form>
</body>
</html>
