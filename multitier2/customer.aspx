<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="customer.aspx.cs" Inherits="mutitier2.Customer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Customers</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvCustomer" runat="server" OnRowCommand="gvCustomer_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button runat="server" Text="Edit" CommandName="ed" CommandArgument='<%# Eval("CustomerID") %>' />
                        <asp:Button runat="server" Text="Delete" CommandName="del" CommandArgument='<%# Eval("CustomerID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        First name <asp:TextBox ID="txtfirstname" runat="server" /><br />
        Last name <asp:TextBox ID="txtlastname" runat="server" /><br />
        Email <asp:TextBox ID="txtemail" runat="server" /><br />
        Mobile <asp:TextBox ID="txtmobole" runat="server" /><br />
        Address <asp:TextBox ID="txtaddress" runat="server" /><br />
        <asp:RadioButton ID="rdbactive" runat="server" GroupName="active" Text="Active" Checked="true" />
        <asp:RadioButton ID="rdbdeactive" runat="server" GroupName="active" Text="Inactive" /><br />
        Birth date <asp:TextBox ID="txtbirthdate" runat="server" /><br />
        User name <asp:TextBox ID="txtusername" runat="server" /><br />
        Password <asp:TextBox ID="txtpassword" runat="server" /><br />
        Picture <input type="file" id="fileImage" runat="server" /> <asp:Image ID="Img" runat="server" /><br />
        <asp:Button ID="btnregister" runat="server" Text="Register" OnClick="btnRegisteruser_Click1" />
        <asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnupdate_Click" Visible="false" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" Visible="false" />
        <asp:GridView ID="gvcustomer1" runat="server" />
    </form>
</body>
</html>
