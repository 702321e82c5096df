<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manage.aspx.cs" Inherits="multitier2.Account.Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manage account</title></head>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="successMessage" runat="server" Visible="false"><p><%: SuccessMessage %></p></asp:PlaceHolder>
        <p>You're logged in as <strong><%: User.Identity.Name %></strong>.</p>
        <asp:PlaceHolder ID="setPassword" runat="server" Visible="false">
            <p>You do not have a local password for this site. Add one to log in without an external login.</p>
            Password <asp:TextBox ID="password" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator runat="server" ControlToValidate="password" ErrorMessage="The password field is required." /><br />
            Confirm password <asp:TextBox ID="confirmPassword" runat="server" TextMode="Password" />
            <asp:CompareValidator runat="server" ControlToValidate="confirmPassword" ControlToCompare="password"
                ErrorMessage="The password and confirmation password do not match." /><br />
            <asp:Button runat="server" Text="Set Password" OnClick="setPassword_Click" />
        </asp:PlaceHolder>
        <asp:PlaceHolder ID="changePassword" runat="server" Visible="false">
            <asp:ChangePassword ID="ChangePassword1" runat="server" SuccessPageUrl="~/Account/Manage?m=ChangePwdSuccess">
                <SuccessTemplate><asp:HyperLink runat="server" NavigateUrl="~/Account/Manage?m=ChangePwdSuccess">Continue</asp:HyperLink></SuccessTemplate>
            </asp:ChangePassword>
        </asp:PlaceHolder>
        <h2>External logins</h2>
        <asp:ObjectDataSource ID="loginsSource" runat="server" TypeName="multitier2.Account.Manage"
            SelectMethod="GetExternalLogins" DeleteMethod="RemoveExternalLogin" />
        <asp:ListView ID="externalLoginsList" runat="server" DataSourceID="loginsSource" DataKeyNames="ProviderName,ProviderUserId">
            <LayoutTemplate><table><tr id="itemPlaceholder" runat="server" /></table></LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("ProviderDisplayName") %></td>
                    <td><%# Eval("ProviderUserName") %></td>
                    <td><%# ConvertToDisplayDateTime((DateTime?)Eval("LastUsedUtc")) %></td>
                    <td><asp:Button runat="server" Text="Remove" CommandName="Delete" Visible="<%# CanRemoveExternalLogins %>" /></td>
                </tr>
            </ItemTemplate>
            <EmptyDataTemplate>There are no external logins.</EmptyDataTemplate>
        </asp:ListView>
    </form>
</body>
</html>
