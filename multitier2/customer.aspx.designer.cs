namespace mutitier2
{
    public partial class Customer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView gvCustomer;
        protected global::System.Web.UI.WebControls.TextBox txtfirstname;
        protected global::System.Web.UI.WebControls.TextBox txtlastname;
        protected global::System.Web.UI.WebControls.TextBox txtemail;
        protected global::System.Web.UI.WebControls.TextBox txtmobole;
        protected global::System.Web.UI.WebControls.TextBox txtaddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbactive;
        protected global::System.Web.UI.WebControls.RadioButton rdbdeactive;
        protected global::System.Web.UI.WebControls.TextBox txtbirthdate;
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        protected global::System.Web.UI.WebControls.TextBox txtpassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileImage;
        protected global::System.Web.UI.WebControls.Image Img;
        protected global::System.Web.UI.WebControls.Button btnregister;
        protected global::System.Web.UI.WebControls.Button btnupdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.GridView gvcustomer1;
    }
}
