<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OpenAuthProviders.ascx.cs" Inherits="multitier2.Account.OpenAuthProviders" %>
<asp:ObjectDataSource ID="providersSource" runat="server" TypeName="multitier2.Account.OpenAuthProviders" SelectMethod="GetProviderNames" />
<asp:ListView ID="providerDetails" runat="server" DataSourceID="providersSource" EnableViewState="false">
    <LayoutTemplate><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></LayoutTemplate>
    <ItemTemplate>
        <button type="submit" name="provider" value="<%# Eval("ProviderName") %>"><%# Eval("ProviderDisplayName") %></button>
    </ItemTemplate>
    <EmptyDataTemplate>There are no external authentication services configured.</EmptyDataTemplate>
</asp:ListView>
