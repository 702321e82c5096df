<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product.aspx.cs" Inherits="multitier2.administrator.Product" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Products</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvProduct" runat="server" OnRowCommand="gvProduct_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button runat="server" Text="Edit" CommandName="ed" CommandArgument='<%# Eval("ProductID") %>' />
                        <asp:Button runat="server" Text="Delete" CommandName="del" CommandArgument='<%# Eval("ProductID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        Name <asp:TextBox ID="txtProductName" runat="server" /><br />
        Category <asp:DropDownList ID="drpCatgeory" runat="server" AppendDataBoundItems="true" /><br />
        Unit price <asp:TextBox ID="txtUnitPrice" runat="server" /><br />
        Description <asp:TextBox ID="txtDescription" runat="server" /><br />
        Picture <input type="file" id="FileImage" runat="server" /> <asp:Image ID="Img" runat="server" /><br />
        <asp:Button ID="btnRegister" runat="server" Text="Register" OnClick="btnRegister_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
