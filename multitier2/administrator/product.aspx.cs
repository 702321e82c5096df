/*
 * Manages products. The grid lists them, the category drop-down supplies CategoryID, and the form
 * inserts or updates a product whose image is saved under Images. Only the bare stamped file name
 * is stored: the Images folder is added back when the image is shown and stripped again on update.
 * ViewState id holds the product being edited.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dataaccess;
using entity;
using Framework;
using System.IO;

namespace multitier2.administrator
{
    public partial class Product : System.Web.UI.Page
    {
        /// <summary>
        /// Shows the text as a browser alert through a script block registered under the key x;
        /// another registration under x in the same request is ignored.
        /// </summary>
        private void messagebox(string message)
        {
            string confirmvalue = string.Format("<script>alert ('{0}')</script>", message);
            Page.RegisterClientScriptBlock("x", confirmvalue);
        }
        private void gonaturalmode()
        {
            btnCancel.Visible = false;
            btnRegister.Visible = true;
            btnUpdate.Visible = false;
        }
        private void goeditmode()
        {
            btnRegister.Visible = false;
            btnCancel.Visible = true;
            btnUpdate.Visible = true;
        }
        public void bindgvproduct()
        {
            ProductDac dac = new ProductDac();
            gvProduct.DataSource = dac.SelectAll();
            gvProduct.DataBind();
        }
        public void binddrpcategory()
        {
            CategoryDac dac = new CategoryDac();
            drpCatgeory.DataSource = dac.SelectallCategory();
            drpCatgeory.DataTextField = "categoryname";
            drpCatgeory.DataValueField = "categoryid";
            // The placeholder is inserted at index 0, which is the index clearForm selects later.
            drpCatgeory.Items.Insert(0, "...Please Choose a Category");
            drpCatgeory.DataBind();
        }
        private void clearForm()
        {
            Img.ImageUrl = "";
            txtProductName.Text = "";
            txtDescription.Text = "";
            txtUnitPrice.Text = "";
            drpCatgeory.SelectedIndex = 0;
        }
        /// <summary>
        /// Applies three checks in order and alerts the first failure. An empty upload fails, and
        /// so does a size over 2000000 bytes (1500000 passes, 2000001 fails). Any extension other
        /// than .jpg after lowercasing also fails, so .JPG passes but .jpeg and .png fail.
        /// </summary>
        private bool CanSaveFile()
        {
            if (FileImage.PostedFile.ContentLength == 0) { messagebox("Please Choos a File"); return false; }
            if (FileImage.PostedFile.ContentLength > 2000000) { messagebox("the file size must be between 10000 & 2000000"); return false; }
            if (System.IO.Path.GetExtension(FileImage.PostedFile.FileName).ToLower() != ".jpg")
            { messagebox("You can choose only  jpg file"); return false; };

            return true;
        }
        /// <summary>
        /// For shoe.jpg and stamp S the ref argument becomes just shoeS.jpg, and the file is
        /// written to the mapped application root plus /Images/shoeS.jpg.
        /// </summary>
        private string GetPhisicalFileName(string FileName, ref string RelativeAddress)
        {
            String stamp = DateManager.getpersiondate(DateTime.Now);
            FileName = System.IO.Path.GetFileNameWithoutExtension(FileName) + stamp + System.IO.Path.GetExtension(FileName);
            RelativeAddress = FileName;
            FileName = Server.MapPath(Request.ApplicationPath) + @"/Images/" + FileName;
            return FileName;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                binddrpcategory();
                bindgvproduct();
                gonaturalmode();
            }
        }
        protected void btnRegister_Click(object sender, EventArgs e)
        {
            entity.Product prod = new entity.Product();
            prod.ProductName = txtProductName.Text;
            prod.Description = txtDescription.Text;
            // The price is parsed before the image check, so non-numeric text throws a
            // FormatException even when a valid file was chosen.
            prod.UnitPrice = Convert.ToInt32(txtUnitPrice.Text);

            // A new product must have an image; a failed check returns before anything is stored.
            if (CanSaveFile())
            {
                string filename = FileImage.PostedFile.FileName;
                string reletivefilename = "";
                filename = GetPhisicalFileName(filename, ref reletivefilename);
                prod.Picture = reletivefilename;
                FileImage.PostedFile.SaveAs(filename);
            }
            else return;
            // If the placeholder is still selected, its value is its own text, and Convert.ToInt32
            // throws.
            prod.CategoryID = Convert.ToInt32(drpCatgeory.SelectedValue);
            ProductDac dac = new ProductDac();
            dac.InsProduct(prod);
            clearForm();
            bindgvproduct();
            gonaturalmode();
            messagebox("اطلاعات ثبت شد");

        }
        protected void gvProduct_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            if (e.CommandName == "ed")
            {
                int key = Convert.ToInt32(e.CommandArgument);
                ProductDac dac = new ProductDac();
                entity.Product prod = dac.SelectByPk(key);
                txtDescription.Text = prod.Description;
                txtProductName.Text = prod.ProductName;
                txtUnitPrice.Text = prod.UnitPrice.ToString();
                drpCatgeory.SelectedValue = prod.CategoryID.ToString();
                // A click on a grid row normally posts no file, so the stored name gets the
                // ~/Images/ prefix, and shoeS.jpg is shown as ~/Images/shoeS.jpg.
                if (FileImage.PostedFile.FileName == "")
                {
                    Img.ImageUrl = "~/Images/" + prod.Picture;
                }
                else
                {
                    Img.ImageUrl = prod.Picture;
                }
                ViewState["id"] = key;
                goeditmode();
            }
            if (e.CommandName == "del")
            {
                int key = Convert.ToInt32(e.CommandArgument);
                ProductDac dac = new ProductDac();
                dac.DelProduct(key);
                bindgvproduct();
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            gonaturalmode();
            clearForm();
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            ProductDac dac = new ProductDac();
            entity.Product product = new entity.Product();
            product.CategoryID = Convert.ToInt32(drpCatgeory.SelectedValue);
            product.Description = txtDescription.Text;
            // With no new upload, the stored name is recovered from the displayed URL, so
            // ~/Images/shoeS.jpg gives shoeS.jpg.
            if (FileImage.PostedFile.FileName == "")
            {
                product.Picture = System.IO.Path.GetFileName(Img.ImageUrl);
            }
            else
            {
                // A new file must pass the same checks as on insert, or the update is abandoned.
                if (!CanSaveFile()) return;
                string reletivefilename = "";
                FileImage.PostedFile.SaveAs(GetPhisicalFileName(FileImage.PostedFile.FileName, ref reletivefilename));
                product.Picture = reletivefilename;
            }
            product.ProductID = Convert.ToInt32(ViewState["id"]);
            product.ProductName = txtProductName.Text;
            product.UnitPrice = Convert.ToInt32(txtUnitPrice.Text);
            dac.UpdateProduct(product);
            clearForm();
            bindgvproduct();
            gonaturalmode();
        }
    }
}
