<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="category2.aspx.cs" Inherits="mutitier2.administrator.category2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Categories</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvcategory" runat="server" OnRowCommand="gvcategory_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button runat="server" Text="Edit" CommandName="ed" CommandArgument='<%# Eval("CategoryID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        Name <asp:TextBox ID="txtcategoryneme" runat="server" /><br />
        Description <asp:TextBox ID="txtdescrption" runat="server" /><br />
        Picture <input type="file" id="fileimage" runat="server" /> <asp:Image ID="Img" runat="server" /><br />
        <asp:Button ID="btnregistery" runat="server" Text="Register" OnClick="btnregistery_Click" />
        <asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnupdate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
