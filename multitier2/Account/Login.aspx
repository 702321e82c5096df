<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="multitier2.Account.Login" %>
<%@ Register Src="~/Account/OpenAuthProviders.ascx" TagPrefix="uc" TagName="OpenAuthProviders" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Log in</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Login ID="LoginUser" runat="server" />
        <p><asp:HyperLink ID="RegisterHyperLink" runat="server">Register</asp:HyperLink> if you don't have an account.</p>
        <h2>Use another service to log in</h2>
        <uc:OpenAuthProviders ID="OpenAuthLogin" runat="server" />
    </form>
</body>
</html>
