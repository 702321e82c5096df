namespace mutitier2.administrator
{
    public partial class category2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView gvcategory;
        protected global::System.Web.UI.WebControls.TextBox txtcategoryneme;
        protected global::System.Web.UI.WebControls.TextBox txtdescrption;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileimage;
        protected global::System.Web.UI.WebControls.Image Img;
        protected global::System.Web.UI.WebControls.Button btnregistery;
        protected global::System.Web.UI.WebControls.Button btnupdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
