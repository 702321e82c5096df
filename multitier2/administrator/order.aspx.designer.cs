namespace mutitier2.administrator
{
    public partial class order
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView gvorder;
        protected global::System.Web.UI.WebControls.DropDownList drpcustomer;
        protected global::System.Web.UI.WebControls.TextBox txtorderdate;
        protected global::System.Web.UI.WebControls.TextBox txttotalprice;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileImage;
        protected global::System.Web.UI.WebControls.Image Img;
        protected global::System.Web.UI.WebControls.Button btnregister;
        protected global::System.Web.UI.WebControls.Button btnupdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
