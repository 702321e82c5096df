/*
 * Manages customers. The grid lists them with edit and delete commands. The form either inserts a
 * new customer, which needs a jpg photo saved under Images/personel, or updates the customer
 * chosen for editing. The id being edited is kept in ViewState under cusid, and gvcustomer1 is
 * filled once with the same list on the first request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework;
using Dataaccess;
using entity;
using System.IO;
namespace mutitier2
{
    public partial class Customer : System.Web.UI.Page
    {
        /// <summary>
        /// The stored address is app-relative: photo.jpg with stamp S gives
        /// ~/Images/personel/photoS.jpg, while the file is written to the mapped application root
        /// plus /Images/personel/photoS.jpg.
        /// </summary>
        private string GetPhisicalFileName(string FileName, ref string RelativeAddress)
        {
            String stamp = DateManager.getpersiondate(DateTime.Now);
            FileName = System.IO.Path.GetFileNameWithoutExtension(FileName) + stamp + System.IO.Path.GetExtension(FileName);
            RelativeAddress = "~/Images/personel/" + FileName;
            FileName = Server.MapPath(Request.ApplicationPath) + @"/Images/personel/" + FileName;
            return FileName;
        }
        private void messagebox(string message)
        {
            string confirmvalue = string.Format("<script>alert ('{0}')</script>", message);
            Page.RegisterClientScriptBlock("x", confirmvalue);
        }
        private void gonaturalmode()
        {
            btnCancel.Visible = false;
            btnregister.Visible = true;
            btnupdate.Visible = false;
        }
        private void goeditmode()
        {
            btnregister.Visible = false;
            btnCancel.Visible = true;
            btnupdate.Visible = true;
        }
        private void bindgvCustomer()
        {
            CustomerDac cdc = new CustomerDac();
            gvCustomer.DataSource = cdc.SelectAllCustomer();
            gvCustomer.DataBind();
        }
        private void clearform()
        {
            txtbirthdate.Text = "";
            txtaddress.Text = "";
            txtfirstname.Text = "";
            txtlastname.Text =""; 
            txtemail.Text="";
            txtusername.Text="";
            txtpassword.Text="";
            txtmobole.Text="";
            Img.ImageUrl = "";
        }
        /// <summary>
        /// A zero-length upload fails, more than 2000000 bytes fails, and only a .jpg extension
        /// passes after lowercasing. Each failure alerts and returns false.
        /// </summary>
        private bool CanSaveFile()
        {
            if (fileImage.PostedFile.ContentLength == 0) { messagebox("Please Choos a File"); return false; }
            if (fileImage.PostedFile.ContentLength > 2000000) { messagebox("the file size must be between 10000 & 2000000"); return false; }
            if (System.IO.Path.GetExtension(fileImage.PostedFile.FileName).ToLower() != ".jpg")
            { messagebox("You can choose only  jpg file"); return false; }
            
            return true;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindgvCustomer();
                CustomerDac cdc = new CustomerDac();
                // gvcustomer1 is bound only here, so later inserts and deletes refresh only
                // gvCustomer.
                gvcustomer1.DataSource = cdc.SelectAllCustomer();
                gvcustomer1.DataBind();
            }
        }
        protected void btnRegisteruser_Click1(object sender, EventArgs e)
        {
            entity.Customer cst = new entity.Customer();
            cst.FirstName = txtfirstname.Text;
            cst.LastName = txtlastname.Text;
            // Each conversion throws on empty or malformed text, which ends the insert before the
            // file check: mobile as a 64-bit number, birth date in the server's current culture,
            // and password as a 32-bit integer.
            cst.Mobile = Convert.ToInt64(txtmobole.Text);
            cst.Address = txtaddress.Text;
            cst.BirthDate = Convert.ToDateTime(txtbirthdate.Text);
            cst.Email = txtemail.Text;
            cst.UserName = txtusername.Text;
            cst.Password = Convert.ToInt32(txtpassword.Text);
            // Only rdbactive is read; any other state, including neither button checked, stores an
            // inactive customer.
            if (rdbactive.Checked)
            {
                cst.IsActive = true;
            }
            else
            {
                cst.IsActive = false;
            }
            // A photo is required on insert; without a valid jpg the customer is not saved.
            if (CanSaveFile())
            {
                     string filename = fileImage.PostedFile.FileName;
                     string reletivefilename = "";
                      filename = GetPhisicalFileName(filename, ref reletivefilename);
                      cst.picture = reletivefilename;
                      fileImage.PostedFile.SaveAs(filename);
            }
            else return;
            CustomerDac cdc = new CustomerDac();
             cdc.InsertCustomer(cst);
             clearform();
             bindgvCustomer();
             gonaturalmode();
        }
        protected void gvCustomer_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            
            if (e.CommandName == "ed")
            {
                CustomerDac cdc = new CustomerDac();
                int key = Convert.ToInt32(e.CommandArgument);
                // The key stays in ViewState so the update handler can fill CustomerID on the next
                // postback.
                ViewState["cusid"] = key;
                entity.Customer cutm = cdc.selectbyPKcustomer(key);
                txtfirstname.Text = cutm.FirstName;
                txtlastname.Text = cutm.LastName;
                txtpassword.Text = cutm.Password.ToString();
                txtusername.Text = cutm.UserName;
                // BirthDate is shown in the current culture's format, which Convert.ToDateTime
                // reads back on update under the same culture.
                txtbirthdate.Text = cutm.BirthDate.ToString();
                txtemail.Text = cutm.Email;
                txtaddress.Text = cutm.Address;
                txtmobole.Text = cutm.Mobile.ToString();
                Img.ImageUrl = cutm.picture;
                goeditmode();
            }
            if (e.CommandName == "del")
            {
                CustomerDac cdc = new CustomerDac();
                int key = Convert.ToInt32(e.CommandArgument);
                // After the delete the list is rebound and the buttons return to insert mode; the
                // form fields are left as they were.
                cdc.DeleteCustomet(key);
                messagebox("حذف انجام شد");
                bindgvCustomer();
                gonaturalmode();
            }
        }
        protected void btnupdate_Click(object sender, EventArgs e)
        {
            CustomerDac cdc = new CustomerDac();
            entity.Customer cust  = new entity.Customer();
            // The id comes from the row picked for editing; when nothing is stored,
            // Convert.ToInt32 of null gives 0.
            cust.CustomerID = Convert.ToInt32(ViewState["cusid"]);
            cust.FirstName = txtfirstname.Text;
            cust.LastName = txtlastname.Text;
            cust.Password = Convert.ToInt32(txtpassword.Text);
            cust.UserName = txtusername.Text;
            cust.BirthDate = Convert.ToDateTime(txtbirthdate.Text);
            cust.Email = txtemail.Text;
            cust.Address = txtaddress.Text;
            cdc.UpdateCustomer(cust);
            messagebox("ویرایش انجام شد");
            bindgvCustomer();
            clearform();
            gonaturalmode();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            gonaturalmode();
            clearform();
        }
    }
}
