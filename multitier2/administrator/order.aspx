<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="order.aspx.cs" Inherits="mutitier2.administrator.order" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Orders</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvorder" runat="server" OnRowCommand="gvorder_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button runat="server" Text="Edit" CommandName="ed" CommandArgument='<%# Eval("OrderID") %>' />
                        <asp:Button runat="server" Text="Delete" CommandName="del" CommandArgument='<%# Eval("OrderID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        Customer <asp:DropDownList ID="drpcustomer" runat="server" /><br />
        Date <asp:TextBox ID="txtorderdate" runat="server" /><br />
        Total price <asp:TextBox ID="txttotalprice" runat="server" /><br />
        Picture <input type="file" id="fileImage" runat="server" /> <asp:Image ID="Img" runat="server" /><br />
        <asp:Button ID="btnregister" runat="server" Text="Register" OnClick="btnregister_Click1" />
        <asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnedit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
